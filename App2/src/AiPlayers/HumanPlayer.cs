/*
 * Turns board clicks into piece selections and move attempts for a user-controlled side, working
 * on the board of its Playout.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using XFoundationOpen;

namespace AiPlayers
{
	// ----------------------------
	// 玩家
	// ----------------------------
	class HumanPlayer : Player
	{
		public HumanPlayer(Playout aPlayout, EChessColor aColor) : base(EPlayerType.Human, aPlayout, aColor)
		{
		}

		internal void HandleBoardClick(MChessPosition aPos)
		{
			// Clicks are ignored unless the playout is waiting on this player's colour.
			if (playout.WaitMoveColor != GetColor())
			{
				return;
			}
			Board aPlayoutBoard = playout.GetBoard();
			MPiece curPiece = aPlayoutBoard.GetPieceAt(aPos);
			// A position with no valid piece clears every selection. An empty square is not
			// invalid and falls through, so it can be a move target.
			if (curPiece.IsInvalid)
			{
				aPlayoutBoard.ClearSelections();
				return;
			}
			MPiece oldPiece = aPlayoutBoard.FirstSelectedPiece;
			if (oldPiece != null)
			{
				MMoveChess moveChess = new(GetColor(), oldPiece.Position, aPos);
				// If the move is refused, the old selection is dropped and the clicked piece is
				// selected when it is this player's own, which lets the user switch pieces.
				if (!SubmitMove(moveChess))
				{
					oldPiece.IsSelected = false;
					SelectIfOwnPiece(curPiece);
				}
			}
			else
			{
				SelectIfOwnPiece(curPiece);
			}
		}

		protected override string ComputeName()
		{
			return "棋手";
		}

		private void SelectIfOwnPiece(MPiece aCurPiece)
		{
			if (!aCurPiece.IsEmpty && aCurPiece.Color == GetColor())
			{
				aCurPiece.IsSelected = true;
			}
		}
	}
}
