/*
 * Base for the board's drawing layers. Each subclass implements Paint, queues line segments with
 * AddLine, then calls ApplyLines to stroke them onto a SkiaSharp canvas. The queue is per-instance
 * state that is emptied only by ApplyLines, so lines that are queued but never applied carry over
 * to the next paint.
 */
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal abstract class AbstractLayer
    {
        private List<MDrawLine> linesForDraw = new List<MDrawLine>();

        internal abstract void Paint(PaintContext pContext);

        protected void AddLine(MDrawLine dLine) => linesForDraw.Add(dLine);

        protected void AddLine(float x1, float y1, float x2, float y2, SKColor lineColor, float lineWidth) => AddLine(new MDrawLine(x1, y1, x2, y2, lineColor, lineWidth));

        protected void ApplyLines(SKCanvas canvas)
        {
            foreach (var l in linesForDraw)
            {
                canvas.DrawLine(l.X1, l.Y1, l.X2, l.Y2,
                    this.CreatePaint(l.LineColor, l.LineWidth));
            }

            // Clearing lets the same layer instance be reused on every frame without redrawing the
            // previous frame's lines.
            linesForDraw.Clear();
        }

        /// <summary>
        /// The default style StrokeAndFill lets this helper serve both line strokes and the filled
        /// circles in PieceLayer.
        /// </summary>
        protected SKPaint CreatePaint(SKColor color, float width = 1.0f, SKPaintStyle style = SKPaintStyle.StrokeAndFill)
        {
            SKPaint paint = new SKPaint()
            {
                IsAntialias = true,
                IsDither = true,
                StrokeWidth = width,
                Style = style,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round,
                Color = color
            };

            return paint;
        }
    }
}
