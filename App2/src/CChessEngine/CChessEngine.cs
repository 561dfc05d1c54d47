/*
 * Drives one external chess engine process over a text pipe with UCCI-style commands. Construction
 * starts the process and sends "ucci". The "ucciok" reply marks the engine active and sends
 * "isready", and the following "readyok" marks it ready. Play sends the position and a depth
 * search, info lines collect candidate moves, and bestmove or nobestmove hands them to the
 * requesting EnginePlayer and marks the engine ready again. Activate refreshes the idle timestamp
 * that lets a pool decide when the process may be quit.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using System.Collections.Concurrent;
using XFoundationOpen.LogSystem;
using XSharedTools.DesktopTools;
using XSharedTools.CommandLinePipe;
using Ex = System.Exception;

namespace CChessEngine {
    internal class CChessEngine : IPipeHandler, IDisposable {

        private XLog logger = new XLog ("CChessEngine");
        /// <summary>
        /// Seconds after the last Activate before CanFree turns true.
        /// </summary>
        private const int FREE_ENGINE_AFTER_IDLE_SECONDS = 20;

        private Pipe exePipe;
        /// <summary>
        /// Set by readyok and after each result, and cleared while a search runs; together with
        /// IsActive it says whether the engine can take a new task.
        /// </summary>
        private bool isReady = false;
        /// <summary>
        /// The task whose player receives the next result; Play replaces it.
        /// </summary>
        private PlayCChessTask latestPlayTask = null;
        /// <summary>
        /// Candidates for the current search, kept so the most recent engine suggestion is last.
        /// </summary>
        private List<MMoveChess> possibleMoves = new List<MMoveChess> ();

        internal CChessEngine (ECChessEngineType engineType, string version, string args = "") {
            EngineType = engineType;
            Version = version;
            // The Internal type runs the Elephant executable, while EngineType keeps Internal so
            // pool lookups still match the requested type.
            var engineT = engineType == CChessOpen.ECChessEngineType.Internal ? CChessOpen.ECChessEngineType.Elephant : engineType;
            var exePath = CChessShared.ClientCore.IResourceProvider.Instance.GetEngineExecutable (engineT, version);
            if (!File.Exists (exePath)) throw new FileNotFoundException ($"Engine executable file '{exePath}' does not exists");
            exePipe = new Pipe (this, exePath, args, "");
            // Starts the handshake, which PipeOutput continues on the ucciok and readyok replies.
            SendCommandToEngine ("ucci");
            Activate ();
        }

        internal void Play (PlayCChessTask pcTask) {
            Activate ();
            possibleMoves.Clear ();
            // Waits at most 100 × 50 ms = 5 seconds for readyok or the previous result, and goes
            // on even if the engine never became ready.
            for (var i = 0; i < 100 && !isReady; i++) Thread.Sleep (50);
            latestPlayTask = pcTask;
            // Cleared before sending, as the reply may come at once, so IsIdle stays false until
            // bestmove or nobestmove sets it again.
            isReady = false;
            var command = $"position fen {FenString.GetFenWithPlays (pcTask.PlayHistory)}";
            SendCommandToEngine (command);
            // Search depth is the level's numeric value but at least 1, so a level numbered 0
            // still searches one ply.
            var goCommand = $"go depth {Math.Max (1, (int) pcTask.Level)}";
            SendCommandToEngine (goCommand);
        }

        /// <summary>
        /// Maps levels 1 to 14 onto the table; level 3 gives index 2 and 10 nodes, and any other
        /// level gives 1000000.
        /// </summary>
        private int EngineLevelToNodes (EEngineLevel level) {
            var levelTable = new int[] { 1, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 50000 };
            var levelIndex = (int) level - 1;
            if (levelIndex >= 0 && levelIndex < levelTable.Length) return levelTable[levelIndex];
            return 1000000;
        }

        internal bool IsActive { get; private set; } = false;
        internal void Activate () => lastIdleTick = Environment.TickCount64;

        private void QuitEngine () {
            // Cleared before quitting so IsIdle turns false and the engine is not handed new
            // tasks.
            IsActive = false;
            SendCommandToEngine ("quit");
        }

        internal ECChessEngineType EngineType { get; }
        internal string Version { get; }

        private long lastIdleTick;
        /// <summary>
        /// True once more than 20000 ms have passed since the last Activate; with last activity at
        /// tick 5000, freeing is allowed from tick 25001.
        /// </summary>
        internal bool CanFree => Environment.TickCount64 - lastIdleTick > FREE_ENGINE_AFTER_IDLE_SECONDS * 1000;
        internal bool IsIdle => IsActive && isReady;

        /// <summary>
        /// Hands the collected candidates to the player, the latest last; a draw offer, a
        /// resignation or no best move is handed on alone.
        /// </summary>
        private void OnThinkout (bool gotBestMove, string resultText) {
            // Runs from the pipe's output callback; the finally block marks the engine ready and
            // refreshes its idle time even if the player's handler throws.
            try {
                var player = latestPlayTask.EnginePlayer;
                MMoveChess move = null;
                if (gotBestMove) {
                    logger.Infor ("Got best move: " + resultText);
                    // Lowercased so "DRAW" or "Resign" still match.
                    resultText = resultText.ToLower ();
                    // Any other text is a move, appended as the last candidate, so it is the one
                    // the player reads as the best move.
                    if (resultText == "draw")
                        move = new MMoveChess (player.Color, EMoveChessType.AskDraw);
                    else if (resultText == "resign")
                        move = new MMoveChess (player.Color, EMoveChessType.GiveUp);
                    else
                        TryAddMoveFromText (resultText);
                } else {
                    logger.Infor ("No best move");
                    move = new MMoveChess (player.Color, EMoveChessType.NoBestMove);
                }
                // A single special move replaces the candidate list; otherwise the collected list,
                // best move last, is passed on.
                latestPlayTask.EnginePlayer.OnEngineMove (latestPlayTask.TaskID, move != null ? new List<MMoveChess> { move } : possibleMoves);
            } finally {
                isReady = true;
                Activate ();
            }
        }

        /// <summary>
        /// Reads the first four characters as two squares, e.g. "h2e2" gives h2 to e2. Shorter text
        /// is ignored, and a repeated move is kept once, at the end.
        /// </summary>
        private bool TryAddMoveFromText (string moveText) {
            if (moveText.Length >= 4) {
                var from = new MChessPosition (moveText.Substring (0, 2));
                var to = new MChessPosition (moveText.Substring (2, 2));
                var move = new MMoveChess (latestPlayTask.EnginePlayer.Color, from, to);
                // Dropping an equal entry first keeps a repeat only once and moves it to the end.
                possibleMoves.RemoveAll (m => m == move);
                possibleMoves.Add (move);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each command ends with a newline, so the engine reads one command per line.
        /// </summary>
        private void SendCommandToEngine (string command) => exePipe.Input (command + Environment.NewLine);

        public void PipeException (Pipe sender, Ex e) => logger.Error (e, $"{EngineType} {Version}".Trim ());

        public void PipeOutput (Pipe sender, LineComposer lineComposer) {
            // Only standard output lines are parsed; standard error lines get no handling.
            if (lineComposer.PipeType == EPipeType.StdError) {
            } else {
                var lineIn = lineComposer.ReadLine ();
                if (string.IsNullOrWhiteSpace (lineIn)) return;
                var tokens = lineIn.Split (" ".ToCharArray (), StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length == 0) {
                    logger.Warn ("Got empty ressponse: " + lineIn);
                    return;
                }
                var command = tokens[0];
                if (command == "ucciok") {
                    // ucciok means the protocol was accepted; the isready query follows, and its
                    // readyok sets isReady.
                    IsActive = true;
                    SendCommandToEngine ("isready");
                } else if (command == "readyok") {
                    Activate ();
                    isReady = true;
                } else if (command == "bestmove") {
                    // A bestmove line without a move is only logged, and no result is passed on.
                    if (tokens.Length < 2) logger.Error ("No result for 'bestmove'");
                    else OnThinkout (true, tokens[1]);
                } else if (command == "nobestmove") {
                    OnThinkout (false, string.Empty);
                } else if (command == "info") {
                    // Candidates come from "info possiblemove <move>" or from the token after "pv"
                    // in a depth line; "info depth 8 score 30 pv h2e2 h9g7" adds h2e2. The scan
                    // stops one token early so i + 1 is always in range.
                    if (tokens.Length > 2 && tokens[1] == "possiblemove") TryAddMoveFromText (tokens[2]);
                    else if (tokens.Length > 5 && tokens[1] == "depth")
                        for (var i = 2; i < tokens.Length - 1; i++)
                            if (tokens[i] == "pv") {
                                TryAddMoveFromText (tokens[i + 1]);
                                break;
                            }
                }
            }
        }

        /// <summary>
        /// Any process exit makes IsIdle false, so the pool never hands this engine a new task.
        /// </summary>
        public void PipeProcessTerminated (Pipe sender, bool normalTerminate) => IsActive = false;

        public void Dispose () {
            QuitEngine ();
            // Gives the engine two seconds to handle quit before the pipe is disposed.
            Thread.Sleep (2000);
            exePipe.Dispose ();
        }

    }

}
