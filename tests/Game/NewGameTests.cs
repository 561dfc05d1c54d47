/*
 * Starts new games through PlayoutHub and compares the opening board, exported as FEN, with the
 * expected setup. Black's pieces are the same in every case, so the shared prefix covers Black's
 * six rows and each case gives only Red's four.
 */
using AiPlayers;
using App2;
using CChessOpen;
using CChessShared.ClientCore;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class NewGameTests : GameTest
{
	/// <summary>
	/// Ranks 9 down to 4, ending with the slash that comes before Red's rank 3.
	/// </summary>
	private const string Black = "rnbakabnr/9/1c5c1/p1p1p1p1p/9/9/";

	[Fact]
	public void DefaultGameStartsFromTheOpeningAgainstAnEngine()
	{
		PlayoutHub.GetInstance()!.StartNewGame(null);
		Playout playout = PlayoutHub.GetInstance()!.GetCurrentPlayout()!;

		// 32 matches a full opening set of 16 pieces for each side.
		Assert.Equal(32, playout.GetBoard().GetSquares(false).Count);
		Assert.Equal(EChessColor.Red, playout.WaitMoveColor);
		Assert.Equal(Black + "P1P1P1P1P/1C5C1/9/RNBAKABNR w - - 0 1", FenExporter.ToFen(playout.GetBoard(), playout.WaitMoveColor, playout.Round));
		// Given null, the hub makes Black a ThinkoutEngine of type elephant_eye, while Red waits
		// to move.
		Assert.Equal(ECChessEngineType.elephant_eye, Assert.IsType<ThinkoutEngine>(playout.GetBlackPlayer()).GetEngineType());
	}

	/// <summary>
	/// Each case lists Red's ranks 3 to 0. Knight_One turns h0's N into 1, an empty square.
	/// Nine_Pieces empties the pawn rank and leaves RN2K2NR, with both bishops and advisors gone.
	/// </summary>
	[Theory]
	[InlineData(EHandicapType.Knight_One, "P1P1P1P1P/1C5C1/9/RNBAKAB1R")]
	[InlineData(EHandicapType.Knight_Two, "P1P1P1P1P/1C5C1/9/R1BAKAB1R")]
	[InlineData(EHandicapType.Cannon_One, "P1P1P1P1P/1C7/9/RNBAKABNR")]
	[InlineData(EHandicapType.Cannon_Two, "P1P1P1P1P/9/9/RNBAKABNR")]
	[InlineData(EHandicapType.Rook_One, "P1P1P1P1P/1C5C1/9/RNBAKABN1")]
	[InlineData(EHandicapType.Rook_Two, "P1P1P1P1P/1C5C1/9/1NBAKABN1")]
	[InlineData(EHandicapType.Three_Pieces, "P1P1P1P1P/1C7/9/RNBAKAB2")]
	[InlineData(EHandicapType.Nine_Pieces, "9/1C5C1/9/RN2K2NR")]
	public void HandicapRemovesRedPieces(EHandicapType handicap, string redSide)
	{
		Playout playout = StartHumanGame(handicap);

		Assert.Equal(Black + redSide + " w - - 0 1", FenExporter.ToFen(playout.GetBoard(), playout.WaitMoveColor, playout.Round));
	}
}
