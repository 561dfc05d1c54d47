/*
 * Draws the grid for either board orientation: a thicker outer frame, grid lines with a river gap,
 * the two palace crosses, and corner marks at the cannon and pawn points, then images inside the
 * river cells. Every line goes through AddLine into the base-class queue. One FlushLines call
 * paints the whole batch before any image is drawn, so the images land on top of the lines. A
 * GridDrawState passed by ref carries the layout, the current colour and stroke width, and the
 * centre or mark sizes that DrawPalaceCross and DrawPositionMark read.
 */
using App2;
using CChessOpen;
using SkiaSharp;
using System;
using System.Collections.Generic;

namespace AiPlayers
{
    // ---------------------------
    // 棋盘
    // ---------------------------
    internal class BoardGridDrawer : BoardDrawer
    {
        /// <summary>
        /// Working values shared by the helpers. Because it is passed by ref, changes Draw makes to
        /// stroke width, centre or mark sizes are seen by the next helper call.
        /// </summary>
        struct GridDrawState
        {
            public BoardGridDrawer Drawer;

            public SKColor Color;

            public float StrokeWidth;

            /// <summary>
            /// Centre of the palace that DrawPalaceCross draws next; CenterY is its pair.
            /// </summary>
            public float CenterX;

            public BoardLayout Context;

            public float CenterY;

            /// <summary>
            /// Length of each arm of a position mark, one sixth of a cell.
            /// </summary>
            public float MarkLengthX;

            public float MarkLengthY;

            /// <summary>
            /// Gap between a grid intersection and the corner of its mark, one twelfth of a cell.
            /// </summary>
            public float MarkOffsetX;

            public float MarkOffsetY;
        }
        internal override void Draw(BoardLayout aLayout)
        {
            GridDrawState state = default(GridDrawState);
            state.Drawer = this;
            state.Context = aLayout;
            // 大线条
            state.Color = SKColors.Black;
            state.StrokeWidth = 1f;
            // The frame sits one fifth of a cell outside the grid. For example, CellWidth 60 gives
            // a 12 px offset and a stroke of max(2, 60/20) = 3.
            float frameOffsetX = state.Context.CellWidth / 5;
            float frameOffsetY = state.Context.CellHeight / 5;
            state.StrokeWidth = Math.Max(2, state.Context.CellWidth / 20);
            AddLine(state.Context.GridLeft - frameOffsetX, state.Context.GridTop - frameOffsetY, state.Context.GridRight + frameOffsetX, state.Context.GridTop - frameOffsetY, ref state);
            AddLine(state.Context.GridLeft - frameOffsetX, state.Context.GridTop - frameOffsetY, state.Context.GridLeft - frameOffsetX, state.Context.GridBottom + frameOffsetY, ref state);
            AddLine(state.Context.GridLeft - frameOffsetX, state.Context.GridBottom + frameOffsetY, state.Context.GridRight + frameOffsetX, state.Context.GridBottom + frameOffsetY, ref state);
            AddLine(state.Context.GridRight + frameOffsetX, state.Context.GridTop - frameOffsetY, state.Context.GridRight + frameOffsetX, state.Context.GridBottom + frameOffsetY, ref state);
            // Back to thin strokes for every line after the frame.
            state.StrokeWidth = 1f;
            // 横线
            for (int index = 0; index < state.Context.Rows + 1;index++)
            {
                float lineY = state.Context.GridTop + index * state.Context.CellHeight;
                // Rows 0 and Rows run the full width, as does every row in vertical orientation.
                // Otherwise the line is split, leaving the span between columns 4 and 5 open as
                // the river.
                if (state.Context.IsVerticalOrientation || index== 0 || index == state.Context.Rows)
                {
                    AddLine(state.Context.GridLeft, lineY, state.Context.GridRight, lineY, ref state);
                    continue;
                }
                float riverLeft = state.Context.GridLeft + 4f * state.Context.CellWidth;
                float riverRight = state.Context.GridLeft + 5f * state.Context.CellWidth;
                AddLine(state.Context.GridLeft, lineY, riverLeft, lineY, ref state);
                AddLine(riverRight, lineY, state.Context.GridRight, lineY, ref state);
            }
            // 竖线
            for (int index = 0; index < state.Context.Columns + 1; index++)
            {
                float lineX = state.Context.GridLeft + index * state.Context.CellWidth;
                // Mirror of the row rule: in vertical orientation the inner columns stop at row 4
                // and resume at row 5, while the edge columns stay whole.
                if (!state.Context.IsVerticalOrientation || index == 0 || index == state.Context.Columns)
                {
                    AddLine(lineX, state.Context.GridTop, lineX, state.Context.GridBottom, ref state);
                    continue;
                }
                float riverTop = state.Context.GridTop + 4f * state.Context.CellHeight;
                float riverBottom = state.Context.GridTop + 5f * state.Context.CellHeight;
                AddLine(lineX, state.Context.GridTop, lineX, riverTop, ref state);
                AddLine(lineX, riverBottom, lineX, state.Context.GridBottom, ref state);
            }
            // 米字方块
            if (state.Context.IsVerticalOrientation)
            {
                // Palaces are centred on column 4, rows 1 and 8. Each cross reaches one cell in
                // every direction, so it spans columns 3 to 5 and rows 0 to 2 or 7 to 9.
                state.CenterX = state.Context.GridLeft + state.Context.CellWidth * 4f;
                state.CenterY = state.Context.GridTop + state.Context.CellHeight;
                DrawPalaceCross(ref state);
                state.CenterY = state.Context.GridTop + state.Context.CellHeight * 8f;
                DrawPalaceCross(ref state);
            }
            else
            {
                // The horizontal board swaps axes: centres at columns 1 and 8 on row 4.
                state.CenterX = state.Context.GridLeft + state.Context.CellWidth;
                state.CenterY = state.Context.GridTop + state.Context.CellHeight * 4f;
                DrawPalaceCross(ref state);
                state.CenterX = state.Context.GridLeft + state.Context.CellWidth * 8f;
                DrawPalaceCross(ref state);
            }
            // 棋子的格口尺寸
            state.MarkOffsetX = state.Context.CellWidth / 12f;
            state.MarkOffsetY = state.Context.CellHeight / 12f;
            state.MarkLengthX = state.Context.CellWidth / 6f;
            state.MarkLengthY = state.Context.CellHeight / 6f;
            // 棋子位置标识
            if (state.Context.IsVerticalOrientation)
            {
                // index takes 1 then 7 and j takes 2 then 7, giving the four points (1,2), (1,7),
                // (7,2) and (7,7).
                for (int index = 1; index < 8;index+=6)
                {
                    for (int j = 2; j < 8;j+=5)
                    {
                        DrawPositionMark(index, j, ref state);
                    }      
                }
                // Columns 0, 2, 4, 6 and 8 on rows 3 and 6, ten points in all.
                for (int index = 0; index < 9; index += 2)
                {
                    for (int j = 3; j < 7; j += 3)
                    {
                        DrawPositionMark(index, j, ref state);
                    }
                }
            }
            else
            {
                // The same points with column and row swapped for the horizontal layout.
                for (int index = 2; index < 8; index += 5)
                {
                    for (int j = 1; j < 8; j += 6)
                    {
                        DrawPositionMark(index, j, ref state);
                    }
                }
                for (int index = 3; index < 7; index += 3)
                {
                    for (int j = 0; j < 9; j += 2)
                    {
                        DrawPositionMark(index, j, ref state);
                    }
                }
            }
            // All queued lines are painted here, so the images drawn below sit above the grid.
            FlushLines(state.Context.Canvas);
            // 棋局图标
            List<SKImage?> images = new List<SKImage?>()
            {
                PieceImageCache.Instance.GetImage(EBoardImageType.ChuJu,EChessColor.Invalid),
                PieceImageCache.Instance.GetImage(EBoardImageType.HaoJu,EChessColor.Invalid),
                PieceImageCache.Instance.GetImage(EBoardImageType.XianLing,EChessColor.Invalid),
                PieceImageCache.Instance.GetImage(EBoardImageType.XinggeGu,EChessColor.Invalid),
            };
            // Only the vertical layout fills this list. In the horizontal layout it stays empty
            // and no image is drawn.
            List<SKRect> imageRectes = new List<SKRect>();
            if (state.Context.IsVerticalOrientation)
            {
                float left = state.Context.GridLeft + state.Context.CellWidth / 2;
                float top = state.Context.GridTop + state.Context.CellHeight * 4;
                for (int i = 0; i < 4; i++)
                {
                    SKRect newClientRec = default(SKRect);
                    // Cells start half a cell in and step two cells apart. With CellWidth 60 the
                    // lefts are GridLeft+30, +150, +270 and +390, all in the river row. Inflate
                    // then trims 9 px from every side.
                    newClientRec.Left = left + i * 2 * state.Context.CellWidth;
                    newClientRec.Top = top;
                    newClientRec.Right = newClientRec.Left + state.Context.CellWidth;
                    newClientRec.Bottom = top + state.Context.CellHeight;
                    newClientRec.Inflate(-state.Context.CellWidth * 0.15f, -state.Context.CellHeight * 0.15f);
                    imageRectes.Add(newClientRec);
                }
            }
            // images and imageRectes share indexes; a null image is skipped and leaves its cell
            // blank.
            for (int i = 0; i < imageRectes.Count; i++)
            {
                SKImage? image = images[i];
                SKRect rect = imageRectes[i];
                if (image != null)
                    state.Context.Canvas.DrawImage(image, rect);
            }
        }

        /// <summary>
        /// The colour and stroke width are copied into the segment now, so later changes to the
        /// state do not alter lines already queued.
        /// </summary>
        private void AddLine(float aX0, float aY0, float aX1, float aY1, ref GridDrawState aDrawing)
        {
            QueueLine(new LineSegment(aX0, aY0, aX1, aY1, aDrawing.Color, aDrawing.StrokeWidth));
        }

        /// <summary>
        /// Draws both diagonals of a square two cells wide centred on CenterX, CenterY.
        /// </summary>
        private void DrawPalaceCross(ref GridDrawState aDrawing)
        {
            AddLine(aDrawing.CenterX - aDrawing.Context.CellWidth, aDrawing.CenterY - aDrawing.Context.CellHeight, aDrawing.CenterX + aDrawing.Context.CellWidth, aDrawing.CenterY + aDrawing.Context.CellHeight, ref aDrawing);
            AddLine(aDrawing.CenterX - aDrawing.Context.CellWidth, aDrawing.CenterY + aDrawing.Context.CellHeight, aDrawing.CenterX + aDrawing.Context.CellWidth, aDrawing.CenterY - aDrawing.Context.CellHeight, ref aDrawing);
        }

        /// <summary>
        /// Places four L-shaped corners around intersection (aColumn, aRow), each offset diagonally
        /// from the point by MarkOffsetX and MarkOffsetY.
        /// </summary>
        private void DrawPositionMark(int aColumn, int aRow, ref GridDrawState aDrawing)
        {
            float vx = aDrawing.Context.GridLeft + aColumn * aDrawing.Context.CellWidth;
            float vy = aDrawing.Context.GridTop + aRow * aDrawing.Context.CellHeight;

            DrawMarkCorner(vx - aDrawing.MarkOffsetX, vy - aDrawing.MarkOffsetY, -1, -1, ref aDrawing);
            DrawMarkCorner(vx - aDrawing.MarkOffsetX, vy + aDrawing.MarkOffsetY, -1, 1, ref aDrawing);
            DrawMarkCorner(vx + aDrawing.MarkOffsetX, vy - aDrawing.MarkOffsetY, 1, -1, ref aDrawing);
            DrawMarkCorner(vx + aDrawing.MarkOffsetX, vy + aDrawing.MarkOffsetY, 1, 1, ref aDrawing);
        }

        private void DrawMarkCorner(float vx, float vy, int xF, int yF, ref GridDrawState aDrawing)
        {
            // Corners that would start outside the grid are dropped. Marks on the edge columns (or
            // edge rows in the horizontal layout) therefore get only their inward half.
            if (vx < aDrawing.Context.GridLeft || vx > aDrawing.Context.GridRight || vy < aDrawing.Context.GridTop || vy > aDrawing.Context.GridBottom)
            {
                return;
            }
            // xF and yF of ±1 point the arms away from the intersection. For example, the corner
            // up-left of the point gets arms running further left and further up.
            AddLine(vx, vy, vx + aDrawing.MarkLengthX * xF, vy, ref aDrawing);
            AddLine(vx, vy, vx, vy + aDrawing.MarkLengthY * yF, ref aDrawing);
        }
    }
}
