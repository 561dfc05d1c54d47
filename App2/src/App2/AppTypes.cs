/*
 * Declares the app's small enums and three callback/handler interfaces; nothing here holds logic,
 * so all behavior lives in the types that implement these interfaces or switch on these values.
 */
using System;

using CChessOpen;
using CChessOpen.Models;

using CChessShared.ClientCore;

namespace App2;

/// <summary>
/// Byte-backed, so each slot fits in one byte; the members run 0 through 17 and each is named for
/// its own value.
/// </summary>
internal enum ByteSlot : byte
{
	Zero = 0,
	One = 1,
	Two = 2,
	Three = 3,
	Four = 4,
	Five = 5,
	Six = 6,
	Seven = 7,
	Eight = 8,
	Nine = 9,
	Ten = 10,
	Eleven = 11,
	Twelve = 12,
	Thirteen = 13,
	Fourteen = 14,
	Fifteen = 15,
	Sixteen = 16,
	Seventeen = 17,
}

internal enum LoadState
{
	Unset = 0,
	Active = 1,
	Done = 2,
}

internal enum DownloadCommand
{
	Unset = 0,
	Active = 1,
	Done = 2,
	Paused = 3,
	Closed = 4,
}

internal enum MatchStatus
{
	Unset = 0,
	Active = 1,
	Done = 2,
	Failed = 3,
}

internal enum SyncStatus
{
	Unset = 0,
	Active = 1,
	Done = 2,
	Failed = 3,
}

internal enum ReadState
{
	Unset = 0,
	Active = 1,
	Done = 2,
}

/// <summary>
/// Short-backed with gaps between values, so casting any other number gives an unnamed value rather
/// than an error.
/// </summary>
internal enum DownloadHashKind : short
{
	None = 0,
	Alpha = 1000,
	Beta = 1200,
	Gamma = 2022,
	Delta = 5100,
}

internal enum OutputKind
{
	Unset = 0,
	StandardOutput = 1,
	StandardError = 2,
}

internal enum TaskStatus
{
	Unset = 0,
	Active = 1,
	Done = 2,
	Failed = 3,
}

/// <summary>
/// Each callback receives the ConsoleProcess it concerns, so one listener can serve several
/// processes at once.
/// </summary>
internal interface IEngineResultListener
{
	void NotifyResult(ConsoleProcess process, OutputBuffer output);
	void NotifyError(ConsoleProcess process, Exception error);
	void NotifyState(ConsoleProcess process, bool state);
}

internal interface IPlayoutListener
{
	/// <summary>
	/// 〖新走法〗局部事件
	/// </summary>
	void OnNewPlayout(Playout playout);
	void OnPutPiece(Playout playout, MMoveChess move);
}

internal interface ICommandHandler
{
	void Execute(EUICommand command, object eParam);
}
