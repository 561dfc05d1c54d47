/*
 * Builds a Playout and its two players from a new-game description, or from the default one when
 * none is given. The constructor publishes the instance, so a concrete subclass must be
 * constructed before New is reached through Instance. Human sides become LocalPlayer, and engine
 * sides come from the subclass's CreateEnginePlayer.
 */
using CChessOpen;
using CChessOpen.Models;

namespace CChessShared.ClientCore
{
    internal abstract class PlayoutFactory
    {
        public PlayoutFactory()
        {
            Instance = this;
        }

        internal static PlayoutFactory Instance { get; private set; }

        protected abstract CChessPlayer CreateEnginePlayer(ECChessEngineType eType, EEngineLevel level, Playout playout, EChessColor playerColor);

        /// <summary>
        /// The default game is a human playing red against an engine playing black, with no
        /// handicap and undo turned off.
        /// </summary>
        protected virtual MNewGame GetDefaultNewGame() => new MNewGame()
        {
            RedIsHuman = true,
            RedEngineType = ECChessEngineType.UNKNOWN,
            RedEngineLevel = EEngineLevel.NotSet,

            BlackIsHuman = false,
            BlackEngineType = ECChessEngineType.UniversalChineseChessEngine,
            BlackEngineLevel = EEngineLevel.NotSet,

            HandicapType = EHandicapType.NoHandicap,
            UndoMode = EUndoMode.Off,
        };

        public Playout New(MNewGame? newGame = null)
        {
            newGame ??= GetDefaultNewGame();
            // The game is created before its players because each player's constructor takes it;
            // AttachPlayers then links the players back to it.
            var r = new Playout(newGame.HandicapType, newGame.UndoMode);

            var redPlayer = newGame.RedIsHuman ?
                new LocalPlayer(r, EChessColor.RED) :
                (CChessPlayer)CreateEnginePlayer(newGame.RedEngineType, newGame.RedEngineLevel, r, EChessColor.RED);

            var blackPlayer = newGame.BlackIsHuman ?
                new LocalPlayer(r, EChessColor.BLACK) :
                (CChessPlayer)CreateEnginePlayer(newGame.BlackEngineType, newGame.BlackEngineLevel, r, EChessColor.BLACK);

            r.AttachPlayers(redPlayer, blackPlayer);

            return r;
        }
    }
}
