/*
 * Renders a board in one pass. ComputeLayout first derives the cell size and grid placement from
 * the available area. Then the drawers paint the background, grid, pieces and last-move marks in
 * that order, each over the one before.
 */
using System;
using System.Collections.Generic;
using CChessOpen;
using CChessOpen.Models;

namespace App2
{
	internal class BoardRenderer
	{
		public BoardRenderer()
		{
			this.drawers.Add(new global::AiPlayers.BackgroundDrawer());
			this.drawers.Add(new global::AiPlayers.BoardGridDrawer());
			this.drawers.Add(new global::AiPlayers.PieceRenderer());
			this.drawers.Add(new global::AiPlayers.LastMoveDrawer());
		}

		public void Render(BoardLayout layout)
		{
			// Any exception in layout or drawing is swallowed, leaving whatever was already
			// painted on the canvas.
			try
			{
				this.ComputeLayout(layout);
				this.drawers.ForEach(drawer => drawer.Draw(layout));
			}
			catch (Exception)
			{
			}
		}

		private void ComputeLayout(BoardLayout layout)
		{
			layout.Columns = (!layout.IsVerticalOrientation) ? 9 : 8;
			layout.Rows = (!layout.IsVerticalOrientation) ? 8 : 9;
			// One cell of margin is kept on each side. For example, upright on a 500×600 area:
			// Columns is 8, so there are 10 in total and the cell is 50. Then 50·11 = 550 fits
			// within 600, so the grid is 400×450 placed at (50, 75).
			float totalColumns = layout.Columns + 2;
			float totalRows = layout.Rows + 2;
			float cellSize;
			layout.CellWidth = cellSize = layout.AvailableWidth / totalColumns;
			layout.CellHeight = cellSize;
			if (layout.CellHeight * totalRows > layout.AvailableHeight)
			{
				layout.CellWidth = cellSize = layout.AvailableHeight / totalRows;
				layout.CellHeight = cellSize;
			}
			layout.GridWidth = layout.CellWidth * layout.Columns;
			layout.GridHeight = layout.CellHeight * layout.Rows;
			layout.GridLeft = (layout.AvailableWidth - layout.GridWidth) / 2f;
			layout.GridTop = (layout.AvailableHeight - layout.GridHeight) / 2f;
		}

		private List<BoardDrawer> drawers = new List<BoardDrawer>();
	}
}
