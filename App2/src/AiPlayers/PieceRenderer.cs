/*
 * Draws each non-empty piece on the layout's canvas. Draw scans all 10 rows by 9 columns and
 * passes each occupied square to DrawPiece, which paints an outer disc (blue when selected, light
 * gray otherwise), then a whitesmoke disc, then the piece image.
 */
using System;
using App2;
using CChessOpen.Models;
using SkiaSharp;

namespace AiPlayers
{
	internal class PieceRenderer : BoardDrawer
	{
		internal override void Draw(BoardLayout layout)
		{
			Board board = layout.Board;
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < 9; j++)
				{
					MPiece piece = board.GetPieceAt(i, j);
					if (!piece.IsEmptyOrInvalid)
					{
						this.DrawPiece(layout, i, j, piece);
					}
				}
			}
		}

		private void DrawPiece(BoardLayout layout, int row, int column, MPiece piece)
		{
			SKImage image = PieceImageCache.Instance.GetImage(piece.PieceType);
			// Piece types with no cached image are skipped entirely, so not even the discs are
			// drawn.
			if (image == null)
			{
				return;
			}

			float radius = Math.Min(layout.CellWidth, layout.CellHeight) / 2f;
			SKPoint center = layout.PositionToPoint(piece.Position);
			SKPaint paint = this.CreatePaint(piece.IsSelected ? SKColors.Blue : SKColors.LightGray, 1f, SKPaintStyle.StrokeAndFill);
			layout.Canvas.DrawCircle(center.X, center.Y, radius * 0.92f, paint);
			paint = this.CreatePaint(SKColors.WhiteSmoke, 1f, SKPaintStyle.StrokeAndFill);
			layout.Canvas.DrawCircle(center.X, center.Y, radius * 0.8f, paint);
			SKRect imageRect = new SKRect(center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);
			// Shrinking by 0.2 of the radius on each side leaves the image 1.6 radii wide, the
			// same as the inner disc's diameter (2 × 0.8 radius).
			imageRect.Inflate(-radius * 0.2f, -radius * 0.2f);
			layout.Canvas.DrawImage(image, imageRect);
		}
	}
}
