namespace CChessOpen.Models;

/// <summary>
/// What stands on one square. An empty square holds a NULL-typed piece; InvalidPiece stands for
/// a square off the board.
/// </summary>
public class MPiece
{
	public static readonly MPiece InvalidPiece = new(EPieceType.NULL, -1, -1);

	public MPiece(EPieceType pieceType, int row, int column)
	{
		PieceType = pieceType;
		Position = new MChessPosition(row, column);
	}

	public EPieceType PieceType { get; }

	public MChessPosition Position { get; }

	public int Row => Position.Row;

	public EChessColor Color => OpenTools.PieceToPieceColor(PieceType);

	public bool IsSelected { get; set; }

	public bool IsInvalid => !Position.IsOnBoard;

	public bool IsEmpty => !IsInvalid && PieceType == EPieceType.NULL;

	public bool IsEmptyOrInvalid => IsEmpty || IsInvalid;
}
