/*
 * Draws every non-empty piece in the BoardState as a coloured ring, an inner disc and the piece
 * image. It scans 10 rows by 9 columns, so BoardState must be set before painting.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class PieceLayer : AbstractLayer
    {
        internal override void Paint(PaintContext pContext)
        {
            var board = pContext.BoardState;
            for (int r = 0; r < 10; r++)
                for (int c = 0; c < 9; c++)
                {
                    MPiece piece = board.GetPiece(r, c);
                    if (!piece.IsEmptyOrInvalid)
                        DarwPiece(pContext, r, c, piece);
                }
        }

        private void DarwPiece(PaintContext ctx, int row, int col, MPiece piece)
        {
            var image = BoardImageManager.Instance.GetImage(piece.PieceType);
            if (image == null)
                return;

            // 减小半径留空隙
            float halfMin = Math.Min(ctx.GridXSize, ctx.GridYSize) / 2;
            // The centre comes from the piece's own Position, not from the loop indices.
            var cp = ctx.GetCenterPointOfPosition(piece.Position);

            var paint = CreatePaint(piece.IsSelected ? SKColors.Blue : SKColors.LightGray);
            ctx.Canvas.DrawCircle(cp.X, cp.Y, halfMin * 0.92f, paint);

            paint = CreatePaint(SKColors.WhiteSmoke);
            ctx.Canvas.DrawCircle(cp.X, cp.Y, halfMin * 0.80f, paint);

            SKRect dRect = new SKRect(cp.X - halfMin, cp.Y - halfMin, cp.X + halfMin, cp.Y + halfMin);
            dRect.Inflate(-halfMin * 0.2f, -halfMin * 0.2f);

            ctx.Canvas.DrawImage(image, dRect, null);
        }
    }
}
