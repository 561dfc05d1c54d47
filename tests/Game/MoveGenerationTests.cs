using App2;
using CChessOpen;
using CChessOpen.Models;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class MoveGenerationTests : GameTest
{
	private static MMoveChess Move(string text) => new(EChessColor.Red, new MChessPosition(text[..2]), new MChessPosition(text[2..]));

	[Fact]
	public void RedHas44MovesAtTheStart()
	{
		Assert.Equal(44, new MoveGenerator(new Board(EHandicapType.None)).GenerateMoves(EChessColor.Red).Count);
	}

	/// <summary>
	/// The setup moves are put on the board as they are, legal or not.
	/// </summary>
	[Theory]
	[InlineData("", "d0c1", "d0e1")] // an advisor stays in the palace
	[InlineData("d0d1", "c0e2", "g0e2")] // a piece on the bishop's eye blocks it
	[InlineData("", "b0d1", "b0c2")] // the bishop at c0 hobbles the knight's leg
	[InlineData("", "h2h7", "h2h9")] // a cannon captures only over one screen
	[InlineData("h2e2 e3a4 e6a5", "e2d2", "e2e5")] // the last piece between the kings stays on their file
	public void RuleRefusesOneMoveAndAllowsAnother(string setup, string refused, string allowed)
	{
		Board board = new(EHandicapType.None);
		foreach (string move in setup.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			board.MovePiece(Move(move).From, Move(move).To);
		}

		Assert.False(new MoveGenerator(board).HasMove(Move(refused)));
		Assert.True(new MoveGenerator(board).HasMove(Move(allowed)));
	}
}
