/*
 * Highlights the last move by drawing bracket-shaped corner marks around its origin in yellow and
 * its destination in blue. Nothing is drawn unless the move is valid and both squares are on the
 * board. The marks are queued as lines and flushed through ApplyLines.
 */
using CChessOpen.Models;
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class InteractiveLayer : AbstractLayer
    {
        private const int MARK_MIN_LINE_WIDTH = 2;
        private const int MARK_MAX_LINE_WIDTH = 6;
        private void DrawPieceMark(PaintContext pContext, MChessPosition chessPosition, SKColor color)
        {
            var p = pContext.GetCenterPointOfPosition(chessPosition);
            var cornerWidth = Math.Min(pContext.GridXSize, pContext.GridYSize) / 2;
            // The width is a tenth of half the smaller cell side, clamped to the range 2 to 6. A
            // 50-pixel cell gives a cornerWidth of 25 and a width of 2.5.
            var lineWidth = Math.Max(MARK_MIN_LINE_WIDTH, Math.Min(MARK_MAX_LINE_WIDTH, cornerWidth / 10));

            var paint = this.CreatePaint(color, lineWidth, SKPaintStyle.Stroke);

            var lineLength = cornerWidth / 5;

            // Each bracket starts lineWidth inside a corner of the cell-sized square around the
            // point, and its two arms, each a fifth of cornerWidth long, point inward.
            DrawMark(p.X - cornerWidth + lineWidth, p.Y - cornerWidth + lineWidth, 1, 1);
            DrawMark(p.X + cornerWidth - lineWidth, p.Y - cornerWidth + lineWidth, -1, 1);
            DrawMark(p.X + cornerWidth - lineWidth, p.Y + cornerWidth - lineWidth, -1, -1);
            DrawMark(p.X - cornerWidth + lineWidth, p.Y + cornerWidth - lineWidth, 1, -1);

            void DrawMark(float startX, float startY, int xDirection, int yDirection)
            {
                AddLine(new MDrawLine(startX, startY, startX, startY + lineLength * yDirection, color, lineWidth));
                AddLine(new MDrawLine(startX, startY, startX + lineLength * xDirection, startY, color, lineWidth));
            }
        }

        internal override void Paint(PaintContext pContext)
        {
            var lm = pContext.LastMove;
            if (lm.IsVaidMove && lm.From.IsOnBoard && lm.To.IsOnBoard)
            {
                DrawPieceMark(pContext, lm.From, SKColors.Yellow);
                DrawPieceMark(pContext, lm.To, SKColors.Blue);
            }

            ApplyLines(pContext.Canvas);
        }
    }
}
