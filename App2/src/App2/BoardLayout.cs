/*
 * Holds the drawing state for one render pass: the board, the canvas, the orientation, and the
 * grid metrics that BoardRenderer computes. It also maps between board positions and canvas
 * points. PositionToPoint turns a 10-row by 9-column position into a display row and column for
 * the current orientation, then scales by the cell size from the grid origin. GetCellRect centres
 * a cell-sized box on that point, and PointToPosition hit-tests a canvas point by scanning all 90
 * such boxes.
 */
using CChessOpen;
using CChessOpen.Models;
using SkiaSharp;
using System;

namespace App2
{
	internal class BoardLayout
	{
		public Board Board
		{
			get { return this.board; }
			set { this.board = value; }
		}

		public MMoveChess PendingMove
		{
			get { return this.pendingMove; }
			set { this.pendingMove = value; }
		}

		public EBoardOrientation Orientation
		{
			get { return this.orientation; }
			set { this.orientation = value; }
		}

		public bool IsVerticalOrientation
		{
			// Forward and backward lay the 9 board columns across the screen; the other
			// orientations swap rows and columns.
			get { return this.Orientation == EBoardOrientation.forward || this.Orientation == EBoardOrientation.backward; }
		}

		public int AvailableWidth
		{
			get { return this.availableWidth; }
			set { this.availableWidth = value; }
		}

		public int AvailableHeight
		{
			get { return this.availableHeight; }
			set { this.availableHeight = value; }
		}

		public SKCanvas Canvas
		{
			get { return this.canvas; }
			set { this.canvas = value; }
		}

		public float GridWidth
		{
			get { return this.gridWidth; }
			set { this.gridWidth = value; }
		}

		public float GridHeight
		{
			get { return this.gridHeight; }
			set { this.gridHeight = value; }
		}

		public float GridLeft
		{
			get { return this.gridLeft; }
			set { this.gridLeft = value; }
		}

		public float GridTop
		{
			get { return this.gridTop; }
			set { this.gridTop = value; }
		}

		public float GridRight
		{
			get { return this.GridLeft + this.GridWidth; }
		}

		public float GridBottom
		{
			get { return this.GridTop + this.GridHeight; }
		}

		public float CellWidth
		{
			get { return this.cellWidth; }
			set { this.cellWidth = value; }
		}

		public float CellHeight
		{
			get { return this.cellHeight; }
			set { this.cellHeight = value; }
		}

		public int Columns
		{
			get { return this.columns; }
			set { this.columns = value; }
		}

		public int Rows
		{
			get { return this.rows; }
			set { this.rows = value; }
		}

		/// <summary>
		/// Returns the grid intersection that a piece sits on. For example, facing forward, row 0
		/// column 4 gives display row 9 and column 4, so the point is (GridLeft + 4·CellWidth,
		/// GridTop + 9·CellHeight) and row 0 is drawn at the bottom. Backward mirrors the columns
		/// instead: column 0 becomes display column 8. Positions off the board give (-1, -1).
		/// </summary>
		public SKPoint PositionToPoint(MChessPosition position)
		{
			SKPoint result;
			if (!position.IsOnBoard)
			{
				result = new SKPoint(-1f, -1f);
			}
			else
			{
				int displayRow;
				int displayColumn;
				if (this.Orientation == EBoardOrientation.forward)
				{
					displayRow = 10 - position.Row - 1;
					displayColumn = position.Column;
				}
				else if (this.Orientation == EBoardOrientation.backward)
				{
					displayRow = position.Row;
					displayColumn = 9 - position.Column - 1;
				}
				else if (this.Orientation == EBoardOrientation.leftward)
				{
					displayRow = 9 - position.Column - 1;
					displayColumn = 10 - position.Row - 1;
				}
				else
				{
					// Every orientation other than the three above transposes without mirroring:
					// board column becomes display row, and board row becomes display column.
					displayRow = position.Column;
					displayColumn = position.Row;
				}
				result = new SKPoint(this.GridLeft + displayColumn * this.CellWidth, this.GridTop + displayRow * this.CellHeight);
			}
			return result;
		}

		public SKRect GetCellRect(MChessPosition position)
		{
			SKPoint center = this.PositionToPoint(position);
			SKRect result;
			// The (-1, -1) point returned for an off-board position fails this test, so such
			// positions get a degenerate (-1, -1, -1, -1) rect.
			if (center.X > 0f && center.Y > 0f)
			{
				float halfWidth = this.CellWidth / 2f;
				float halfHeight = this.CellHeight / 2f;
				result = new SKRect(center.X - halfWidth, center.Y - halfHeight, center.X + halfWidth, center.Y + halfHeight);
			}
			else
			{
				result = new SKRect(-1f, -1f, -1f, -1f);
			}
			return result;
		}

		/// <summary>
		/// Scans rows 0–9 and columns 0–8 and returns the first position whose cell box contains
		/// the point. A point inside no box gives position (-1, -1).
		/// </summary>
		public MChessPosition PointToPosition(float x, float y)
		{
			SKPoint point = new SKPoint(x, y);
			for (int i = 0; i < 10; i++)
			{
				for (int j = 0; j < 9; j++)
				{
					MChessPosition position = new MChessPosition(i, j);
					if (this.GetCellRect(position).Contains(point))
					{
						return position;
					}
				}
			}
			return new MChessPosition(-1, -1);
		}

		private Board board;

		/// <summary>
		/// Defaults to a red move of type none rather than null.
		/// </summary>
		private MMoveChess pendingMove = new MMoveChess(EChessColor.Red, EMoveChessType.none);

		private EBoardOrientation orientation;

		private int availableWidth;

		private int availableHeight;

		private SKCanvas canvas;

		private float gridWidth;

		private float gridHeight;

		private float gridLeft;

		private float gridTop;

		private float cellWidth;

		private float cellHeight;

		private int columns;

		private int rows;
	}
}
