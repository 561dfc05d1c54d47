/*
 * Holds a 10×9 grid of MPiece for one Chinese chess position, with red set up on rows 0–3 and
 * black on rows 6–9, and with red pieces removed for handicap games. Every write goes through
 * SetPiece, which builds a fresh MPiece for the square, so a caller that keeps an MPiece holds a
 * snapshot rather than a live cell. Selection is stored on the MPiece objects themselves and is
 * found by scanning the whole grid. Clone and SwapRedBlack copy only piece types into a new
 * instance, so the ruler can try moves without touching the displayed board.
 */
using System.Diagnostics;
using System.Text;
using CChessOpen;
using CChessOpen.Models;

namespace CChessShared.ClientCore;

/// <summary>
/// 一个棋盘的状态（所有棋子状态是该类关注的）
/// </summary>
internal class BoardState
{
    /// <summary>
    /// BoardToText indexes this string by PieceType minus EPieceType.Will, so the character order
    /// must match the order of the red piece types in the enum, starting at Will.
    /// </summary>
    private const string RED_PIECES = "帥仕相馬車砲兵";
    /// <summary>
    /// Same rule as RED_PIECES, with the index taken from EPieceType.BWill.
    /// </summary>
    private const string BLACK_PIECES = "將士象马车炮卒";

    /// <summary>
    /// Indexed [row, col] with 10 rows and 9 columns, and both constructors write every cell.
    /// </summary>
    private MPiece[,] boardPieces = new MPiece[10, 9];

    /// <summary>
    /// 选中数量。
    /// </summary>
    public int SelectedPieceCount => SelectedPieces.Count;

    /// <summary>
    /// 选中的棋子（第一个）。
    /// </summary>
    public MPiece? SelectedPiece => SelectedPieces.FirstOrDefault();

    /// <summary>
    /// 获得所有的选中棋子。
    /// </summary>
    public List<MPiece> SelectedPieces =>
        GetAllPieces(true).Where(p => p.IsSelected).ToList();

    /// <summary>
    /// 根据让子类别对棋盘进行初始化。
    /// </summary>
    public BoardState(EHandicapType handicap)
    {
        // Every square first gets an Empty piece, so the grid has no null cells before the real
        // pieces are placed.
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 9; col++)
                SetPiece(EPieceType.Empty, row, col);
        }

        SetPiece(EPieceType.Will, 0, 4);

        SetPiece(EPieceType.Advisor, 0, 3);
        SetPiece(EPieceType.Advisor, 0, 5);

        SetPiece(EPieceType.Bishop, 0, 2);
        SetPiece(EPieceType.Bishop, 0, 6);

        SetPiece(EPieceType.Knight, 0, 1);
        SetPiece(EPieceType.Knight, 0, 7);

        SetPiece(EPieceType.Rook, 0, 0);
        SetPiece(EPieceType.Rook, 0, 8);

        SetPiece(EPieceType.Cannon, 2, 1);
        SetPiece(EPieceType.Cannon, 2, 7);

        // Places pawns in columns 0, 2, 4, 6 and 8, giving five pawns.
        for (int col = 0; col < 9; col += 2)
            SetPiece(EPieceType.Pawn, 3, col);

        SetPiece(EPieceType.BWill, 9, 4);

        SetPiece(EPieceType.BAdvisor, 9, 3);
        SetPiece(EPieceType.BAdvisor, 9, 5);

        SetPiece(EPieceType.BBishop, 9, 2);
        SetPiece(EPieceType.BBishop, 9, 6);

        SetPiece(EPieceType.BKnight, 9, 1);
        SetPiece(EPieceType.BKnight, 9, 7);

        SetPiece(EPieceType.BRook, 9, 0);
        SetPiece(EPieceType.BRook, 9, 8);

        SetPiece(EPieceType.BCannon, 7, 1);
        SetPiece(EPieceType.BCannon, 7, 7);

        for (int col = 0; col < 9; col += 2)
            SetPiece(EPieceType.BPawn, 6, col);

        // 让子棋局时，会影响这些棋子

        if (handicap == EHandicapType.SideLeft ||
            handicap == EHandicapType.SideBoth ||
            handicap == EHandicapType.FreeMoves)
        {
            // FreeMoves enters all three blocks below, so it clears (0,7), (2,7) and (0,8). The
            // Both variants also clear the mirrored square in column 1 or 0.
            SetPiece(EPieceType.Empty, 0, 7);                               // SideLeft Both Moves
            if (handicap == EHandicapType.SideBoth) SetPiece(EPieceType.Empty, 0, 1); // SideBoth
        }

        if (handicap == EHandicapType.CenterLeft ||
            handicap == EHandicapType.CenterBoth ||
            handicap == EHandicapType.FreeMoves)
        {
            SetPiece(EPieceType.Empty, 2, 7);                               // CenterLeft Both Moves
            if (handicap == EHandicapType.CenterBoth) SetPiece(EPieceType.Empty, 2, 1); // CenterBoth
        }

        if (handicap == EHandicapType.HorseRight ||
            handicap == EHandicapType.HorseBoth ||
            handicap == EHandicapType.FreeMoves)
        {
            SetPiece(EPieceType.Empty, 0, 8);                               // HorseRight Both Moves
            if (handicap == EHandicapType.HorseBoth) SetPiece(EPieceType.Empty, 0, 0); // HorseBoth
        }

        // Only the red side loses pieces here: its five pawns on row 3, plus the pieces at (0,3),
        // (0,5), (0,2) and (0,6).
        if (handicap == EHandicapType.Advisors)
        {
            for (int col = 0; col < 9; col += 2)
                SetPiece(EPieceType.Empty, 3, col);
            SetPiece(EPieceType.Empty, 0, 3);
            SetPiece(EPieceType.Empty, 0, 5);
            SetPiece(EPieceType.Empty, 0, 2);
            SetPiece(EPieceType.Empty, 0, 6);
        }
    }

    /// <summary>
    /// 复制后的临时结构
    /// </summary>
    private BoardState(BoardState cloneFrom, bool swapRedBlack)
    {
        // Only the piece type of each source square is carried over into a new MPiece, so state
        // held on the source pieces, such as selection, does not follow.
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 9; col++)
            {
                // When swapping, the type is mapped through OpenTools.SwapPieceType and written at
                // the square given by OpenTools.SwapRow and SwapCol.
                if (swapRedBlack)
                    SetPiece(OpenTools.SwapPieceType(cloneFrom.GetPiece(row, col).PieceType),
                             OpenTools.SwapRow(row), OpenTools.SwapCol(col));
                else SetPiece(cloneFrom.GetPiece(row, col).PieceType, row, col);
            }
        }
    }

    /// <summary>
    /// 克隆出一个全新的棋盘。
    /// </summary>
    internal BoardState Clone() => new(this, false);

    public BoardState SwapRedBlack() => new(this, true);

    /// <summary>
    /// Coordinates that are off the board are ignored without an error.
    /// </summary>
    private void SetPiece(EPieceType piece, int row, int col)
    {
        if (OpenTools.IsOnBoard(row, col))
            boardPieces[row, col] = new MPiece(piece, row, col);
    }

    internal MPiece GetPiece(int row, int col)
    {
        // Out-of-range coordinates return the shared MPiece.InvalidPiece instead of throwing,
        // which lets move generators probe past the edge.
        if (row < 0 || row >= 10 || col < 0 || col >= 9) return MPiece.InvalidPiece;
        return boardPieces[row, col];
    }

    internal MPiece GetPiece(MChessPosition position) => GetPiece(position.Row, position.Column);

    /// <summary>
    /// Walks rows 0 to 9 and columns 0 to 8, so results come out row by row. When includeEmpty is
    /// false, empty and invalid squares are skipped.
    /// </summary>
    internal List<MPiece> GetAllPieces(bool includeEmpty)
    {
        List<MPiece> pieces = [];
        for (int row = 0; row < 10; row++)
        {
            for (int col = 0; col < 9; col++)
            {
                MPiece? p = boardPieces[row, col];
                if (includeEmpty || !p.IsEmptyOrInvalid) pieces.Add(p);
            }
        }
        return pieces;
    }

    /// <summary>
    /// Looks only inside the palace: rows 0–2 for red, rows 7–9 for black, and columns 3–5 for
    /// both. Returns null when the king is not there, or when the color is neither red nor black.
    /// </summary>
    internal MPiece? FindKing(EChessColor color)
    {
        if (color == EChessColor.Red)
        {
            for (int row = 0; row < 3; row++)
            {
                for (int col = 3; col < 6; col++)
                {
                    MPiece p = GetPiece(row, col);
                    if (p.PieceType == EPieceType.Will) return p;
                }
            }
        }
        else if (color == EChessColor.Black)
        {
            for (int row = 7; row < 10; row++)
            {
                for (int col = 3; col < 6; col++)
                {
                    var p = GetPiece(row, col);
                    if (p.PieceType == EPieceType.BWill) return p;
                }
            }
        }
        return null;
    }

    internal List<MPiece> GetAllPieces(EChessColor color) =>
        GetAllPieces(false).Where(p => p.Color == color).ToList();

    /// <summary>
    /// Only occupied squares are visited, and LocalPlayer only ever marks occupied pieces as
    /// selected.
    /// </summary>
    internal void ClearSelected() =>
        GetAllPieces(false).ForEach(p => p.IsSelected = false);

    /// <summary>
    /// 移动
    /// </summary>
    internal bool Move(MChessPosition from, MChessPosition to)
    {
        // No rule checking happens here: any occupied source may go to any on-board square, and
        // whatever stood on the target is overwritten, which is how a capture happens. Legality is
        // decided by the callers, such as CChessRuler.
        if (!from.IsOnBoard || !to.IsOnBoard) return false;

        var srcPiece = GetPiece(from);

        if (srcPiece.IsEmptyOrInvalid) return false;

        // The source is cleared before the target is written, so when from equals to, the square
        // ends up holding the piece again.
        SetPiece(EPieceType.Empty, from.Row, from.Column);
        SetPiece(srcPiece.PieceType, to.Row, to.Column);

        return true;
    }

    /// <summary>
    /// 转为文本形式（用于测试）
    /// </summary>
    public string BoardToText()
    {
        StringBuilder sb = new();

        sb.Append("------------------");
        sb.Append(Environment.NewLine);
        // Rows print from 9 down to 0, so black appears on top and red at the bottom. Each row is
        // nine characters, with '－' for a square of neither color.
        for (int row = 9; row >= 0; row--)
        {
            for (int col = 0; col <= 8; col++)
            {
                MPiece currentPice = GetPiece(row, col);
                EChessColor color = currentPice.Color;
                if (color == EChessColor.Red) sb.Append(RED_PIECES[currentPice.PieceType - EPieceType.Will]);
                else if (color == EChessColor.Black) sb.Append(BLACK_PIECES[currentPice.PieceType - EPieceType.BWill]);
                else sb.Append('－');
            }

            sb.Append(Environment.NewLine);
        }

        sb.Append("------------------");
        return sb.ToString();
    }

    /// <summary>
    /// The Conditional attribute removes calls to this method from builds that lack the DEBUG
    /// symbol.
    /// </summary>
    [Conditional("DEBUG")]
    public void PrintBoard()
    {
    }

    public override string ToString() => BoardToText();
}
