/*
 * Turns board clicks into selections and move attempts for the side whose turn it is. A first
 * click selects an own piece, and a second click tries to move the selected piece there. If
 * Playout rejects that move, the selection is dropped, and the clicked square is selected instead
 * when it holds an own piece.
 */
using CChessOpen.Models;

namespace CChessShared.ClientCore;

/// <summary>
/// 本地玩家。
/// </summary>
internal class LocalPlayer : CChessPlayer
{
    public LocalPlayer(Playout playout, CChessOpen.EChessColor color)
        : base(CChessOpen.EPlayerType.Local, playout, color) { }

    /// <summary>
    /// 用户输入。
    /// </summary>
    internal void UserInput(MChessPosition position)
    {
        // Clicks made during the other side's turn are ignored.
        if (playout.WaitMoveColor != Color) return;

        var state = playout.BoardState;
        var pieceOnHit = state.GetPiece(position);
        // A click that maps outside the board clears every selection.
        if (pieceOnHit.IsInvalid)
        {
            state.ClearSelected();
            return;
        }

        var selected = state.SelectedPiece;
        if (selected != null)
        {
            MMoveChess move = new(Color, selected.Position, position);
            if (!Move(move))
            {
                selected.IsSelected = false;
                PautoSelect();
            }
        }
        else PautoSelect();

        // 本地方法
        void PautoSelect()
        {
            if (!pieceOnHit.IsEmpty && pieceOnHit.Color == Color)
                pieceOnHit.IsSelected = true;
        }
    }

    protected override string GetTitle() => "棋手";
}
