/*
 * Fills the whole canvas with one fixed colour, replacing anything the previous frame drew.
 */
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class BackgroundLayer : AbstractLayer
    {
        internal override void Paint(PaintContext pContext)
        {
            SKColor bg = new SKColor(169,181,93);
            pContext.Canvas.Clear(bg);
        }
    }
}
