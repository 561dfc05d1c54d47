/*
 * Carries everything one paint pass needs: canvas size, orientation, grid geometry computed by
 * Painter, the board state, the last move and the target canvas. It also converts between board
 * positions and canvas pixels for each orientation. A position maps to a grid intersection, and a
 * canvas point maps back by testing which intersection's cell-sized rectangle contains it.
 */
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class PaintContext
    {
        public EBoardOrientation Orientation { get; set; }
        /// <summary>
        /// Only RedDown and BlackDown count as vertical; every other orientation is laid out
        /// horizontally.
        /// </summary>
        public bool IsVerticalLayout => Orientation == EBoardOrientation.RedDown || Orientation == EBoardOrientation.BlackDown;

        public int CanvasWidth { get; set; }
        public int CanvasHeight { get; set; }

        public float BoardWidth { get; set; }
        public float BoardHeight { get; set; }

        // X/Y of board start
        public float XStart { get; set; }
        public float YStart { get; set; }

        // X/Y of board end
        public float XEnd => XStart + BoardWidth;
        public float YEnd => YStart + BoardHeight;

        // 格子大小
        public float GridXSize { get; set; }
        public float GridYSize { get; set; }

        // 横纵网格数，通常是8x9或者9x8
        public int GridXCells { get; set; }
        public int GridYCells { get; set; }

        public SKPoint GetCenterPointOfPosition(MChessPosition cPos)
        {
            if (!cPos.IsOnBoard)
                return new SKPoint(-1, -1);

            int chessRow;
            int chessCol;
            
            // RedDown flips rows, so board row 0, column 3 lands on grid row 9, column 3.
            // BlackDown flips columns, so column 0 lands on grid column 8. RedLeft transposes and
            // flips both axes, so row 0, column 0 lands on grid row 8, column 9. Any other
            // orientation transposes only.
            if (this.Orientation == EBoardOrientation.RedDown)
            {
                chessRow = 10 - cPos.Row - 1;
                chessCol = cPos.Column;
            }
            else if (this.Orientation == EBoardOrientation.BlackDown)
            {
                chessRow = cPos.Row;
                chessCol = 9 - cPos.Column - 1;
            }
            else if(this.Orientation == EBoardOrientation.RedLeft)
            {
                chessRow = 9 - cPos.Column - 1;
                chessCol = 10 - cPos.Row - 1;
            }
            else
            {
                chessRow = cPos.Column;
                chessCol = cPos.Row;
            }

            return new SKPoint(XStart + chessCol * GridXSize, YStart + chessRow * GridYSize);
        }

        public SKRect GetChessRectangle(MChessPosition cPos)
        {
            var pCenter = this.GetCenterPointOfPosition(cPos);
            // Off-board positions come back as (−1,−1) and fail this test. With Painter's layout,
            // every on-board point lies at least one cell in from the canvas edge, so on-board
            // points pass.
            if (pCenter.X > 0 && pCenter.Y > 0)
            {
                float halfWidth = GridXSize / 2;
                float halfHeight = GridYSize / 2;

                return new SKRect(pCenter.X - halfWidth, pCenter.Y - halfHeight, pCenter.X + halfWidth, pCenter.Y + halfHeight);
            }
            else
            {
                return new SKRect(-1, -1, -1, -1);
            }
        }

        public MChessPosition GetPositionFromCanvasPos(float canvasX, float canvasY)
        {
            SKPoint point = new SKPoint(canvasX, canvasY);
            // This scans all 90 positions in row-major order and returns the first whose rectangle
            // contains the point, or (−1,−1) if none does.
            for (int row = 0; row < 10; row++)
            {
                for (int col = 0; col < 9; col++)
                {
                    var pos = new MChessPosition(row, col);

                    if (GetChessRectangle(pos).Contains(point))
                        return pos;
                }
            }

            return new MChessPosition(-1, -1);
        }

        public BoardState BoardState { get; set; } = null;
        public MMoveChess LastMove { get; set; } = new MMoveChess(EChessColor.NotSet);

        public SKCanvas Canvas { get; set; } = null;
    }
}
