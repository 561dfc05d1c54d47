/*
 * Marks the from and to squares of the layout's pending move, each with four corner brackets:
 * yellow for the origin and blue for the target. The lines are queued and then painted in one
 * flush.
 */
using CChessOpen;
using App2;
using CChessOpen.Models;
using SkiaSharp;
using System;
namespace AiPlayers
{
    // ---------------------------
    // 走子标记
    // ---------------------------
    internal class LastMoveDrawer : BoardDrawer
    {
        // ----------------------------
        // 常量
        // ----------------------------
        private const int MarkMargin = 2;       // 标记方框距离棋子格口边界的距离
        private const int MaxStrokeWidth = 6;       // 标记线条的最大宽度

        struct HighlightState
        {
            public LastMoveDrawer Drawer;

            public float ArmLength;    // 标记方框尺寸

            public SKColor Color;  // 颜色

            public float StrokeWidth;    // 线条宽度
        }

        private void DrawHighlight(BoardLayout aLayout, MChessPosition aPosition, SKColor aColor)
        {
            HighlightState highlight = new HighlightState()
            {
                Drawer = this,
                Color = aColor
            };

            SKPoint point = aLayout.PositionToPoint(aPosition);
            // Half the smaller cell side bounds the bracket. The stroke is a tenth of it, clamped
            // to 2..MaxStrokeWidth, and each arm is a fifth. For a 60×50 cell: half 25, stroke
            // max(2, min(6, 2.5)) = 2.5, arm 5.
            float MaxSideLeng = Math.Min(aLayout.CellWidth, aLayout.CellHeight) / 2;
            highlight.StrokeWidth = Math.Max(2, Math.Min(MaxStrokeWidth, MaxSideLeng / 10));

            highlight.ArmLength = MaxSideLeng / 5f;
            // Each corner is pulled in from the square's edge by the stroke width, and its
            // dirX/dirY arms point toward the square's centre.
            DrawCorner(point.X - MaxSideLeng + highlight.StrokeWidth, point.Y - MaxSideLeng + highlight.StrokeWidth, 1, 1, ref highlight);
            DrawCorner(point.X + MaxSideLeng - highlight.StrokeWidth, point.Y - MaxSideLeng + highlight.StrokeWidth, -1, 1, ref highlight);
            DrawCorner(point.X + MaxSideLeng - highlight.StrokeWidth, point.Y + MaxSideLeng - highlight.StrokeWidth, -1, -1, ref highlight);
            DrawCorner(point.X - MaxSideLeng + highlight.StrokeWidth, point.Y + MaxSideLeng - highlight.StrokeWidth, 1, -1, ref highlight);
        }

        internal override void Draw(BoardLayout aLayout)
        {
            var move = aLayout.PendingMove;
            // Nothing is highlighted unless the move is valid and both ends lie on the board.
            if (move.IsVaidMove && move.From.IsOnBoard && move.To.IsOnBoard)
            {
                DrawHighlight(aLayout, move.From, SKColors.Yellow);
                DrawHighlight(aLayout, move.To, SKColors.Blue);
            }
            
            // Runs even when nothing was queued, so the line queue is emptied on every draw.
            FlushLines(aLayout.Canvas);
        }

        private void DrawCorner(float x, float y, int dirX, int dirY, ref HighlightState aDrawing)
        {
            QueueLine(new LineSegment(x, y, x, y + aDrawing.ArmLength * dirY, aDrawing.Color, aDrawing.StrokeWidth));
            QueueLine(new LineSegment(x, y, x + aDrawing.ArmLength * dirX, y, aDrawing.Color, aDrawing.StrokeWidth));
        }
    }
}
