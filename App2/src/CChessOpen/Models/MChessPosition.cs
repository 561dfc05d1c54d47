namespace CChessOpen.Models;

/// <summary>
/// A square by row (0 to 9 from Red's side) and column (0 to 8). (-1, -1) stands for no square.
/// In UCCI text the column is a letter and the row a digit, so "h2" is row 2, column 7.
/// </summary>
public class MChessPosition
{
	public MChessPosition(int row, int column)
	{
		Row = row;
		Column = column;
	}

	/// <summary>
	/// Reads a UCCI square such as "h2" or "H2".
	/// </summary>
	public MChessPosition(string square) : this(square[1] - '0', char.ToLowerInvariant(square[0]) - 'a')
	{
	}

	public int Row { get; }

	public int Column { get; }

	public bool IsOnBoard => OpenTools.IsOnBoard(Row, Column);

	public MChessPosition OffsetPosition(MMoveOffset offset) => new(Row + offset.RowDiff, Column + offset.ColumnDiff);

	public override string ToString() => $"{(char)('a' + Column)}{Row}";
}

/// <summary>
/// A step on the board, column change first.
/// </summary>
public class MMoveOffset
{
	public MMoveOffset(int columnDiff, int rowDiff)
	{
		ColumnDiff = columnDiff;
		RowDiff = rowDiff;
	}

	public int ColumnDiff { get; }

	public int RowDiff { get; }
}
