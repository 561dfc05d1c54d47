using App2;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using SkiaSharp;
using Xunit;

namespace Tests.Game;

[Collection("Game")]
public class DrawingTests : GameTest
{
	private static readonly SKColor Background = new(169, 181, 93);

	[Fact]
	public void RenderDrawsGridPiecesAndLastMoveInEveryOrientation()
	{
		Playout playout = StartHumanGame();
		Play("h2e2");
		using SKBitmap bitmap = new(1000, 1100);
		using SKCanvas canvas = new(bitmap);
		BoardLayout layout = new() { Board = playout.GetBoard(), PendingMove = playout.GetLastMove(), Canvas = canvas, AvailableWidth = 1000, AvailableHeight = 1100 };
		SKColor Pixel(SKPoint point) => bitmap.GetPixel((int)point.X, (int)point.Y);

		foreach (EBoardOrientation orientation in Enum.GetValues<EBoardOrientation>())
		{
			layout.Orientation = orientation;
			new BoardRenderer().Render(layout);
			// A point a quarter cell off a centre lies beside the grid lines, inside a piece's image.
			SKPoint offset = new(layout.CellWidth / 4, layout.CellHeight / 4);

			SKPoint empty = layout.PositionToPoint(new MChessPosition(1, 1));
			Assert.NotEqual(Background, Pixel(empty));
			Assert.Equal(Background, Pixel(empty + offset));
			foreach (MPiece piece in playout.GetBoard().GetSquares(false))
			{
				SKPoint centre = layout.PositionToPoint(piece.Position);
				Assert.Equal(piece.Color == EChessColor.Red ? SKColors.Red : SKColors.Black, Pixel(centre + offset));
				MChessPosition found = layout.PointToPosition(centre.X, centre.Y);
				Assert.Equal((piece.Position.Row, piece.Position.Column), (found.Row, found.Column));
			}
		}

		// In the forward layout a cell is 100 pixels: the last move's corner marks start 45 pixels up
		// and left of the centre, yellow on the square left and blue on the square reached.
		layout.Orientation = EBoardOrientation.forward;
		new BoardRenderer().Render(layout);
		Assert.Equal(SKColors.Yellow, Pixel(layout.PositionToPoint(new MChessPosition("h2")) + new SKPoint(-45, -40)));
		Assert.Equal(SKColors.Blue, Pixel(layout.PositionToPoint(new MChessPosition("e2")) + new SKPoint(-45, -40)));
	}
}
