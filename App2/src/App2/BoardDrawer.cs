/*
 * Base for the board layers. A subclass's Draw queues line segments with QueueLine, then paints
 * them with FlushLines, which draws each segment with its own paint and empties the queue. Lines
 * queued but not flushed stay in the list until the next flush.
 */
using SkiaSharp;
using System.Collections.Generic;

namespace App2
{
    // 绘图元素
    internal abstract class BoardDrawer
    {
        //
        // 线
        private List<LineSegment> lines = new();

        internal abstract void Draw(BoardLayout aLayout);

        protected void QueueLine(LineSegment aLine)
        {
            lines.Add(aLine);
        }

        protected void QueueLine(float x0, float y0, float x1, float y1, SKColor aColor, float aWidth)
        {
            QueueLine(new LineSegment(x0, y0, x1, y1, aColor, aWidth));
        }

        // 绘制line
        protected void FlushLines(SKCanvas canvas)
        {
            // A fresh paint per line carries that line's colour and width and is disposed after
            // its DrawLine.
            foreach (LineSegment line in lines)
            {
                using SKPaint paint = CreatePaint(line.GetColor(), line.GetStrokeWidth(), SKPaintStyle.StrokeAndFill);
                canvas.DrawLine(line.GetStartX(), line.GetStartY(), line.GetEndX(), line.GetEndY(), paint);
            }
            // Clearing keeps the same lines from being drawn again on the next frame.
            lines.Clear();
        }

        protected SKPaint CreatePaint(SKColor aColor, float aWidth = 1f, SKPaintStyle aStyle = SKPaintStyle.StrokeAndFill)
        {
            return new SKPaint()
            {
                IsAntialias = true,
                IsDither = true,
                StrokeWidth = aWidth,
                Style = aStyle,
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round,
                Color = aColor
            };
        }
    }
}
