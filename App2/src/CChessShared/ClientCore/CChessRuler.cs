/*
 * Generates legal moves for one side on a private copy of a board. Each generator proposes target
 * squares for a piece, then tests every candidate in the same way: push a clone of currentState,
 * play the move on currentState, reject it if the kings face each other or the mover's king is
 * attacked, then pop the clone back. The board is therefore unchanged after every test. Results
 * collect in the shared possibleMoves list. IsKingBeenAttacked reuses the same generators for the
 * opponent with needCheckKingAttacking turned off, so those nested calls skip the attack test and
 * do not recurse.
 */
using CChessOpen;
using CChessOpen.Models;

namespace CChessShared.ClientCore;

internal class CChessRuler
{
    /// <summary>
    /// A clone of the board passed in, so trials never touch the caller's board. After each trial
    /// move it is replaced by the popped clone.
    /// </summary>
    private BoardState currentState;
    /// <summary>
    /// Filled by the Get...Moves generators through AddMove, and cleared at the start of each
    /// top-level query.
    /// </summary>
    private List<MMoveChess> possibleMoves = [];

    // 暂时用于缓存
    private Stack<BoardState> boardStateStack = new();

    // 无需计算是否被对方“将军”
    private bool needCheckKingAttacking = false;

    /// <summary>
    /// The clone pushed here sits at the bottom of the stack. Each trial pairs one push with one
    /// pop, so this clone stays in place.
    /// </summary>
    public CChessRuler(BoardState boardState)
    {
        currentState = boardState.Clone();
        PushBoardState();
    }

    // 暂存当前结构
    private void PushBoardState() => boardStateStack.Push(currentState.Clone());

    // 弹出缓存结构
    private void PopBoardState() => currentState = boardStateStack.Pop();

    /// <summary>
    /// Returns false off the board or on a square holding a piece of myColor. Any other square,
    /// empty or enemy, is allowed.
    /// </summary>
    private bool CanMoveToPosition(MChessPosition targetPos, EChessColor myColor) =>
        targetPos.IsOnBoard && currentState.GetPiece(targetPos).Color != myColor;

    /// <summary>
    /// Relies on FindKing placing red in rows 0–2 and black in rows 7–9, so the loop walks upward
    /// from the red king. Any red or black piece in between breaks the face-off, and a missing king
    /// counts as no face-off.
    /// </summary>
    private bool IsKingFaceToFace()
    {
        MPiece? redKing = currentState.FindKing(EChessColor.Red);
        MPiece? blackKing = currentState.FindKing(EChessColor.Black);

        if (redKing == null || blackKing == null) return false;

        int column = redKing.Position.Column;
        if (column != blackKing.Position.Column) return false;

        for (int r = redKing.Row + 1; r < blackKing.Row; r++)
        {
            EChessColor c = currentState.GetPiece(r, column).Color;
            if (c == EChessColor.Red || c == EChessColor.Black) return false;
        }

        return true;
    }

    /// <summary>
    /// Accepts both palaces, rows 0–2 and 7–9 in columns 3–5. One-step king and advisor moves
    /// cannot reach the other side's palace anyway.
    /// </summary>
    private bool IsInFort(MChessPosition pos) =>
        pos.Column >= 3 && pos.Column <= 5 && (pos.Row < 3 || pos.Row > 6);

    private void AddMove(MPiece piece, MChessPosition targetPosition) =>
        possibleMoves.Add(new MMoveChess(piece.Color, piece.Position, targetPosition));

    /// <summary>
    /// The trial pattern below repeats in each generator. A continue inside try still runs finally,
    /// so the board is restored before a candidate is skipped. AddMove only runs for moves that
    /// pass both tests.
    /// </summary>
    private void GetKingMoves(MPiece piece)
    {
        List<MMoveOffset> offsets = [new(0, 1), new(1, 0), new(0, -1), new(-1, 0)];
        foreach (var pos in GetOffsetPositions(piece, offsets))
        {
            if (!IsInFort(pos)) continue;

            PushBoardState();
            try
            {
                // Move runs on the current board while piece belongs to an earlier board object.
                // Only its Position and Color are read, so this stays correct after PopBoardState
                // replaces currentState.
                currentState.Move(piece.Position, pos);
                if (IsKingFaceToFace()) continue;
                if (IsKingBeenAttacked(piece.Color)) continue;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, pos);
        }
    }

    private void GetAdvisorMoves(MPiece piece)
    {
        List<MMoveOffset> offsets = [new(1, 1), new(1, -1), new(-1, 1), new(-1, -1)];
        foreach (var pos in GetOffsetPositions(piece, offsets))
        {
            if (!IsInFort(pos)) continue;

            PushBoardState();
            try
            {
                currentState.Move(piece.Position, pos);
                if (IsKingFaceToFace()) continue;
                if (IsKingBeenAttacked(piece.Color)) continue;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, pos);
        }
    }

    private void GetBishopMoves(MPiece piece)
    {
        List<MMoveOffset> offsets = [new(2, 2), new(2, -2), new(-2, 2), new(-2, -2)];

        int pieceRow = piece.Position.Row, pieceCol = piece.Position.Column;
        foreach (var pos in GetOffsetPositions(piece, offsets))
        {
            // 先判断象是否过河 （象不能过河）
            if (piece.Color == EChessColor.Red && pos.Row > 5) continue;
            if (piece.Color == EChessColor.Black && pos.Row < 5) continue;

            // The eye is the midpoint of the diagonal. For example, from (0,2) to (2,4) it is
            // (0+1, 2+1) = (1,3), and any piece there blocks the move.
            int r = pieceRow + (pos.Row - pieceRow) / 2;
            int c = pieceCol + (pos.Column - pieceCol) / 2;
            MPiece chessInMiddle = currentState.GetPiece(r, c);
            if (!chessInMiddle.IsEmpty) continue; // 被堵塞

            PushBoardState();
            try
            {
                currentState.Move(piece.Position, pos);
                if (IsKingFaceToFace()) continue;
                if (IsKingBeenAttacked(piece.Color)) continue;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, pos);
        }
    }

    private void GetKnightMoves(MPiece piece)
    {
        // Keeps the pairs where neither offset is 0 and their sizes differ. This gives the eight
        // L-shaped jumps, such as (1,2) and (2,1), with all signs.
        List<MMoveOffset> offsets = [];
        for (int row = -2; row <= 2; row++)
        {
            if (row == 0) continue;
            for (int col = -2; col <= 2; col++)
            {
                if (col == 0 || Math.Abs(col) == Math.Abs(row)) continue;
                offsets.Add(new(col, row));
            }
        }

        int pieceRow = piece.Position.Row, pieceCol = piece.Position.Column;
        foreach (MChessPosition targetPos in GetOffsetPositions(piece, offsets))
        {
            // The leg square is one step along the long side of the L. For a target two rows up
            // and one column right, r = 2/2 = 1 and c = 0, so the square directly above the knight
            // must be empty.
            int r = targetPos.Row - pieceRow;
            r = Math.Abs(r) == 2 ? r / 2 : 0;
            int c = targetPos.Column - pieceCol;
            c = Math.Abs(c) == 2 ? c / 2 : 0;

            MPiece chessInMoveDirection = currentState.GetPiece(pieceRow + r, pieceCol + c);
            if (!chessInMoveDirection.IsEmpty) continue; // 被堵塞（马脚被踩）

            PushBoardState();
            try
            {
                currentState.Move(piece.Position, targetPos);
                if (IsKingFaceToFace()) continue;
                if (IsKingBeenAttacked(piece.Color)) continue;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, targetPos);
        }
    }

    /// <summary>
    /// Both loops walk a ray one square at a time, with times counting 1, 2, 3 and so on.
    /// addFourMove returns false to stop the ray at the board edge, at an own piece, or right after
    /// an occupied enemy square.
    /// </summary>
    private void GetRookMovies(MPiece piece)
    {
        var srcRow = piece.Position.Row;
        var srcCol = piece.Position.Column;

        var checkKingFaceToFace_ = false;

        // A candidate rejected because it leaves the king attacked still returns p.IsEmpty, so the
        // ray keeps going; a farther square may block the check.
        bool addFourMove(int rowOffset, int colOffset)
        {
            MChessPosition targetPos = new(srcRow + rowOffset, srcCol + colOffset);
            if (!targetPos.IsOnBoard) return false;

            MPiece p = currentState.GetPiece(targetPos);
            if (p.Color == piece.Color) return false;

            PushBoardState();

            try
            {
                currentState.Move(piece.Position, targetPos);
                if (checkKingFaceToFace_ && IsKingFaceToFace())
                    return p.IsEmpty;

                if (IsKingBeenAttacked(piece.Color)) return p.IsEmpty;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, targetPos);

            return p.IsEmpty;
        }

        // This pair passes the step as the row offset, so it walks along the rook's column.
        // Staying in one column cannot open a line between the kings, so the face-off test is off.
        for (int deltaCol = -1; deltaCol < 2; deltaCol += 2)
        {
            int times = 1;
            while (addFourMove(deltaCol * times++, 0)) ;
        }

        // Moving along a row can open a king line only when the rook leaves column 3, 4 or 5, the
        // only columns a king can stand in.
        checkKingFaceToFace_ = srcCol > 2 && srcCol < 6;
        for (int deltaRow = -1; deltaRow < 2; deltaRow += 2)
        {
            int times = 1;
            while (addFourMove(0, deltaRow * times++)) ;
        }
    }

    /// <summary>
    /// Each ray has two phases that share times. addGoToMove adds quiet moves over empty squares
    /// and stops at the first piece, the screen. addKillingMove then skips empty squares beyond it
    /// and may capture the first piece it meets. Example: with an empty square at step 1 and the
    /// screen at step 2, times is 3 when the capture phase starts, just past the screen.
    /// </summary>
    private void GetCannonMovies(MPiece piece)
    {
        var srcRow = piece.Position.Row;
        var srcCol = piece.Position.Column;
        var checkKingFaceToFace_ = false;
        var opponentColor = OpenTools.GetOpponentColor(piece.Color);

        void addMove(MChessPosition targetPos)
        {
            PushBoardState();
            try
            {
                currentState.Move(piece.Position, targetPos);
                if (checkKingFaceToFace_ && IsKingFaceToFace()) return;
                if (IsKingBeenAttacked(piece.Color)) return;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, targetPos);
        }

        // Returns false on the screen without adding it. The final return is always true, because
        // p was already checked to be empty.
        bool addGoToMove(int rowOffset, int colOffset)
        {
            MChessPosition targetPos = new(srcRow + rowOffset, srcCol + colOffset);
            if (!targetPos.IsOnBoard) return false;

            MPiece p = currentState.GetPiece(targetPos);
            if (!p.IsEmpty) return false;

            addMove(targetPos);

            return p.IsEmpty;
        }

        // Returns true to keep skipping empty squares. At the first piece it stops, adding a
        // capture only if that piece belongs to the opponent.
        bool addKillingMove(int rowOffset, int colOffset)
        {
            MChessPosition targetPos = new(srcRow + rowOffset, srcCol + colOffset);
            if (!targetPos.IsOnBoard) return false;

            MPiece p = currentState.GetPiece(targetPos);
            if (p.IsEmpty) return true;

            if (p.Color == opponentColor) addMove(targetPos);

            return false;
        }

        // As with the rook, this pair walks the column. The second pair walks the row, with the
        // face-off test on only from columns 3–5.
        for (int deltaCol = -1; deltaCol < 2; deltaCol += 2)
        {
            int times = 1;
            while (addGoToMove(deltaCol * times++, 0)) ;
            while (addKillingMove(deltaCol * times++, 0)) ;
        }

        checkKingFaceToFace_ = srcCol > 2 && srcCol < 6;
        for (int deltaRow = -1; deltaRow < 2; deltaRow += 2)
        {
            int times = 1;
            while (addGoToMove(0, deltaRow * times++)) ;
            while (addKillingMove(0, deltaRow * times++)) ;
        }
    }

    private void GetPawnMovies(MPiece piece)
    {
        EChessColor c = piece.Color;
        List<MMoveOffset> offsets;

        // Red advances toward higher rows and may also step sideways once past row 4. Black
        // advances toward lower rows and may step sideways below row 5.
        if (c == EChessColor.Red)
        {
            offsets = [new(0, 1)];
            if (piece.Position.Row > 4) // 过河，右左移动
            {
                offsets.Add(new(-1, 0));
                offsets.Add(new(1, 0));
            }
        }
        else
        {
            offsets = [new(0, -1)];
            if (piece.Position.Row < 5) // 过河，右左移动
            {
                offsets.Add(new(-1, 0));
                offsets.Add(new(1, 0));
            }
        }

        foreach (var pos in GetOffsetPositions(piece, offsets))
        {
            PushBoardState();

            try
            {
                currentState.Move(piece.Position, pos);
                if (IsKingFaceToFace()) continue;
                if (IsKingBeenAttacked(piece.Color)) continue;
            }
            finally
            {
                PopBoardState();
            }

            AddMove(piece, pos);
        }
    }

    /// <summary>
    /// Sets needCheckKingAttacking so each candidate is tested for leaving the king attacked. The
    /// result is the possibleMoves field itself, not a copy.
    /// </summary>
    public List<MMoveChess> GetAllMoves(EChessColor color)
    {
        needCheckKingAttacking = true;

        return InternalGetAllMoves(color);
    }

    private List<MMoveChess> InternalGetAllMoves(EChessColor color)
    {
        // Pieces come from GetAllPieces, so moves are listed in row-by-row board order.
        possibleMoves.Clear();
        foreach (var p in currentState.GetAllPieces(color))
        {
            EPieceType pieceType = p.PieceType;
            if (OpenTools.IsKing(pieceType)) GetKingMoves(p);
            else if (OpenTools.IsAdvisor(pieceType)) GetAdvisorMoves(p);
            else if (OpenTools.IsBishop(pieceType)) GetBishopMoves(p);
            else if (OpenTools.IsKnight(pieceType)) GetKnightMoves(p);
            else if (OpenTools.IsRook(pieceType)) GetRookMovies(p);
            else if (OpenTools.IsCannon(pieceType)) GetCannonMovies(p);
            else if (OpenTools.IsPawn(pieceType)) GetPawnMovies(p);
        }
        return possibleMoves;
    }

    /// <summary>
    /// Only moves for the piece on move.From are generated. An empty or invalid square matches no
    /// branch, which leaves the list empty and the result false. The match uses the == operator of
    /// MMoveChess.
    /// </summary>
    public bool IsValidMove(MMoveChess move)
    {
        possibleMoves.Clear();

        var piece = currentState.GetPiece(move.From);
        needCheckKingAttacking = true;

        EPieceType pieceType = piece.PieceType;
        if (OpenTools.IsKing(pieceType)) GetKingMoves(piece);
        else if (OpenTools.IsAdvisor(pieceType)) GetAdvisorMoves(piece);
        else if (OpenTools.IsBishop(pieceType)) GetBishopMoves(piece);
        else if (OpenTools.IsKnight(pieceType)) GetKnightMoves(piece);
        else if (OpenTools.IsRook(pieceType)) GetRookMovies(piece);
        else if (OpenTools.IsCannon(pieceType)) GetCannonMovies(piece);
        else if (OpenTools.IsPawn(pieceType)) GetPawnMovies(piece);

        return possibleMoves.Any(pm => pm == move);
    }

    // 该方法会改变 possibleMoves 内容
    public bool IsKingBeenAttacked(EChessColor pieceColor)
    {
        // 加速 此处只需计算对方所有可能落点是否有击中将帥即可（不需考虑对方移动后自己是否会受到威胁）

        if (!needCheckKingAttacking) return false;

        // The caller's candidate list is copied here and put back in finally, because generating
        // opponent moves below clears and refills possibleMoves.
        List<MMoveChess> possibleMovesBackUp = possibleMoves.ToList();

        try
        {
            // When no king is found, (-1,-1) matches no target, so the result is false.
            MChessPosition kingPosition = currentState.FindKing(pieceColor)?.Position ??
                                          new MChessPosition(-1, -1);

            // Turning the flag off makes the nested generators skip their own attack test, so they
            // return opponent moves without recursing. The finally block turns the flag back on.
            needCheckKingAttacking = false;
            EChessColor opponentColor = OpenTools.GetOpponentColor(pieceColor);

            foreach (var p in currentState.GetAllPieces(opponentColor))
            {
                EPieceType pieceType = p.PieceType;
                // Opponent kings, advisors and bishops are skipped because none of them can reach
                // the other king's palace. The kings facing each other is handled by
                // IsKingFaceToFace.
                if (OpenTools.IsKing(pieceType) || OpenTools.IsAdvisor(pieceType) ||
                    OpenTools.IsBishop(pieceType)) continue;

                possibleMoves.Clear();

                if (OpenTools.IsKnight(pieceType)) GetKnightMoves(p);
                else if (OpenTools.IsRook(pieceType)) GetRookMovies(p);
                else if (OpenTools.IsCannon(pieceType)) GetCannonMovies(p);
                else if (OpenTools.IsPawn(pieceType)) GetPawnMovies(p);

                // Returns on the first opponent move that lands on the king square; finally still
                // restores possibleMoves and the flag.
                foreach (var test in possibleMoves)
                    if (test.To.Row == kingPosition.Row && test.To.Column == kingPosition.Column)
                        return true;
            }
        }
        finally
        {
            possibleMoves = possibleMovesBackUp;
            needCheckKingAttacking = true;
        }

        return false;
    }

    // 判断“对方”是否有走动的可能
    public bool IsKingBeenAttacked(EChessColor pieceColor, out bool gameOver)
    {
        // The flag starts false, and the one-argument overload returns false at once while it is
        // off, so it is set here first.
        needCheckKingAttacking = true;

        bool isKingAttacked = IsKingBeenAttacked(pieceColor);
        // When the king is attacked, the result is true whether or not an escape exists. gameOver
        // stays true only if no generated move leaves the king safe.
        if (isKingAttacked)
        {
            gameOver = true;
            foreach (var move in GetAllMoves(pieceColor))
            {
                MPiece current = currentState.GetPiece(move.From);
                // Each candidate is played between a push and a pop, so the board is unchanged
                // whether or not an escape is found.
                PushBoardState();

                try
                {
                    currentState.Move(move.From, move.To);
                    if (!IsKingBeenAttacked(pieceColor))
                    {
                        gameOver = false;
                        return true;
                    }
                }
                finally
                {
                    PopBoardState();
                }
            }

            return true;
        }

        // When the king is not attacked, the result is true with gameOver true only if the side
        // has no moves at all; otherwise both are false.
        List<MMoveChess> all = GetAllMoves(pieceColor);

        // 对方已不可能再移子了，GameOver。
        if (all.Count == 0)
        {
            gameOver = true;
            return true;
        }

        gameOver = false;
        return false;
    }

    /// <summary>
    /// Maps each offset from the piece's position, keeping only squares that are on the board and
    /// do not hold a piece of the mover's color.
    /// </summary>
    private List<MChessPosition> GetOffsetPositions(MPiece piece,
                                                    IEnumerable<MMoveOffset> offsets) =>
        offsets.Select(offset => piece.Position.OffsetPosition(offset))
               .Where(pos => CanMoveToPosition(pos, piece.Color))
               .ToList();
}
