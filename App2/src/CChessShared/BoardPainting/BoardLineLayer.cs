/*
 * Draws the static board: a thick outer border, the grid with its river gap, the diagonal crosses
 * of both palaces, the small corner marks at cannon and soldier points, and, in vertical layout,
 * four numeral images in the river. All geometry comes from the PaintContext that Painter fills in
 * beforehand, and the horizontal layout is drawn as the vertical one with its axes swapped. Lines
 * are queued and flushed in one ApplyLines call before the images are drawn, so the images sit on
 * top. The local functions read lineColor, lineWidth and the palace centre variables when they are
 * called, not when they are declared.
 */
using System.Xml.Linq;
using CChessOpen;
using CChessOpen.Models;
using SkiaSharp;

namespace CChessShared.BoardPainting
{
    internal class BoardLineLayer : AbstractLayer
    {
        internal override void Paint(PaintContext pContext)
        {
            // border
            SKColor lineColor = SKColors.Black;
            float lineWidth = 1.0f;
            // The border sits a fifth of a cell outside the grid; a 50-pixel cell gives 10 pixels
            // of padding.
            float RHBCAPadding = pContext.GridXSize / 5;
            float VRBCAPadding = pContext.GridYSize / 5;

            // The border is a twentieth of a cell wide but never under 2; a 50-pixel cell gives
            // 2.5.
            lineWidth = Math.Max(2, pContext.GridXSize / 20);
            this.AddLine(pContext.XStart - RHBCAPadding, pContext.YStart- VRBCAPadding, pContext.XEnd + RHBCAPadding, pContext.YStart - VRBCAPadding, lineColor, lineWidth);
            this.AddLine(pContext.XStart - RHBCAPadding, pContext.YStart - VRBCAPadding, pContext.XStart - RHBCAPadding, pContext.YEnd + VRBCAPadding, lineColor, lineWidth);
            this.AddLine(pContext.XStart - RHBCAPadding, pContext.YEnd + VRBCAPadding, pContext.XEnd + RHBCAPadding, pContext.YEnd + VRBCAPadding, lineColor, lineWidth);
            this.AddLine(pContext.XEnd + RHBCAPadding, pContext.YStart - VRBCAPadding, pContext.XEnd + RHBCAPadding, pContext.YEnd + VRBCAPadding, lineColor, lineWidth);

            // The local AddLine reads lineWidth at each call, so every line queued after this
            // point is 1 pixel wide.
            lineWidth = 1;
            for (int rowIndex = 0; rowIndex < pContext.GridYCells + 1; rowIndex++)
            {
                float y = pContext.YStart + rowIndex * pContext.GridYSize;
                // In horizontal layout the river runs between columns 4 and 5, so inner rows stop
                // at column 4 and resume at column 5. Only the first and last rows cross the
                // river.
                if (!pContext.IsVerticalLayout &&
                    rowIndex != 0 && rowIndex != pContext.GridYCells)
                {
                    /*
                     * For横向，进入block的首行要特殊对待
                     */
                    float rightX = pContext.XStart + (4) * pContext.GridXSize;
                    float leftX = pContext.XStart + (5) * pContext.GridXSize;

                    this.AddLine(pContext.XStart, y, rightX, y, lineColor, lineWidth);
                    this.AddLine(leftX, y, pContext.XEnd, y, lineColor, lineWidth);
                }
                else
                {
                    this.AddLine(pContext.XStart, y, pContext.XEnd, y, lineColor, lineWidth);
                }
            }

            for (int columnIndex = 0; columnIndex < pContext.GridXCells + 1; columnIndex++)
            {
                float x = pContext.XStart + columnIndex * pContext.GridXSize;
                // This is the vertical-layout counterpart: inner columns break between rows 4 and
                // 5, and only the two edge columns run the full height.
                if (pContext.IsVerticalLayout &&
                    columnIndex != 0 && columnIndex != pContext.GridXCells)
                {
                    /*
                     * For纵向，进入block的首列要特殊对待
                     */
                    float upY = pContext.YStart + (4) * pContext.GridYSize;
                    float downY = pContext.YStart + (5) * pContext.GridYSize;

                    this.AddLine(x, pContext.YStart, x, upY, lineColor, lineWidth);
                    this.AddLine(x, downY, x, pContext.YEnd, lineColor, lineWidth);
                }
                else
                {
                    this.AddLine(x, pContext.YStart, x, pContext.YEnd, lineColor, lineWidth);
                }
            }

            // draw X for king area
            float kingAreaX, kingAreaY;
            // The palace centres are set before each DrawKingArea call: column 4 at rows 1 and 8
            // when vertical, and rows and columns swapped when horizontal. Each call draws two
            // diagonals reaching one cell in every direction, forming the X across the 2×2 palace.
            if (pContext.IsVerticalLayout)
            {
                kingAreaX = pContext.XStart + pContext.GridXSize * 4;
                kingAreaY = pContext.YStart + pContext.GridYSize;
                DrawKingArea();

                kingAreaY = pContext.YStart + pContext.GridYSize * 8;
                DrawKingArea();
            }
            else
            {
                kingAreaX = pContext.XStart + pContext.GridXSize;
                kingAreaY = pContext.YStart + pContext.GridYSize * 4;
                DrawKingArea();

                kingAreaX = pContext.XStart + pContext.GridXSize * 8;
                DrawKingArea();

            }

            // Each corner mark starts 1/12 of a cell away from the intersection and has arms 1/6
            // of a cell long.
            float cornerMarkXOffset = pContext.GridXSize / 12;
            float cornerMarkYOffset = pContext.GridYSize / 12;
            float conerMarkXLen = pContext.GridXSize / 6;
            float conerMarkYLen = pContext.GridYSize / 6;

            // Marks for Sodlier or Vehicle
            if (pContext.IsVerticalLayout)
            {
                // In vertical layout, the first pair of loops visits columns 1 and 7 at rows 2 and
                // 7, which are the cannon points. The second pair visits columns 0, 2, 4, 6 and 8
                // at rows 3 and 6, which are the soldier points. The horizontal branch swaps the
                // two indices.
                for (int x = 1; x < 8; x += 6)
                {
                    for (int y = 2; y < 8; y += 5)
                        this.DrawCorners(x, y);
                }

                for (int x = 0; x < 9; x += 2)
                {
                    for (int y = 3; y < 7; y += 3)
                        this.DrawCorners(x, y);
                }
            }
            else
            {
                for (int x = 2; x < 8; x += 5)
                {
                    for (int y = 1; y < 8; y += 6)
                        this.DrawCorners(x, y);
                }

                for (int x = 3; x < 7; x += 3)
                {
                    for (int y = 0; y < 9; y += 2)
                        this.DrawCorners(x, y);
                }
            }

            // The queued lines are flushed here so that the numeral images drawn afterwards cover
            // them.
            ApplyLines(pContext.Canvas);

            // Chinese no.
            List<SKImage?> images = new List<SKImage?>();
            // The order of this list must match imageRects, because the loop below pairs them by
            // index.
            images.Add(BoardImageManager.Instance.GetImage(EBoardImageType.One));
            images.Add(BoardImageManager.Instance.GetImage(EBoardImageType.Two));
            images.Add(BoardImageManager.Instance.GetImage(EBoardImageType.Three));
            images.Add(BoardImageManager.Instance.GetImage(EBoardImageType.Four));

            List<SKRect> imageRects = new List<SKRect>();

            // Rectangles are built only for vertical layout, so in horizontal layout imageRects
            // stays empty and no numerals are drawn.
            if (pContext.IsVerticalLayout)
            {
                {
                    // The rectangles start half a cell in and step two cells, covering columns
                    // 0.5–1.5, 2.5–3.5, 4.5–5.5 and 6.5–7.5 in the river row. Inflating by −0.15
                    // cell trims each side, so with a 50-pixel cell each image is 35 pixels
                    // square.
                    float kwStartX = pContext.XStart + pContext.GridXSize / 2;
                    float kwStartY = pContext.YStart + pContext.GridYSize * 4;
                    for (var c = 0; c < 4; c++)
                    {
                        SKRect textRect = new SKRect();
                        textRect.Left = kwStartX + c * 2 * pContext.GridXSize;
                        textRect.Top = kwStartY;
                        textRect.Right = textRect.Left + pContext.GridXSize;
                        textRect.Bottom = kwStartY + pContext.GridYSize;
                        textRect.Inflate(-pContext.GridXSize * 0.15f,
                                    -pContext.GridYSize * 0.15f);

                        imageRects.Add(textRect);
                    }
                }

            }

            for(int c= 0; c < imageRects.Count; c++)
            {
                var image = images[c];
                // An image that failed to load leaves a gap instead of stopping the rest.
                if (image == null)
                    continue;
                pContext.Canvas.DrawImage(image, imageRects[c], null);
            }

            // This local overload hides the base one, fixing the colour and using the lineWidth
            // that is current at call time.
            void AddLine(float x1, float y1, float x2, float y2)
                => this.AddLine(x1, y1, x2, y2, lineColor, lineWidth);

            void DrawKingArea()
            {
                AddLine(kingAreaX - pContext.GridXSize,
                    kingAreaY - pContext.GridYSize,
                    kingAreaX + pContext.GridXSize,
                    kingAreaY + pContext.GridYSize);

                AddLine(kingAreaX - pContext.GridXSize,
                    kingAreaY + pContext.GridYSize,
                    kingAreaX + pContext.GridXSize,
                    kingAreaY - pContext.GridYSize);
            }

            void DrawCorners(int xCol, int yRow)
            {
                float x = pContext.XStart + xCol * pContext.GridXSize;
                float y = pContext.YStart + yRow * pContext.GridYSize;

                DrawCorner(x - cornerMarkXOffset,
                    y - cornerMarkYOffset,
                    -1, -1);

                DrawCorner(x - cornerMarkXOffset,
                    y + cornerMarkYOffset,
                    -1, 1);

                DrawCorner(x + cornerMarkXOffset,
                    y - cornerMarkYOffset,
                    1, -1);

                DrawCorner(x + cornerMarkXOffset,
                    y + cornerMarkYOffset,
                    1, 1);
            }

            void DrawCorner(float startX, float startY, int xDirection, int yDirection)
            {
                // Marks that would start outside the grid are dropped, so points on the edge
                // columns get marks only on their inner side.
                if (!(startX >= pContext.XStart
                                    && startX <= pContext.XEnd
                                    && startY >= pContext.YStart
                                    && startY <= pContext.YEnd))
                    return;

                AddLine(startX, startY, startX + conerMarkXLen * xDirection, startY);
                AddLine(startX, startY, startX, startY + conerMarkYLen * yDirection);
            }
        }
    }
}
