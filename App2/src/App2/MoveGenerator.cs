/*
 * Generates legal xiangqi moves for one side on a private copy of a board, tests whether a side is
 * in check, and decides whether a side has lost. Each piece generator tries a candidate by pushing
 * a snapshot, making the move on the working board, rejecting it if the mover's king is attacked
 * or the kings face each other, and popping the snapshot back before recording the move. Check
 * detection reuses the same generators for the opponent with _shouldCheckChecking turned off,
 * which stops it from recursing into itself. All generators append to the shared _chessMoveList,
 * so each entry point clears it first, and IsInCheck saves and restores it around its own use.
 */
using CChessOpen.Models;
using CChessOpen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App2
{
    internal class MoveGenerator
    {
        /// <summary>
        /// Shared output of every generator; IsInCheck swaps in a copy in its finally block, so
        /// this field can point to a different list object after any check test.
        /// </summary>
        private List<MMoveChess> _chessMoveList = [];
        /// <summary>
        /// Snapshots for trial moves; the constructor leaves one entry at the bottom, and every
        /// Push during generation is paired with a Pop in a finally block, so the depth returns to
        /// one.
        /// </summary>
        private Stack<Board> _chessBoardStack = new Stack<Board>();
        /// <summary>
        /// Working position that trial moves are played on; Pop replaces this reference with the
        /// saved snapshot.
        /// </summary>
        private Board _chessBoard;
        /// <summary>
        /// While false, IsInCheck returns false at once; IsInCheck clears it while generating the
        /// opponent's moves so those nested generations skip their own check tests.
        /// </summary>
        private bool _shouldCheckChecking = false;

        public MoveGenerator(Board chessBoard)
        {
            // The caller's board is cloned, so trial moves never touch it and later changes to it
            // are not seen here.
            _chessBoard = chessBoard.Clone();
            Push();
        }

        /// <summary>
        /// 入栈
        /// </summary>
        private void Push()
        {
            // Stores a clone, so moves made afterwards on _chessBoard leave the saved position
            // intact.
            _chessBoardStack.Push(_chessBoard.Clone());
        }

        /// <summary>
        /// 出栈
        /// </summary>
        private void Pop()
        {
            // Restores by swapping in the saved object rather than copying back; a piece taken
            // from the board before the Push still carries its correct position because moves
            // never change existing piece objects.
            _chessBoard = _chessBoardStack.Pop();
        }

        /// <summary>
        /// 检查移动步子是否靠谱的一种检查，不会增加 MMoveChess
        /// </summary>
        private bool CheckChessPositionValid(
          MChessPosition toPosition,
          EChessColor color)
        {
            // A target passes when it is on the board and not held by the mover's own colour, so
            // both empty squares and enemy pieces pass.
            return toPosition.IsOnBoard && _chessBoard.GetPieceAt(toPosition).Color != color;
        }

        private List<MChessPosition> ToValidPositions(
          MPiece piece,
          IEnumerable<MMoveOffset> offsets)
        {
            // Applies each offset to the piece's position and keeps only targets that pass
            // CheckChessPositionValid; pieces standing in between are not considered here.
            return offsets
                .Select(moveOffset => piece.Position.OffsetPosition(moveOffset))
                .Where(pos => CheckChessPositionValid(pos, piece.Color))
                .ToList();
        }

        /// <summary>
        /// 第一种王见王的判断
        /// </summary>
        private bool AreKingsFacing()
        {
            MPiece redKing = _chessBoard.FindGeneral(EChessColor.Red);
            MPiece blackKing = _chessBoard.FindGeneral(EChessColor.Black);
            // If either king is missing from its palace, the kings count as not facing.
            if (redKing == null || blackKing == null)
            {
                return false;
            }

            int column = redKing.Position.Column;
            if (column != blackKing.Position.Column)
            {
                return false;
            }

            // Scans only the squares strictly between the kings on their shared column, walking
            // upward from red's row to black's; any red or black piece in between blocks the view.
            for (int row = redKing.Row + 1; row < blackKing.Row; row++)
            {
                EChessColor color = _chessBoard.GetPieceAt(row, column).Color;
                if (color == EChessColor.Red || color == EChessColor.Black)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 判断是否在九宫格范围内
        /// </summary>
        private bool IsInJiuGongGe(MChessPosition toPosition)
        {
            // Columns 3–5 on rows 0–2 or rows 7–9; the test does not ask which side's palace it
            // is.
            return toPosition.Column >= 3 && toPosition.Column <= 5
                                          && (toPosition.Row < 3 || toPosition.Row > 6);
        }

        /// <summary>
        /// 在列表中添加一个有效的着法
        /// </summary>
        private void AddMove(MPiece piece, MChessPosition toPosition)
        {
            _chessMoveList.Add(new MMoveChess(piece.Color, piece.Position, toPosition));
        }

        /// <summary>
        /// 计算“将/帅”可走的着法
        /// </summary>
        private void GenChessMovesOfKing(MPiece piece)
        {
            List<MMoveOffset> offsets = new List<MMoveOffset>
            {
                new MMoveOffset(0, 1),
                new MMoveOffset(1, 0),
                new MMoveOffset(0, -1),
                new MMoveOffset(-1, 0)
            };
            foreach (MChessPosition toPosition in ToValidPositions(piece, offsets))
            {
                if (IsInJiuGongGe(toPosition))
                {
                    // The candidate is played on the working board; a continue inside the try
                    // still runs the finally, so the board is restored before the next candidate,
                    // and AddMove is reached only for candidates that were not rejected.
                    Push();
                    try
                    {
                        _chessBoard.MovePiece(piece.Position, toPosition);
                        if (AreKingsFacing() || IsInCheck(piece.Color))
                        {
                            continue;
                        }
                    }
                    finally
                    {
                        Pop();
                    }

                    AddMove(piece, toPosition);
                }
            }
        }

        /// <summary>
        /// 计算“士/仕”可走的步子
        /// </summary>
        private void GenChessMovesOfAdvisors(MPiece piece)
        {
            List<MMoveOffset> offsets = new List<MMoveOffset>
            {
                new MMoveOffset(1, 1),
                new MMoveOffset(1, -1),
                new MMoveOffset(-1, 1),
                new MMoveOffset(-1, -1)
            };
            foreach (MChessPosition toPosition in ToValidPositions(piece, offsets))
            {
                if (IsInJiuGongGe(toPosition))
                {
                    Push();
                    try
                    {
                        _chessBoard.MovePiece(piece.Position, toPosition);
                        if (AreKingsFacing() || IsInCheck(piece.Color))
                        {
                            continue;
                        }
                    }
                    finally
                    {
                        Pop();
                    }

                    AddMove(piece, toPosition);
                }
            }
        }

        /// <summary>
        /// 计算“相/象”可以走的步子
        /// </summary>
        private void GenChessMovesOfBishop(MPiece piece)
        {
            List<MMoveOffset> offsets = new List<MMoveOffset>
            {
                new MMoveOffset(2, 2),
                new MMoveOffset(2, -2),
                new MMoveOffset(-2, 2),
                new MMoveOffset(-2, -2)
            };
            int row = piece.Position.Row;
            int column = piece.Position.Column;
            foreach (MChessPosition toPosition in ToValidPositions(piece, offsets))
            {
                // Red targets must lie on row 5 or lower and black targets on row 5 or higher;
                // each test lets the other colour through unchanged.
                if (piece.Color != EChessColor.Red || toPosition.Row <= 5)
                {
                    if (piece.Color != EChessColor.Black || toPosition.Row >= 5)
                    {
                        // The eye is the midpoint of the diagonal jump, e.g. (0,2) to (2,4) puts
                        // it at (1,3); a piece there blocks the move.
                        int eyeRow = row + (toPosition.Row - row) / 2;
                        int eyeColumn = column + (toPosition.Column - column) / 2;
                        if (_chessBoard.GetPieceAt(eyeRow, eyeColumn).IsEmpty)
                        {
                            Push();
                            try
                            {
                                _chessBoard.MovePiece(piece.Position, toPosition);
                                if (AreKingsFacing() || IsInCheck(piece.Color))
                                {
                                    continue;
                                }
                            }
                            finally
                            {
                                Pop();
                            }

                            AddMove(piece, toPosition);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 计算“马”可以走的步子
        /// </summary>
        private void GenChessMovesOfKnight(MPiece piece)
        {
            List<MMoveOffset> offsets = new List<MMoveOffset>();
            // Yields the eight offsets whose two parts are 1 and 2 in either order with any signs,
            // since zero parts and equal magnitudes are skipped: 4 row values × 2 column values.
            for (int moveOffsetRowDiff = -2; moveOffsetRowDiff <= 2; moveOffsetRowDiff++)
            {
                if (moveOffsetRowDiff != 0)
                {
                    for (int moveOffsetColumnDiff = -2; moveOffsetColumnDiff <= 2; moveOffsetColumnDiff++)
                    {
                        if (moveOffsetColumnDiff != 0 && Math.Abs(moveOffsetColumnDiff) != Math.Abs(moveOffsetRowDiff))
                        {
                            offsets.Add(new MMoveOffset(moveOffsetColumnDiff, moveOffsetRowDiff));
                        }
                    }
                }
            }

            int row = piece.Position.Row;
            int column = piece.Position.Column;
            foreach (MChessPosition toPosition in ToValidPositions(piece, offsets))
            {
                // The leg is one step along the axis where the jump covers two squares; e.g. from
                // (0,1) to (2,2) the row difference 2 halves to 1 and the column difference 1
                // becomes 0, so (1,1) must be empty.
                int rowDiff = toPosition.Row - row;
                rowDiff = Math.Abs(rowDiff) == 2 ? rowDiff / 2 : 0;
                int columnDiff = toPosition.Column - column;
                columnDiff = Math.Abs(columnDiff) == 2 ? columnDiff / 2 : 0;
                if (_chessBoard.GetPieceAt(row + rowDiff, column + columnDiff).IsEmpty)
                {
                    Push();
                    try
                    {
                        _chessBoard.MovePiece(piece.Position, toPosition);
                        if (AreKingsFacing() || IsInCheck(piece.Color))
                        {
                            continue;
                        }
                    }
                    finally
                    {
                        Pop();
                    }

                    AddMove(piece, toPosition);
                }
            }
        }

        /// <summary>
        /// 计算“车”可以走的步子
        /// </summary>
        private void GenChessMovesOfRook(MPiece piece)
        {
            int row = piece.Position.Row;
            int column = piece.Position.Column;
            bool shouldTestFacing = false;
            for (int sign = -1; sign < 2; sign += 2)
            {
                int multiplier = 1;
                // Each while loop keeps calling the helper until it reports the ray has ended;
                // multiplier++ passes distances 1, 2, 3 and so on, first toward lower and then
                // toward higher rows.
                while (GenChessMovesOfRook(sign * multiplier++, 0, row, column, shouldTestFacing, piece))
                {
                }
            }

            // Facing is tested only for sideways moves that start in columns 3–5, the columns
            // FindGeneral searches; moves along the column run with the test off.
            shouldTestFacing = column > 2 && column < 6;
            for (int sign = -1; sign < 2; sign += 2)
            {
                int multiplier = 1;
                while (GenChessMovesOfRook(0, sign * multiplier++, row, column, shouldTestFacing, piece))
                {
                }
            }
        }

        /// <summary>
        /// 一个包装方法，包装后，会减少传入的参数
        /// </summary>
        private bool GenChessMovesOfRook(
          int offsetRow,
          int offsetColumn,
          int row,
          int column,
          bool shouldTestFacing,
          MPiece piece)
        {
            MChessPosition toPosition = new MChessPosition(row + offsetRow, column + offsetColumn);
            if (!toPosition.IsOnBoard)
            {
                return false;
            }

            MPiece toPositionPiece = _chessBoard.GetPieceAt(toPosition);
            // Leaving the board or reaching an own piece ends the ray without a move.
            if (toPositionPiece.Color == piece.Color)
            {
                return false;
            }

            // A rejected candidate still reports whether the ray continues: past an empty square
            // it does, past an enemy piece it does not.
            Push();
            try
            {
                _chessBoard.MovePiece(piece.Position, toPosition);
                if (shouldTestFacing && AreKingsFacing())
                {
                    return toPositionPiece.IsEmpty;
                }

                if (IsInCheck(piece.Color))
                {
                    return toPositionPiece.IsEmpty;
                }
            }
            finally
            {
                Pop();
            }

            AddMove(piece, toPosition);
            // True only for an empty target, so the scan stops right after a capture.
            return toPositionPiece.IsEmpty;
        }

        private void GenChessMovesOfCannon(
          MChessPosition toPosition,
          int row,
          int column,
          bool shouldTestFacing,
          MPiece piece)
        {
            // Records the target only if the facing test, when asked for, and the check test both
            // pass; the finally restores the board even on the early returns.
            Push();
            try
            {
                _chessBoard.MovePiece(piece.Position, toPosition);
                if (shouldTestFacing && AreKingsFacing())
                {
                    return;
                }

                if (IsInCheck(piece.Color))
                {
                    return;
                }
            }
            finally
            {
                Pop();
            }

            AddMove(piece, toPosition);
        }

        /// <summary>
        /// 一个包装方法，包装后，会减少传入的参数
        /// </summary>
        private bool GenChessMovesOfCannon(
          int offsetRow,
          int offsetColumn,
          int row,
          int column,
          bool shouldTestFacing,
          MPiece piece)
        {
            MChessPosition toPosition = new MChessPosition(row + offsetRow, column + offsetColumn);
            if (!toPosition.IsOnBoard)
            {
                return false;
            }

            MPiece chess = _chessBoard.GetPieceAt(toPosition);
            // First phase: each empty square becomes a plain move and returns true; the first
            // occupied or off-board square returns false, and an occupied one serves as the
            // screen.
            if (!chess.IsEmpty)
            {
                return false;
            }

            GenChessMovesOfCannon(toPosition, row, column, shouldTestFacing, piece);
            return chess.IsEmpty;
        }

        /// <summary>
        /// 一个包装方法，包装后，会减少传入的参数
        /// </summary>
        private bool GenChessMovesOfCannonPartOfIterator(
          int offsetRow,
          int offsetColumn,
          int row,
          int column,
          bool shouldTestFacing,
          MPiece piece)
        {
            MChessPosition toPosition = new MChessPosition(row + offsetRow, column + offsetColumn);
            if (!toPosition.IsOnBoard)
            {
                return false;
            }

            MPiece mPiece = _chessBoard.GetPieceAt(toPosition);
            // Second phase, beyond the screen: empty squares only continue the scan; the first
            // piece found ends it and, if it is the opponent's, becomes a capture.
            if (mPiece.IsEmpty)
            {
                return true;
            }

            if (mPiece.Color == OpenTools.GetOpponentColor(piece.Color))
            {
                GenChessMovesOfCannon(toPosition, row, column, shouldTestFacing, piece);
            }

            return false;
        }

        /// <summary>
        /// 计算“炮”可以走的步子
        /// </summary>
        private void GenChessMovesOfCannon(MPiece piece)
        {
            int row = piece.Position.Row;
            int column = piece.Position.Column;
            bool shouldTestFacing = false;
            for (int sign = -1; sign < 2; sign += 2)
            {
                int multiplier = 1;
                // multiplier has already moved past the screen when this loop ends, so the next
                // loop starts just beyond it.
                while (GenChessMovesOfCannon(sign * multiplier++, 0, row, column, shouldTestFacing, piece))
                {
                }

                // E.g. moving toward higher rows, a cannon at (2,1) with (3,1) and (4,1) empty and
                // a piece on (5,1) records distances 1 and 2, stops at 3, and begins this scan at
                // (6,1).
                while (GenChessMovesOfCannonPartOfIterator(sign * multiplier++, 0, row, column, shouldTestFacing, piece))
                {
                }
            }

            // Same facing rule as the rook.
            shouldTestFacing = column > 2 && column < 6;
            for (int sign = -1; sign < 2; sign += 2)
            {
                int multiplier = 1;
                while (GenChessMovesOfCannon(0, sign * multiplier++, row, column, shouldTestFacing, piece))
                {
                }

                while (GenChessMovesOfCannonPartOfIterator(0, sign * multiplier++, row, column, shouldTestFacing, piece))
                {
                }
            }
        }

        /// <summary>
        /// 计算“兵/卒”可以走的步子
        /// </summary>
        private void GenChessMovesOfPawn(MPiece piece)
        {
            EChessColor color = piece.Color;
            List<MMoveOffset> offsets = new List<MMoveOffset>();
            bool hasCrossedRiver;
            if (color == EChessColor.Red)
            {
                offsets.Add(new MMoveOffset(0, 1));
                // Red counts as across the river once its row is above 4 and black once its row is
                // below 5; only then are the two sideways offsets added to the single
                // colour-specific one.
                hasCrossedRiver = piece.Position.Row > 4;
            }
            else
            {
                offsets.Add(new MMoveOffset(0, -1));
                hasCrossedRiver = piece.Position.Row < 5;
            }

            if (hasCrossedRiver)
            {
                offsets.Add(new MMoveOffset(-1, 0));
                offsets.Add(new MMoveOffset(1, 0));
            }

            foreach (MChessPosition toPosition in ToValidPositions(piece, offsets))
            {
                // Pawns have no palace, eye or leg test, so every valid target goes straight to
                // the trial move.
                Push();
                try
                {
                    _chessBoard.MovePiece(piece.Position, toPosition);
                    if (AreKingsFacing() || IsInCheck(piece.Color))
                    {
                        continue;
                    }
                }
                finally
                {
                    Pop();
                }

                AddMove(piece, toPosition);
            }
        }

        /// <summary>
        /// 某一色的全部有效着法的列表
        /// </summary>
        public List<MMoveChess> GenerateMoves(EChessColor color)
        {
            // Turns check testing on so candidates leaving the mover's king attacked are dropped;
            // the returned list is the shared field, which later calls may clear or replace, so a
            // caller that keeps it should copy it.
            _shouldCheckChecking = true;
            return CalcMoveChessListByColorImpl(color);
        }

        /// <summary>
        /// 不判断老王当前是否被将军了
        ///
        /// 这个是一个完整的基本原子操作
        ///
        /// </summary>
        private List<MMoveChess> CalcMoveChessListByColorImpl(
          EChessColor color)
        {
            // Clearing first means the result holds only this colour's moves; pieces come from
            // GetPiecesOfColor, which skips empty squares.
            _chessMoveList.Clear();
            foreach (MPiece piece in _chessBoard.GetPiecesOfColor(color))
            {
                EPieceType pieceType = piece.PieceType;
                if (OpenTools.IsKing(pieceType))
                {
                    GenChessMovesOfKing(piece);
                }
                else if (OpenTools.IsAdvisor(pieceType))
                {
                    GenChessMovesOfAdvisors(piece);
                }
                else if (OpenTools.IsBishop(pieceType))
                {
                    GenChessMovesOfBishop(piece);
                }
                else if (OpenTools.IsKnight(pieceType))
                {
                    GenChessMovesOfKnight(piece);
                }
                else if (OpenTools.IsRook(pieceType))
                {
                    GenChessMovesOfRook(piece);
                }
                else if (OpenTools.IsCannon(pieceType))
                {
                    GenChessMovesOfCannon(piece);
                }
                else if (OpenTools.IsPawn(pieceType))
                {
                    GenChessMovesOfPawn(piece);
                }
            }

            return _chessMoveList;
        }

        /// <summary>
        /// 判断一步棋着法是否正确
        /// </summary>
        public bool HasMove(MMoveChess moveChess)
        {
            _chessMoveList.Clear();
            // Only the piece on the move's From square is expanded; a type that none of the
            // OpenTools tests accepts generates nothing, so the answer is false.
            MPiece fromPiece = _chessBoard.GetPieceAt(moveChess.From);
            _shouldCheckChecking = true;
            EPieceType pieceType = fromPiece.PieceType;
            if (OpenTools.IsKing(pieceType))
            {
                GenChessMovesOfKing(fromPiece);
            }
            else if (OpenTools.IsAdvisor(pieceType))
            {
                GenChessMovesOfAdvisors(fromPiece);
            }
            else if (OpenTools.IsBishop(pieceType))
            {
                GenChessMovesOfBishop(fromPiece);
            }
            else if (OpenTools.IsKnight(pieceType))
            {
                GenChessMovesOfKnight(fromPiece);
            }
            else if (OpenTools.IsRook(pieceType))
            {
                GenChessMovesOfRook(fromPiece);
            }
            else if (OpenTools.IsCannon(pieceType))
            {
                GenChessMovesOfCannon(fromPiece);
            }
            else if (OpenTools.IsPawn(pieceType))
            {
                GenChessMovesOfPawn(fromPiece);
            }

            // The result is whether any generated move compares equal to the requested one.
            return _chessMoveList.Any<MMoveChess>(
                move => move == moveChess);
        }

        /// <summary>
        /// 判断某一色的老将是否被将军
        /// </summary>
        public bool IsInCheck(EChessColor color)
        {
            if (!_shouldCheckChecking)
            {
                return false;
            }

            // Generators called below append to _chessMoveList, and IsInCheck is itself reached
            // from inside generators, so the caller's list is copied here and put back in finally.
            List<MMoveChess> savedMoves = _chessMoveList.ToList<MMoveChess>();
            try
            {
                // Without a king, (-1,-1) is compared, which no generated target can equal because
                // every target is on the board, so the answer is false.
                MChessPosition position = _chessBoard.FindGeneral(color)?.Position ?? new MChessPosition(-1, -1);
                // Off while the opponent's moves are generated so those generations do not call
                // back into a full check test; the finally turns it back on.
                _shouldCheckChecking = false;
                EChessColor opponentColor = OpenTools.GetOpponentColor(color);
                foreach (MPiece piece in _chessBoard.GetPiecesOfColor(opponentColor))
                {
                    EPieceType pieceType = piece.PieceType;
                    // Kings, advisors and bishops cannot reach the other palace, so they are
                    // skipped; facing kings are covered by AreKingsFacing.
                    if (!OpenTools.IsKing(pieceType) && !OpenTools.IsAdvisor(pieceType) &&
                        !OpenTools.IsBishop(pieceType))
                    {
                        // Cleared for each opponent piece so only that piece's targets are
                        // compared with the king's square.
                        _chessMoveList.Clear();
                        if (OpenTools.IsKnight(pieceType))
                        {
                            GenChessMovesOfKnight(piece);
                        }
                        else if (OpenTools.IsRook(pieceType))
                        {
                            GenChessMovesOfRook(piece);
                        }
                        else if (OpenTools.IsCannon(pieceType))
                        {
                            GenChessMovesOfCannon(piece);
                        }
                        else if (OpenTools.IsPawn(pieceType))
                        {
                            GenChessMovesOfPawn(piece);
                        }

                        foreach (MMoveChess moveChess in _chessMoveList)
                        {
                            // Any opponent move landing on the king's square means check; the
                            // first match ends the search.
                            if (moveChess.To.Row == position.Row && moveChess.To.Column == position.Column)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            finally
            {
                _chessMoveList = savedMoves;
                _shouldCheckChecking = true;
            }

            return false;
        }

        /// <summary>
        /// 判断某一方是否已经输了：要么走棋后被将军，要么没棋可走
        /// </summary>
        public bool IsGameOver(EChessColor color, out bool isALoser)
        {
            _shouldCheckChecking = true;
            // When in check the result is true in every case; isALoser ends false only if some
            // generated move, replayed on the board, leaves the king out of check.
            if (IsInCheck(color))
            {
                isALoser = true;
                // ToList copies the shared list, because IsInCheck inside the loop replaces
                // _chessMoveList.
                List<MMoveChess> moveChessList = GenerateMoves(color).ToList();
                foreach (MMoveChess moveChess in moveChessList)
                {
                    Push();
                    try
                    {
                        _chessBoard.MovePiece(moveChess.From, moveChess.To);
                        if (!IsInCheck(color))
                        {
                            isALoser = false;
                            return true;
                        }
                    }
                    finally
                    {
                        Pop();
                    }
                }

                return true;
            }

            // Not in check: the side has lost only when it has no move at all.
            if (GenerateMoves(color).Count == 0)
            {
                isALoser = true;
                return true;
            }

            isALoser = false;
            return false;
        }
    }
}
