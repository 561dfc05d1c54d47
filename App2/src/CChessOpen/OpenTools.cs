namespace CChessOpen;

/// <summary>
/// Board coordinates and piece-type helpers. Rows run 0 to 9 from Red's side, columns 0 to 8.
/// </summary>
public static class OpenTools
{
	/// <summary>
	/// Red and Black types are seven apart in EPieceType.
	/// </summary>
	private const int ColourOffset = EPieceType.Black_King - EPieceType.Red_King;

	public static bool IsOnBoard(int row, int col) => row >= 0 && row < 10 && col >= 0 && col < 9;

	public static int SwapRow(int row) => 9 - row;

	public static int SwapCol(int col) => 8 - col;

	/// <summary>
	/// The same kind of piece in the other colour; NULL stays NULL.
	/// </summary>
	public static EPieceType SwapPieceType(EPieceType pieceType) => PieceToPieceColor(pieceType) switch
	{
		EChessColor.Red => pieceType + ColourOffset,
		EChessColor.Black => pieceType - ColourOffset,
		_ => pieceType,
	};

	/// <summary>
	/// Red and Black swap; any other colour has no opponent and gives Invalid.
	/// </summary>
	public static EChessColor GetOpponentColor(EChessColor color) => color switch
	{
		EChessColor.Red => EChessColor.Black,
		EChessColor.Black => EChessColor.Red,
		_ => EChessColor.Invalid,
	};

	public static EChessColor PieceToPieceColor(EPieceType pieceType)
	{
		if (pieceType >= EPieceType.Red_King && pieceType <= EPieceType.Red_Pawn)
		{
			return EChessColor.Red;
		}
		if (pieceType >= EPieceType.Black_King && pieceType <= EPieceType.Black_Pawn)
		{
			return EChessColor.Black;
		}
		return EChessColor.Invalid;
	}

	public static bool IsKing(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_King);

	public static bool IsAdvisor(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Advisors);

	public static bool IsBishop(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Bishop);

	public static bool IsKnight(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Knight);

	public static bool IsRook(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Rook);

	public static bool IsCannon(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Cannon);

	public static bool IsPawn(EPieceType pieceType) => IsKind(pieceType, EPieceType.Red_Pawn);

	private static bool IsKind(EPieceType pieceType, EPieceType redType) => pieceType == redType || pieceType == redType + ColourOffset;
}
