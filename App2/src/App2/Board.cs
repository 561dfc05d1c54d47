/*
 * Holds a xiangqi position as a 10-row by 9-column grid of piece objects, with red set up on rows
 * 0–3 and black on rows 6–9, and offers the queries and edits that move generation and selection
 * handling build on. The public constructor lays out both full armies and then empties red squares
 * according to the handicap type. The private constructor copies a board, either as is or with the
 * sides swapped. Every cell always holds a piece object, with the NULL type for empty squares, so
 * lookups never meet a null cell. Moves replace cells with fresh piece objects instead of changing
 * existing ones, and selection flags live on those objects.
 */
using CChessOpen;
using CChessOpen.Exceptions;
using CChessOpen.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace App2
{
    internal class Board
    {
        #region 字段和 Getter

        /// <summary>
        /// Indexed [row, column], rows 0–9 and columns 0–8; filled completely by each constructor
        /// and afterwards only replaced cell by cell through AddPiece.
        /// </summary>
        private MPiece[,] _chessList; // 10 * 9

        /// <summary>
        /// Render indexes this by a red piece type minus Red_King, so the character order has to
        /// follow the red enum values counted from Red_King.
        /// </summary>
        private const string _redPieces = "帥仕相馬車砲兵";

        /// <summary>
        /// Same scheme for black: indexed by a piece type minus Black_King.
        /// </summary>
        private const string _blackPieces = "將士象马车炮卒";

        #endregion 字段和 Getter

        #region 构造方法

        public Board(EHandicapType handicapType)
        {
            // Every cell is first set to an empty piece, so later lookups and GetSquares never
            // read a null cell.
            _chessList = new MPiece[10, 9];
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    AddPiece(EPieceType.NULL, i, j);
                }
            }

            // Red back rank on row 0, cannons on row 2, pawns on the even columns 0, 2, 4, 6, 8 of
            // row 3.
            AddPiece(EPieceType.Red_King, 0, 4);
            AddPiece(EPieceType.Red_Advisors, 0, 3);
            AddPiece(EPieceType.Red_Advisors, 0, 5);
            AddPiece(EPieceType.Red_Bishop, 0, 2);
            AddPiece(EPieceType.Red_Bishop, 0, 6);
            AddPiece(EPieceType.Red_Knight, 0, 1);
            AddPiece(EPieceType.Red_Knight, 0, 7);
            AddPiece(EPieceType.Red_Rook, 0, 0);
            AddPiece(EPieceType.Red_Rook, 0, 8);
            AddPiece(EPieceType.Red_Cannon, 2, 1);
            AddPiece(EPieceType.Red_Cannon, 2, 7);
            for (int i = 0; i < 9; i += 2)
            {
                AddPiece(EPieceType.Red_Pawn, 3, i);
            }

            // Black mirrors red across the river: back rank on row 9, cannons on row 7, pawns on
            // row 6.
            AddPiece(EPieceType.Black_King, 9, 4);
            AddPiece(EPieceType.Black_Advisors, 9, 3);
            AddPiece(EPieceType.Black_Advisors, 9, 5);
            AddPiece(EPieceType.Black_Bishop, 9, 2);
            AddPiece(EPieceType.Black_Bishop, 9, 6);
            AddPiece(EPieceType.Black_Knight, 9, 1);
            AddPiece(EPieceType.Black_Knight, 9, 7);
            AddPiece(EPieceType.Black_Rook, 9, 0);
            AddPiece(EPieceType.Black_Rook, 9, 8);
            AddPiece(EPieceType.Black_Cannon, 7, 1);
            AddPiece(EPieceType.Black_Cannon, 7, 7);
            for (int i = 0; i < 9; i += 2)
            {
                AddPiece(EPieceType.Black_Pawn, 6, i);
            }

            // Handicaps only remove red pieces, by writing empty pieces over them; Three_Pieces
            // enters the knight, cannon and rook blocks and empties (0,7), (2,7) and (0,8), while
            // each _Two variant also empties the matching square on column 0 or 1.
            if (handicapType == EHandicapType.Knight_One
                || handicapType == EHandicapType.Knight_Two
                || handicapType == EHandicapType.Three_Pieces)
            {
                AddPiece(EPieceType.NULL, 0, 7);
                if (handicapType == EHandicapType.Knight_Two)
                {
                    AddPiece(EPieceType.NULL, 0, 1);
                }
            }

            if (handicapType == EHandicapType.Cannon_One
                || handicapType == EHandicapType.Cannon_Two
                || handicapType == EHandicapType.Three_Pieces)
            {
                AddPiece(EPieceType.NULL, 2, 7);
                if (handicapType == EHandicapType.Cannon_Two)
                {
                    AddPiece(EPieceType.NULL, 2, 1);
                }
            }

            if (handicapType == EHandicapType.Rook_One
                || handicapType == EHandicapType.Rook_Two
                || handicapType == EHandicapType.Three_Pieces)
            {
                AddPiece(EPieceType.NULL, 0, 8);
                if (handicapType == EHandicapType.Rook_Two)
                {
                    AddPiece(EPieceType.NULL, 0, 0);
                }
            }

            // Nine_Pieces empties the five red pawns plus both red advisors and both red bishops,
            // 5 + 2 + 2 = 9 squares.
            if (handicapType == EHandicapType.Nine_Pieces)
            {
                for (int i = 0; i < 9; i += 2)
                {
                    AddPiece(EPieceType.NULL, 3, i);
                }

                AddPiece(EPieceType.NULL, 0, 3);
                AddPiece(EPieceType.NULL, 0, 5);
                AddPiece(EPieceType.NULL, 0, 2);
                AddPiece(EPieceType.NULL, 0, 6);
            }
        }

        /// <summary>
        /// Rebuilds each cell from the source piece's type alone, so selection flags are not
        /// carried over and the copy shares no piece objects with the source.
        /// </summary>
        private Board(Board chessBoard, bool shouldSwap)
        {
            _chessList = new MPiece[10, 9];
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (shouldSwap)
                    {
                        // With shouldSwap, each type goes through SwapPieceType and lands on the
                        // square given by SwapRow and SwapCol; a result off the board would be
                        // dropped by AddPiece.
                        AddPiece(
                            OpenTools.SwapPieceType(chessBoard.GetPieceAt(i, j).PieceType),
                            OpenTools.SwapRow(i),
                            OpenTools.SwapCol(j));
                    }
                    else
                    {
                        AddPiece(chessBoard.GetPieceAt(i, j).PieceType, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// MoveGenerator snapshots positions with this; changes made to the clone never reach this
        /// board because every cell gets a new piece object.
        /// </summary>
        internal Board Clone()
        {
            return new Board(this, false);
        }

        /// <summary>
        /// 交换红黑方后产生的新棋盘
        /// </summary>
        public Board Mirror()
        {
            return new Board(this, true);
        }

        #endregion 构造方法

        #region 工具方法

        /// <summary>
        /// 棋盘添加棋子，如果无效，就跳过
        /// </summary>
        private void AddPiece(EPieceType type, int row, int column)
        {
            // Writes outside the grid are dropped silently, so the caller gets no signal that
            // nothing was placed.
            if (OpenTools.IsOnBoard(row, column))
            {
                // The cell gets a new object and the old one is left untouched, which is why a
                // piece obtained before a move still reports its original position afterwards.
                _chessList[row, column] = new MPiece(type, row, column);
            }
        }

        /// <summary>
        /// 获取某个坐标的棋子类型
        /// </summary>
        internal MPiece GetPieceAt(int row, int column)
        {
            // Out-of-range coordinates give MPiece.InvalidPiece rather than an exception, so move
            // code can probe squares such as a knight's leg without its own bounds checks.
            if (row < 0 || row >= 10 || column < 0 || column >= 9)
            {
                return MPiece.InvalidPiece;
            }
            else
            {
                return _chessList[row, column];
            }
        }

        /// <summary>
        /// 获取某个坐标的棋子类型
        /// </summary>
        internal MPiece GetPieceAt(MChessPosition position)
        {
            return GetPieceAt(position.Row, position.Column);
        }

        /// <summary>
        /// 获取全部棋子
        /// </summary>
        /// <returns></returns>
        internal List<MPiece> GetSquares(bool enumerateNone)
        {
            // Cells are visited row by row from row 0; with enumerateNone true all 90 are
            // returned, otherwise empty and invalid cells are left out.
            List<MPiece> retVal = new List<MPiece>();
            for (int i = 0; i < 10; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    MPiece piece = _chessList[i, j];
                    if (enumerateNone || !piece.IsEmptyOrInvalid)
                    {
                        retVal.Add(piece);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// 获取某一色的双王中的一个，用于判断是否王见王
        /// </summary>
        internal MPiece FindGeneral(EChessColor color)
        {
            // Searches only the palace, rows 0–2 for red and rows 7–9 for black, columns 3–5 in
            // both; returns the first matching king, or null when none is there or the colour is
            // neither side.
            if (color == EChessColor.Red)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 3; j < 6; j++)
                    {
                        MPiece piece = GetPieceAt(i, j);
                        if (piece.PieceType == EPieceType.Red_King)
                        {
                            return piece;
                        }
                    }
                }
            }
            else if (color == EChessColor.Black)
            {
                for (int i = 7; i < 10; i++)
                {
                    for (int j = 3; j < 6; j++)
                    {
                        MPiece piece = GetPieceAt(i, j);
                        if (piece.PieceType == EPieceType.Black_King)
                        {
                            return piece;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 获取某种颜色的棋子列表
        /// </summary>
        internal List<MPiece> GetPiecesOfColor(EChessColor color)
        {
            // Built on GetSquares(false), so empty squares never appear in the result.
            return GetSquares(false).Where(piece => piece.Color == color).ToList();
        }

        /// <summary>
        /// 清除选中状态
        /// </summary>
        internal void ClearSelections()
        {
            GetSquares(false).ForEach(piece => piece.IsSelected = false);
        }

        /// <summary>
        /// 改变某个棋子的位置
        /// </summary>
        internal bool MovePiece(MChessPosition from, MChessPosition to)
        {
            // Only the board bounds and an occupied source are checked; what stands on the target
            // and whether the move is legal are left to MoveGenerator.
            if (!from.IsOnBoard || !to.IsOnBoard)
            {
                return false;
            }

            MPiece fromPiece = GetPieceAt(from);
            if (fromPiece.IsEmptyOrInvalid)
            {
                return false;
            }

            // The source is cleared before the target is written, so a move onto its own square
            // leaves the piece in place; the target is simply overwritten, which is how captures
            // happen.
            AddPiece(EPieceType.NULL, from.Row, from.Column);
            AddPiece(fromPiece.PieceType, to.Row, to.Column);
            return true;
        }

        /// <summary>
        /// 重写ToString方法，其实就是打印棋盘
        /// </summary>
        public string Render()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("------------------");
            strBuilder.Append(Environment.NewLine);
            // Rows print from 9 down to 0, putting black at the top; each row has nine characters,
            // a piece character or a full-width dash for an empty or invalid cell.
            for (int i = 9; i >= 0; i--)
            {
                for (int j = 0; j <= 8; j++)
                {
                    MPiece piece = GetPieceAt(i, j);
                    EChessColor color = piece.Color;
                    if (color == EChessColor.Red)
                    {
                        strBuilder.Append(_redPieces[piece.PieceType - EPieceType.Red_King]);
                    }
                    else if (color == EChessColor.Black)
                    {
                        strBuilder.Append(_blackPieces[piece.PieceType - EPieceType.Black_King]);
                    }
                    else
                    {
                        strBuilder.Append("－");
                    }
                }

                strBuilder.Append(Environment.NewLine);
            }

            strBuilder.Append("------------------");
            return strBuilder.ToString();
        }

        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugDump()
        {
        }

        /// <summary>
        /// Delegates to Render, so string formatting of a board shows the whole grid.
        /// </summary>
        public override string ToString()
        {
            return Render();
        }

        /// <summary>
        /// 棋盘上选中棋子的数量
        /// </summary>
        public int CountSelectedPieces()
        {
            return GetSelectedPieces().Count;
        }

        /// <summary>
        /// 第一个选中的棋子
        /// </summary>
        public MPiece FirstSelectedPiece
        {
            // Null when nothing is selected; otherwise the selected square with the lowest row,
            // then the lowest column.
            get { return GetSelectedPieces().FirstOrDefault(); }
        }

        /// <summary>
        /// 列出所有选中的棋子
        /// </summary>
        public List<MPiece> GetSelectedPieces()
        {
            // Scans all 90 cells, empty ones included, in row-then-column order.
            return GetSquares(true).Where(piece => piece.IsSelected).ToList();
        }

        #endregion 工具方法
    }
}
