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
	private readonly XLog ss = new(typeof(ThinkoutEngine));

	/// <summary>
	/// The engine type and level that GetPlayerType and GetColor hand to the engine manager.
	/// </summary>
	private readonly ECChessEngineType sy;
	private readonly EEngineLevel sz;

	private readonly string su;

	/// <summary>
	/// sv: a request is pending; sw: its id; sx: the legal moves when it was made.
	/// </summary>
	private bool sv;
	private int sw;
	private List<MMoveChess> sx = [];

	public ThinkoutEngine(ECChessEngineType engineType, EEngineLevel level, Playout playout, EChessColor color) : base(EPlayerType.Engine, playout, color)
	{
		sy = engineType;
		sz = level;
		su = "计算机 (" + level.GetText() + ")";
		// The loop runs on a pool thread, so a game started from the UI thread does not poll on it.
		Task.Run(() => ThinkLoop(playout));
	}

	private void A(MMoveChess move) => SubmitMove(move);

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
				// sv stays true from enqueue until ThinkOut, keeping one request pending.
				if (!sv && pPlayout.WaitMoveColor == ((Player)this).GetColor())
				{
					sx = new MoveGenerator(pPlayout.GetBoard()).GenerateMoves(((Player)this).GetColor());

					if (sx.Count == 0)
					{
						// No legal moves: pass under id 0, which ThinkOut's check matches.
						sw = 0;
						MMoveChess _playNoMove = new(((Player)this).GetColor(), EMoveChessType.giveUp);
						ThinkOut(sw, [_playNoMove]);
						continue;
					}

					sv = true;
					sw = EngineManager.Instance.EnqueueRequest(GetPlayerType(), GetColor(), this, pPlayout);
				}
			}
			catch (Exception ex)
			{
				ss.Error(ex);
			}
		}
	}


	protected override string ComputeName() => su;

	internal void ThinkOut(int p栈, List<MMoveChess> mRes)
	{
		MMoveChess? _mLast = mRes.LastOrDefault();

		// 任务标识匹配
		if (p栈 == sw && _mLast != null)
		{
			if (GetColor() <= EEngineLevel.Rank + 1 && mRes.Count > 0)
			{
				// Random-pick chance: 76% at Unknown, 50% at Rank, 10% at Rank + 1.
				int _iRatio = GetColor() == EEngineLevel.Unknown ? 76 : GetColor() == EEngineLevel.Rank ? 50 : 10;
				if (Random.Shared.Next(100) < _iRatio)
				{
					// 随机选步
					_mLast = mRes[Random.Shared.Next(mRes.Count)];
				}
			}
			SubmitMove(_mLast);
		}
		else
		{
			ss.Fatal("Engine Thinkout Move task ID mismatch!!");
			A(PickRandomMove()); //由主线程接手
		}

		// 更新标志（中间件）
		sv = false;
	}


	internal new CChessOpen.ECChessEngineType GetPlayerType() => sy;

	internal new EEngineLevel GetColor() => sz;
}
