/*
 * Fills the whole board canvas with one fixed background colour, replacing everything drawn on it
 * before.
 */
using App2;
using SkiaSharp;
namespace AiPlayers
{
    // 背板
    internal class BackgroundDrawer : BoardDrawer
    {
        static SKColor backgroundColor = new SKColor(169, 181, 93);
        internal override void Draw(BoardLayout aLayout)
        {
            aLayout.Canvas.Clear(backgroundColor);
        }
    }
}
