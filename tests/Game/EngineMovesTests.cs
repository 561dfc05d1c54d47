/*
 * Checks that the FEN with moves begins from the board after the last capture and lists only the
 * moves played after it.
 */
using App2;
using CChessShared.ClientCore;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class EngineMovesTests : GameTest
{
	[Fact]
	public void MoveListStartsAtTheLastCapture()
	{
		Playout playout = StartHumanGame();

		Play("b2b9 a9b9 h2e2 h9g7");

		Assert.Equal("1rbakabnr/9/1c5c1/p1p1p1p1p/9/9/P1P1P1P1P/7C1/9/RNBAKABNR w - - 0 1 moves h2e2 h9g7",
			FenExporter.ToFenWithMoves(playout.GetMoveRecords()));
	}
}
