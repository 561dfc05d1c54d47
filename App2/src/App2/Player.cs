/*
 * Defines the common base for players: each has a fixed player type and a colour that must be red
 * or black, and submits moves through the Playout it was given, passing back whether TryMakeMove
 * accepted them. Subclasses supply only the display name through ComputeName, which GetName calls
 * anew on every request.
 */
using CChessOpen;
using CChessOpen.Exceptions;
using CChessOpen.Models;
using CChessShared.ClientCore;

namespace App2
{
    internal abstract class Player
    {
        protected Playout playout;

        private readonly EPlayerType _playerType;

        private readonly EChessColor _playerColor;

        public Player(EPlayerType playerType, Playout playout, EChessColor playerColor)
        {
            // Any other colour value is rejected with InvalidPieceColorException before any field
            // is stored.
            if (playerColor != EChessColor.Red && playerColor != EChessColor.Black)
            {
                throw new InvalidPieceColorException();
            }

            _playerType = playerType;
            this.playout = playout;
            _playerColor = playerColor;
        }

        /// <summary>
        /// 最核心的原子操作：走棋。走棋只能走，输赢是在棋盘更新上触发的。
        /// </summary>
        protected bool SubmitMove(MMoveChess moveChess)
        {
            return playout.TryMakeMove(moveChess);
        }

        /// <summary>
        /// 玩家类型
        /// </summary>
        public EPlayerType GetPlayerType()
        {
            return _playerType;
        }

        /// <summary>
        /// 玩家颜色
        /// </summary>
        public EChessColor GetColor()
        {
            return _playerColor;
        }

        /// <summary>
        /// 玩家名称
        /// </summary>
        public string GetName()
        {
            return ComputeName();
        }

        abstract protected string ComputeName();
    }
}
