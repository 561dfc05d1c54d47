/*
 * Represents one history entry. It copies the move's color, squares, round and flags, and keeps
 * the board after that move along with any captured piece. The second constructor makes a starting
 * entry with unknown color and type at round 0.
 */
using CChessOpen;
using CChessOpen.Models;

namespace CChessShared.ClientCore;

/// <summary>
/// 历史记录节点。
/// </summary>
internal class PlayHistoryNode : MMoveChess
{
    /// <summary>
    /// 移动后的棋盘状态。
    /// </summary>
    public BoardState BoardState { get; }

    /// <summary>
    /// 被吃掉的棋子。
    /// </summary>
    public MPiece RemovedPiece { get; } = MPiece.InvalidPiece;

    /// <summary>
    /// 是否有棋子被吃掉。
    /// </summary>
    public bool IsTargetPieceRemoved => !RemovedPiece.IsInvalid && !RemovedPiece.IsEmpty;

    /// <summary>
    /// removedPiece may be empty or invalid when nothing was captured; IsTargetPieceRemoved reports
    /// false in both cases.
    /// </summary>
    public PlayHistoryNode(BoardState boardStateAfterMove, MMoveChess move, MPiece removedPiece)
        : base(move.PlayerColor, move.From, move.To)
    {
        BoardState = boardStateAfterMove;
        Round = move.Round;
        IsAttacking = move.IsAttacking;
        IsGameOver = move.IsGameOver;
        RemovedPiece = removedPiece;
    }

    public PlayHistoryNode(BoardState boardState)
        : base(EChessColor.Unknown, EMoveChessType.Unknown)
    {
        BoardState = boardState;
        Round = 0;
    }
}
