/*
 * Builds a Playout and its two players from an MNewGame, letting each subclass decide which player
 * to create for a computer-controlled side. Constructing any subclass registers it as the static
 * instance that PlayoutHub uses, and a later factory replaces an earlier one.
 */
using AiPlayers;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;

namespace App2
{
    // -----------------------------------------------------
    // 为每种游戏类型实现一个这个必要的基类
    // -----------------------------------------------------
    abstract class PlayoutFactory
    {
        protected abstract Player CreatePlayer(ECChessEngineType aEngineType, EEngineLevel aEngineLevel, Playout? aPlayout, EChessColor aColor);
        public PlayoutFactory()
        {
            SetInstance(this);
        }

        /// <summary>
        /// Used when no settings are given: red is human, black is an engine player, no handicap,
        /// and undo mode RoundAndHalf.
        /// </summary>
        protected virtual MNewGame CreateDefaultNewGame()
        {
            return new MNewGame()
            {
                RedIsHuman = true,
                RedEngineType = ECChessEngineType.Unknown,
                RedEngineLevel = EEngineLevel.Unknown,
                BlackIsHuman = false,
                BlackEngineType = ECChessEngineType.elephant_eye,
                BlackEngineLevel = EEngineLevel.Unknown,
                HandicapType = EHandicapType.None,
                UndoMode = EUndoMode.RoundAndHalf,
            };
        }

        // ---------------------------
        // 创建游局
        // ---------------------------
        public Playout CreatePlayout(MNewGame? aNewGame = null)
        {
            if (aNewGame == null)
            {
                aNewGame = CreateDefaultNewGame();
            }
            // 游局
            Playout playout = new(aNewGame.HandicapType, aNewGame.UndoMode);
            // The playout is created before its players because each player is constructed with a
            // reference to it. SetPlayers then links the players back to the playout.
            Player RedPlayer = aNewGame.RedIsHuman ? new HumanPlayer(playout, EChessColor.Red) : CreatePlayer(aNewGame.RedEngineType, aNewGame.RedEngineLevel, playout, EChessColor.Red);
            Player BlackPlayer = aNewGame.BlackIsHuman ? new HumanPlayer(playout, EChessColor.Black) : CreatePlayer(aNewGame.BlackEngineType, aNewGame.BlackEngineLevel, playout, EChessColor.Black);
            playout.SetPlayers(RedPlayer, BlackPlayer);
            return playout;
        }

        static PlayoutFactory? instance;
        internal static PlayoutFactory? Instance()
        {
            return instance;
        }
        private static void SetInstance(PlayoutFactory? aFactory)
        {
            instance = aFactory;
        }
    }
}
