namespace CChessOpen.Models;

/// <summary>
/// One move of a side. A move made without squares, such as giving up, has both ends at (-1, -1).
/// </summary>
public class MMoveChess
{
	public MMoveChess(EChessColor color, EMoveChessType moveType = EMoveChessType.none) : this(color, new MChessPosition(-1, -1), new MChessPosition(-1, -1))
	{
	}

	public MMoveChess(EChessColor color, MChessPosition from, MChessPosition to)
	{
		PlayerColor = color;
		From = from;
		To = to;
	}

	public EChessColor PlayerColor { get; set; }

	public MChessPosition From { get; set; }

	public MChessPosition To { get; set; }

	public int Round { get; set; }

	public bool IsAttacking { get; set; }

	public bool IsGameOver { get; set; }

	public bool IsVaidMove => From.IsOnBoard && To.IsOnBoard;

	/// <summary>
	/// Two moves are the same when the side and both squares match.
	/// </summary>
	public static bool operator ==(MMoveChess? left, MMoveChess? right)
	{
		if (left is null || right is null)
		{
			return left is null && right is null;
		}
		return left.PlayerColor == right.PlayerColor
			&& left.From.Row == right.From.Row && left.From.Column == right.From.Column
			&& left.To.Row == right.To.Row && left.To.Column == right.To.Column;
	}

	public static bool operator !=(MMoveChess? left, MMoveChess? right) => !(left == right);

	public override bool Equals(object? obj) => obj is MMoveChess other && this == other;

	public override int GetHashCode() => HashCode.Combine(PlayerColor, From.Row, From.Column, To.Row, To.Column);
}
