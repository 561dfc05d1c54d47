namespace CChessShared.BoardPainting
{
    internal class Painter
    {
        private List<AbstractLayer> layers = new List<AbstractLayer>();

        /// <summary>
        /// Layers paint in list order, so later ones cover earlier ones: background, grid, pieces,
        /// then the last-move marks.
        /// </summary>
        public Painter()
        {
            layers.Add(new BackgroundLayer());
            layers.Add(new BoardLineLayer());
            layers.Add(new PieceLayer());
            layers.Add(new InteractiveLayer());
        }

        /// <summary>
        /// Fills the context geometry from the canvas size and orientation, then lets every layer
        /// draw. Any exception during painting is caught and discarded, which can leave a partly
        /// drawn frame.
        /// </summary>
        public void Paint(PaintContext pContext)
        {
            try
            {
                this.CalculateCoordnate(pContext);

                layers.ForEach(l => l.Paint(pContext));

            }
            catch (Exception ee)
            {
            }
            finally
            {
            }
        }

        private void CalculateCoordnate(PaintContext pContext)
        {
            // 横向摆放的棋盘相当于纵向棋盘的转置，因此横纵的坐标总是反过来使用

            //纵向棋盘左右留空间用于显示如三三，九二等字符
            //横向棋盘左右竖边框外留空约棋盘格的一半
            pContext.GridXCells = pContext.IsVerticalLayout ? 8 : 9;
            pContext.GridYCells = pContext.IsVerticalLayout ? 9 : 8;

            // Two extra cells per axis leave a one-cell margin on each side for the border and
            // labels.
            float xBlockCount = pContext.GridXCells + 2;
            float yBlockCount = pContext.GridYCells + 2;

            float gXSize, gYSize;
            // Cells are square and sized to fit both axes. For example, a vertical board on a
            // 500×600 canvas gives 500/10 = 50; 11×50 = 550 fits within 600, so a 400×450 board is
            // centred at (50, 75). With a height of 500, the cell shrinks to 500/11 ≈ 45.45.
            pContext.GridXSize = gXSize = pContext.CanvasWidth / xBlockCount;
            pContext.GridYSize = gYSize = pContext.GridXSize;


            float requiredHeight = gYSize * yBlockCount;
            if (requiredHeight > pContext.CanvasHeight)
            {
                pContext.GridXSize = gXSize = pContext.CanvasHeight / yBlockCount;
                pContext.GridYSize = gYSize = pContext.GridXSize;
            }

            pContext.BoardWidth = pContext.GridXSize * pContext.GridXCells;
            pContext.BoardHeight = pContext.GridYSize * pContext.GridYCells;

            pContext.XStart = (pContext.CanvasWidth - pContext.BoardWidth) / 2;
            pContext.YStart = (pContext.CanvasHeight - pContext.BoardHeight) / 2; ;
        }
    }
}
