/*
 * Pairs a move with a board snapshot and the piece it captured. The first constructor copies the
 * move's side, ends, round and attack and game-over flags. The second describes the starting
 * position, with an invalid colour and round 0.
 */
using CChessOpen;
using CChessOpen.Models;

namespace App2
{
	// ----------------------------
	// 着法纪录
	// ----------------------------
	internal class MoveRecord : MMoveChess
	{
		private readonly Board board;

		private readonly MPiece capturedPiece = MPiece.InvalidPiece;

		public MoveRecord(Board aPlayoutBoard, MMoveChess aChess, MPiece aRemPiece) : base(aChess.PlayerColor, aChess.From, aChess.To)
		{
			board = aPlayoutBoard;
			base.Round = aChess.Round;
			base.IsAttacking = aChess.IsAttacking;
			base.IsGameOver = aChess.IsGameOver;
			capturedPiece = aRemPiece;
		}

		public MoveRecord(Board aPlayoutBoard) : base(EChessColor.Invalid, EMoveChessType.Other)
		{
			board = aPlayoutBoard;
			base.Round = 0;
		}

		public Board GetBoard()
		{
			return board;
		}

		public MPiece GetCapturedPiece()
		{
			return capturedPiece;
		}

		public bool HasCapturedPiece()
		{
			// Both checks are needed: the default InvalidPiece and an empty piece each mean
			// nothing was taken.
			return !GetCapturedPiece().IsInvalid && !GetCapturedPiece().IsEmpty;
		}
	}
}
