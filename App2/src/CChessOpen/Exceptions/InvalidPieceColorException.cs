namespace CChessOpen.Exceptions;

/// <summary>
/// A colour other than Red or Black was given where a side is needed.
/// </summary>
public class InvalidPieceColorException : Exception
{
}
