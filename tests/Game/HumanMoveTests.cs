/*
 * Checks that a human move from one square to another updates the board, the records and the side
 * to move, and that the move reaches a hub listener. It also checks that refused picks leave the
 * board and the records unchanged.
 */
using App2;
using AiPlayers;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class HumanMoveTests : GameTest
{
	private class Observer : IPlayoutListener
	{
		internal List<MMoveChess> Moves = [];

		public void OnNewPlayout(Playout playout)
		{
		}

		/// <summary>
		/// Unlike EngineTests' observer, this one keeps the moves of every playout.
		/// </summary>
		public void OnPutPiece(Playout playout, MMoveChess move) => Moves.Add(move);
	}

	[Fact]
	public void TwoClicksMoveThePieceAndPassTheTurn()
	{
		Playout playout = StartHumanGame();
		Observer observer = new();
		PlayoutHub.GetInstance()!.AddObserver(observer);

		Play("h2e2");

		// GetPieceAt takes the rank before the file, with files counted from a as 0, so e2 is (2,
		// 4) and h2 is (2, 7).
		Assert.Equal(EPieceType.Red_Cannon, playout.GetBoard().GetPieceAt(2, 4).PieceType);
		Assert.True(playout.GetBoard().GetPieceAt(2, 7).IsEmpty);
		Assert.Equal("h2e2", Text(playout.GetMoveRecords().Last()));
		Assert.Equal(EChessColor.Black, playout.WaitMoveColor);
		Assert.Equal("h2e2", Text(Assert.Single(observer.Moves)));
	}

	[Fact]
	public void RefusedClicksLeaveTheBoard()
	{
		Playout playout = StartHumanGame();
		// Exported before any click, so the board after the refused picks can be compared with it.
		string start = FenExporter.ToFen(playout.GetBoard(), EChessColor.Red, 1);

		// Black's cannon cannot be picked while Red is to move.
		Play("h7h6");
		Assert.Equal(0, playout.GetBoard().CountSelectedPieces());

		// The cannon cannot land on Red's own pawn; the pawn is selected instead.
		Play("h2g3");
		// The FEN is unchanged and the records still hold only the starting position.
		Assert.Equal(start, FenExporter.ToFen(playout.GetBoard(), EChessColor.Red, 1));
		Assert.Single(playout.GetMoveRecords());
		MPiece selected = Assert.Single(playout.GetBoard().GetSelectedPieces());
		Assert.Equal("g3", selected.Position.ToString());
		Assert.Equal(EChessColor.Red, playout.WaitMoveColor);
	}
}
