/*
 * Plays one side of a playout through the engine pool. A background task polls every 10 ms. When
 * it is this side's turn and no request is pending, it lists the legal moves, gives up when there
 * are none, and otherwise queues a request and keeps its ID. OnEngineMove takes the reply, checks
 * the ID, may swap the best move for a random candidate at the lowest levels, and clears the
 * pending flag.
 */
using CChessOpen;
using CChessOpen.Models;
using XFoundationOpen;
using XFoundationOpen.LogSystem;

namespace CChessEngine {

    using ClientCore;
    using CChessShared.ClientCore;

    internal class EnginePlayer : RandomPlayer {

        internal EnginePlayer (ECChessEngineType eType, EEngineLevel level, Playout playout, EChessColor playerColor) :
             base (EPlayerType.Engine, playout, playerColor) {
            EngineType = eType;
            Level = level;
            playTask = new Task (async () => {
                // Ends once a new game has replaced the playout as the active one.
                var wasActive = false;
                // Keeps polling while the playout has not yet become active.
                while (!wasActive || PlayManager.Instance?.ActivePlayout == playout) {
                    await Task.Delay (10);
                    wasActive |= PlayManager.Instance?.ActivePlayout == playout;
                    try {
                        // thinking stays true from the request until OnEngineMove, so each turn
                        // queues only one request.
                        if (!thinking && playout.WaitMoveColor == Color) {

                            allPossibleMovies = new CChessRuler (playout.BoardState).GetAllMoves (Color);
                            if (allPossibleMovies.Count == 0) {
                                // ID 0 lets the give-up move pass the ID check in OnEngineMove.
                                thinkingTaskID = 0;
                                var opMove = new MMoveChess (Color, EMoveChessType.GiveUp);
                                OnEngineMove (thinkingTaskID, new List<MMoveChess> { opMove });
                                continue;
                            } else {
                                thinking = true;
                                thinkingTaskID = EngineManager.Instance.RequestSolve (EngineType, Level, this, this.playout);
                            }
                        }
                    } catch (Exception ex) {
                        logger.Error (ex);
                    }
                }
            });
            playTask.Start ();
        }

        private Task playTask;
        private int thinkingTaskID;
        private XLog logger = new XLog ("EnginePlayer");
        private bool thinking = false;
        private List<MMoveChess> allPossibleMovies = new List<MMoveChess> ();
        internal void OnEngineMove (int taskID, List<MMoveChess> possibleMoves) {
            // The last entry is the engine's best move; an empty list, as sent after an engine
            // failure, gives null.
            var move = possibleMoves.LastOrDefault ();

            if (taskID == thinkingTaskID && move != null) {
                if (Level <= EEngineLevel.Lv1 && possibleMoves.Count > 0) {
                    // Chance of replacing the best move with a random candidate: 76% at NA, 50% at
                    // Lv0, 10% otherwise.
                    var maxPlayChance = Level == EEngineLevel.NA ? 76 : Level == EEngineLevel.Lv0 ? 50 : 10;
                    if (Random.Shared.Next (100) < maxPlayChance) {
                        move = possibleMoves[Random.Shared.Next (possibleMoves.Count)];
                    }
                }
                Move (move);
            } else {
                logger.Fatal ("Engine Thinkout Move task ID mismatch!!");
                // A mismatched or empty reply falls back to the base player's random move.
                Move (GetRandomMove ());
            }
            thinking = false;
        }

        protected override string GetTitle () => "计算机 (" + XEnum.GetText (Level) + ")";

        internal ECChessEngineType EngineType { get; }
        internal EEngineLevel Level { get; }

    }
}
