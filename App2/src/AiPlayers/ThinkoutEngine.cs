using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using CChessOpen;
using CChessOpen.Models;

using CChessShared.ClientCore;

using App2;

using XFoundationOpen;
using XFoundationOpen.LogSystem;

namespace AiPlayers;

internal partial class ThinkoutEngine : RandomAiPlayer
{
	private readonly XLog log = new(typeof(ThinkoutEngine));

	/// <summary>
	/// The engine type and level that GetEngineType and GetEngineLevel hand to the engine manager.
	/// </summary>
	private readonly ECChessEngineType engineType;
	private readonly EEngineLevel engineLevel;

	private readonly string name;

	/// <summary>
	/// Whether a request is pending, its id, and the legal moves when it was made.
	/// </summary>
	private bool isRequestPending;
	private int requestId;
	private List<MMoveChess> legalMoves = [];

	public ThinkoutEngine(ECChessEngineType engineType, EEngineLevel level, Playout playout, EChessColor color) : base(EPlayerType.Engine, playout, color)
	{
		this.engineType = engineType;
		engineLevel = level;
		name = "计算机 (" + level.GetText() + ")";
		// The loop runs on a pool thread, so a game started from the UI thread does not poll on it.
		Task.Run(() => ThinkLoop(playout));
	}

	private void PlayMove(MMoveChess move) => SubmitMove(move);

	/// <summary>
	/// Polls every 10 ms until a new game replaces the playout as the hub's current one; exceptions
	/// are logged and polling continues.
	/// </summary>
	private async void ThinkLoop(Playout pPlayout)
	{
		// The playout becomes current only after its players are built.
		bool wasCurrent = false;
		while (!wasCurrent || PlayoutHub.GetInstance()?.GetCurrentPlayout() == pPlayout)
		{
			await Task.Delay(10);
			wasCurrent |= PlayoutHub.GetInstance()?.GetCurrentPlayout() == pPlayout;

			try
			{
				// isRequestPending stays true from enqueue until ThinkOut, keeping one request pending.
				if (!isRequestPending && pPlayout.WaitMoveColor == GetColor())
				{
					legalMoves = new MoveGenerator(pPlayout.GetBoard()).GenerateMoves(GetColor());

					if (legalMoves.Count == 0)
					{
						// No legal moves: pass under id 0, which ThinkOut's check matches.
						requestId = 0;
						MMoveChess noMove = new(GetColor(), EMoveChessType.giveUp);
						ThinkOut(requestId, [noMove]);
						continue;
					}

					isRequestPending = true;
					requestId = EngineManager.Instance.EnqueueRequest(GetEngineType(), GetEngineLevel(), this, pPlayout);
				}
			}
			catch (Exception ex)
			{
				log.Error(ex);
			}
		}
	}


	protected override string ComputeName() => name;

	internal void ThinkOut(int id, List<MMoveChess> moves)
	{
		MMoveChess? bestMove = moves.LastOrDefault();

		// 任务标识匹配
		if (id == requestId && bestMove != null)
		{
			if (GetEngineLevel() <= EEngineLevel.Rank + 1 && moves.Count > 0)
			{
				// Random-pick chance: 76% at Unknown, 50% at Rank, 10% at Rank + 1.
				int randomRatio = GetEngineLevel() == EEngineLevel.Unknown ? 76 : GetEngineLevel() == EEngineLevel.Rank ? 50 : 10;
				if (Random.Shared.Next(100) < randomRatio)
				{
					// 随机选步
					bestMove = moves[Random.Shared.Next(moves.Count)];
				}
			}
			SubmitMove(bestMove);
		}
		else
		{
			log.Fatal("Engine Thinkout Move task ID mismatch!!");
			PlayMove(PickRandomMove()); //由主线程接手
		}

		// 更新标志（中间件）
		isRequestPending = false;
	}


	internal CChessOpen.ECChessEngineType GetEngineType() => engineType;

	internal EEngineLevel GetEngineLevel() => engineLevel;
}
