/*
 * Plays fixed move lists by hand and checks how the last move and the playout report check and
 * mate. A check sets IsAttacking and play goes on with Black to move. A mate also sets IsGameOver,
 * gives RedWin and leaves Invalid as the side to move.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class GameOverTests : GameTest
{
	[Fact]
	public void CheckMarksTheMoveAndTheGameGoesOn()
	{
		Playout playout = StartHumanGame();

		// The rook goes a0, a1, f1 and then f9, taking the advisor there and checking the king
		// beside it on e9.
		Play("a0a1 a9a8 a1f1 a8a9 f1f9");

		MMoveChess check = playout.GetLastMove();
		Assert.Equal("f1f9", Text(check));
		Assert.True(check.IsAttacking);
		Assert.False(check.IsGameOver);
		Assert.Equal(EPlayoutStatus.PlayIng, playout.GetStatus());
		Assert.Equal(EChessColor.Black, playout.WaitMoveColor);
	}

	[Fact]
	public void MateEndsTheGameForTheWinner()
	{
		Playout playout = StartHumanGame();

		// Black only moves its rook to and fro; the knight mates from d7 while the rook on f8
		// holds e8.
		Play("a0a1 a9a8 a1f1 a8a9 f1f8 a9a8 c3c4 a8a9 b0c2 a9a8 c2d4 a8a9 d4c6 a9a8 c6b8 a8a9 b8d7");

		MMoveChess mate = playout.GetLastMove();
		Assert.Equal("b8d7", Text(mate));
		Assert.True(mate.IsAttacking);
		Assert.True(mate.IsGameOver);
		Assert.Equal(EPlayoutStatus.RedWin, playout.GetStatus());
		Assert.Equal(EChessColor.Invalid, playout.WaitMoveColor);
	}
}
