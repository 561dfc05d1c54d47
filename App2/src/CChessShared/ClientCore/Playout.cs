/*
 * Holds one game: the board, the history of move records, whose turn it is, the round counter and
 * the outcome. TryMakeMove is the method here that moves pieces. It validates the move, applies
 * it, stores a board snapshot and then tells PlayoutHub, which relays the move to observers.
 * Players are attached after construction with SetPlayers.
 */
using App2;
using AiPlayers;
using CChessOpen;
using CChessOpen.Models;

namespace CChessShared.ClientCore
{
	// ----------------------------
	// 游局
	// ----------------------------
	public class Playout
    {
        // 内核: 走子
        private readonly System.Collections.Generic.List<MoveRecord> moveRecords = new();
        /// <summary>
        /// A placeholder move with no side until the first successful move replaces it.
        /// </summary>
        private MMoveChess lastMove = new(EChessColor.Invalid, EMoveChessType.Other);
        private MPiece ptRemPiece = MPiece.InvalidPiece;
        private Board board;
        private EBoardOrientation orientation;
        private readonly EUndoMode undoMode;
        private Player? redPlayer;
        private Player? blackPlayer;
        private EPlayoutStatus status;

        internal Playout(EHandicapType aHandicapType, EUndoMode aUndoMode)
        {
            SetBoard(new Board(aHandicapType));
            // Red moves first.
            WaitMoveColor = EChessColor.Red;
            undoMode = aUndoMode;
            // The history starts with a record of the initial board, so it holds one entry more
            // than the number of moves made.
            GetMoveRecords().Add(new MoveRecord(GetBoard().Clone()));
            Round = 1;
        }

        internal void SetPlayers(Player aRedPlayer, Player aBlackPlayer)
        {
            SetRedPlayer(aRedPlayer);
            SetBlackPlayer(aBlackPlayer);
        }

        // 走子
        internal bool TryMakeMove(MMoveChess aMove)
        {
            // A move the generator does not list for the current position is rejected without
            // touching the board.
            MoveGenerator generator = new MoveGenerator(GetBoard());
            if (!generator.HasMove(aMove))
            {
                return false;
            }
            // Read before moving, since MovePiece overwrites the target square; this is whatever
            // stood on the destination.
            MPiece remPiece = GetBoard().GetPieceAt(aMove.To);
            bool moved = GetBoard().MovePiece(aMove.From, aMove.To);
            if (moved)
            {
                aMove.Round = Round;
                generator = new MoveGenerator(GetBoard());
                // The check is made from the opponent's side after the move. IsAttacking is the
                // returned value and gameOver the out flag; both true means the mover won.
                aMove.IsAttacking = generator.IsGameOver(OpenTools.GetOpponentColor(aMove.PlayerColor), out bool gameOver);
                aMove.IsGameOver = gameOver;
                if (aMove.IsAttacking && gameOver)
                {
                    SetStatus(aMove.PlayerColor == EChessColor.Red ? EPlayoutStatus.RedWin : EPlayoutStatus.BlackWin);
                }
                GetMoveRecords().Add(new MoveRecord(GetBoard().Clone(), aMove, remPiece));
                // Runs after the win check, so a winning status is kept, and only a game still at
                // None moves to PlayIng.
                if (GetStatus() == EPlayoutStatus.None)
                {
                    SetStatus(EPlayoutStatus.PlayIng);
                }
                SetLastMove(aMove);
                SetCapturedPiece(remPiece);
                // Once gameOver is set, WaitMoveColor becomes Invalid and no side is awaited. This
                // also happens when gameOver is set without IsAttacking, which leaves the status
                // unchanged.
                if (gameOver)
                {
                    WaitMoveColor = EChessColor.Invalid;
                }
                else
                {
                    WaitMoveColor = OpenTools.GetOpponentColor(aMove.PlayerColor);
                }
                // A round ends after black's move. Red and black both record round 1, then Round
                // becomes 2.
                if (aMove.PlayerColor == EChessColor.Black)
                {
                    Round++;
                }
                // GetInstance is dereferenced without a check, so a PlayoutHub must exist before
                // any move succeeds.
                PlayoutHub.GetInstance()!.OnPutPiece(this, aMove);
            }
            return moved;
        }

        internal System.Collections.Generic.List<MoveRecord> GetMoveRecords()
        {
            return moveRecords;
        }

        internal MMoveChess GetLastMove()
        {
            return lastMove;
        }
        private void SetLastMove(MMoveChess aMove)
        {
            lastMove = aMove;
        }

        internal MPiece GetCapturedPiece()
        {
            return ptRemPiece;
        }
        private void SetCapturedPiece(MPiece aRemPiece)
        {
            ptRemPiece = aRemPiece;
        }

        internal Board GetBoard()
        {
            return board;
        }

        private void SetBoard(Board aBoard)
        {
            board = aBoard;
        }

        internal EBoardOrientation GetBoardOrientation()
        {
            return orientation;
        }

        private void SetBoardOrientation(EBoardOrientation aOrientation)
        {
            orientation = aOrientation;
        }

        //
        public EChessColor WaitMoveColor 
        { 
            get;
            private set;
        }

        //
        public int Round
        {
            get;
            private set;
        }

        //
        public EUndoMode UndoMode
        {
            get
            {
                return undoMode;
            }
        }

        //
        internal Player? GetRedPlayer()
        {
            return redPlayer;
        }

        private void SetRedPlayer(Player aPlayer)
        {
            redPlayer = aPlayer;
        }

        //
        internal Player? GetBlackPlayer()
        {
            return blackPlayer;
        }

        private void SetBlackPlayer(Player aPlayer)
        {
            blackPlayer = aPlayer;
        }

        //
        internal EPlayoutStatus GetStatus()
        {
            return status;
        }

        private void SetStatus(EPlayoutStatus aStatus)
        {
            status = aStatus;
        }

        //
        internal bool IsFinished()
        {
            // Any status other than None or PlayIng, such as RedWin or BlackWin, counts as
            // finished.
            return GetStatus() != EPlayoutStatus.None && GetStatus() != EPlayoutStatus.PlayIng;
        }
    }
}
