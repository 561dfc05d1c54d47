/*
 * Base class for one side in a game. It fixes the player to red or black at construction, sends
 * its moves to the shared Playout, and leaves the title to subclasses.
 */
using CChessOpen;
using CChessOpen.Exceptions;
using CChessOpen.Models;

namespace CChessShared.ClientCore;

/// <summary>
/// 象棋玩家基类。
/// </summary>
internal abstract class CChessPlayer
{
    protected Playout playout;

    /// <summary>
    /// 玩家类型。
    /// </summary>
    public EPlayerType PlayerType { get; }

    /// <summary>
    /// 玩家执黑棋，还是红棋。
    /// </summary>
    public EChessColor Color { get; }

    /// <summary>
    /// 标题
    /// </summary>
    public string Title => GetTitle();

    protected abstract string GetTitle();

    /// <summary>
    /// 构造对弈玩家。
    /// </summary>
    public CChessPlayer(EPlayerType playerType, Playout playout, EChessColor playerColor)
    {
        // Any other color, such as Unknown, throws InvalidPieceColorException.
        if (playerColor != EChessColor.Red && playerColor != EChessColor.Black)
            throw new InvalidPieceColorException();

        this.PlayerType = playerType;
        this.playout = playout;
        this.Color = playerColor;
    }

    /// <summary>
    /// The result is whatever Playout.TryMove reports; the move is not checked here.
    /// </summary>
    protected bool Move(MMoveChess move) => playout.TryMove(move);
}
