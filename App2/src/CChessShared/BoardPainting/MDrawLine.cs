/*
 * Holds one queued line segment: two endpoints fixed at construction, plus a colour and width that
 * remain settable. AbstractLayer collects these and strokes them in ApplyLines.
 */
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class MDrawLine
    {
        public MDrawLine(float x1, float y1, float x2, float y2, SKColor lineColor, float lineWidth = 1.0f)
        {
            this.X1 = x1;
            this.Y1 = y1;
            this.X2 = x2;
            this.Y2 = y2;
            this.LineColor=lineColor;
            this.LineWidth = lineWidth;
        }

        public float X1 { get; private set; }
        public float Y1 { get; private set; }
        public float X2 { get; private set; }
        public float Y2 { get; private set; }

        public SKColor LineColor { get; set; }
        public float LineWidth { get; set; } = 1.0f;
    }
}
