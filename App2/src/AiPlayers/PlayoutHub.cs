/*
 * Keeps the list of games, the current game and the listeners for game events, and is reached as a
 * static instance through GetInstance. A new game is built by the registered PlayoutFactory,
 * appended, made current and announced. Board clicks go to whichever players of the current game
 * are HumanPlayer. Move notifications raised by Playout are relayed to every observer.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using System;
using System.Collections.Generic;
using XFoundationOpen;

namespace AiPlayers
{
    // ----------------------------
    // PC客户端内核
    // ----------------------------
    class PlayoutHub : IPlayoutListener, IDisposable
    {
        private static PlayoutHub? instance;

        // 客户端内核
        internal PlayoutHub()
        {
            // Constructing a hub makes it the static instance, and a later hub replaces an earlier
            // one. Playout.TryMakeMove reaches the hub through this instance, so one must exist
            // before any move succeeds.
            SetInstance(this);
        }

        //-----------------------------------------------------------------------------------
        // 通知器
        //-----------------------------------------------------------------------------------
        private List<IPlayoutListener> observers = new();

        // 注册
        internal void AddObserver(IPlayoutListener aNotifier)
        {
            observers.Add(aNotifier);
        }

        // 打谱数量
        List<Playout> Playouts = new();
        internal int GetPlayoutCount()
        {
            return Playouts.Count;
        }

        // 当前游局
        private Playout? currentPlayout;
        internal Playout? GetCurrentPlayout()
        {
            return currentPlayout;
        }
        private void SetCurrentPlayout(Playout? aPlayout)
        {
            currentPlayout = aPlayout;
        }

		// 新建游局
		internal bool StartNewGame(MNewGame? aNewGame = null)
		{
			// 创建游局
			Playout newPlayout = PlayoutFactory.Instance().CreatePlayout(aNewGame);
			// 添加进列表
			Playouts.Add(newPlayout);
			// 设置当前游局
			SetCurrentPlayout(newPlayout);
			// 通知
			OnNewPlayout(GetCurrentPlayout());
			// Always reports success. PlayoutFactory.Instance() returns null until a factory has
			// been constructed, so the CreatePlayout call above needs one to exist.
			return true;
		}

		//
		public void ForwardBoardClick(MChessPosition aPos)
		{
			(GetCurrentPlayout()!.GetRedPlayer() as HumanPlayer)?.HandleBoardClick(aPos);
			(GetCurrentPlayout()!.GetBlackPlayer() as HumanPlayer)?.HandleBoardClick(aPos);
		}

		// ---------------------------
		// 处理UI命令
		// ---------------------------
		internal bool HandleCommand(EUICommand aCommand, object? aData)
		{
			// Only NewGame is acted on. It needs an MNewGame payload and returns false without
			// one. Every other command returns true without doing anything.
			switch (aCommand)
			{
				case EUICommand.NewGame:
					{
						MNewGame? newGame = aData as MNewGame;
						if (newGame == null)
						{
							return false;
						}
						StartNewGame(newGame);
						break;
					}
				default:
					break;
			}
			return true;
		}

		//-----------------------------------------------------------------------------------
		// 通知
		//-----------------------------------------------------------------------------------
		public void OnNewPlayout(Playout? playout)
		{
			// Each observer call is wrapped, so an exception from one listener is swallowed and
			// the others still get the notification.
			observers.ForEach((observer) =>
			{
				try
				{
					observer.OnNewPlayout(playout);
				}
				catch (Exception)
				{
				}
			});
		}

		// 落子
		public void OnPutPiece(Playout playout, MMoveChess move)
		{
			// Same isolation as OnNewPlayout: a throwing observer does not stop the others.
			observers.ForEach((observer) =>
			{
				try
				{
					observer.OnPutPiece(playout, move);
				}
				catch (Exception)
				{
				}
			});
		}

		//-----------------------------------------------------------------------------------
		// IDisposable
		//-----------------------------------------------------------------------------------
		public void Dispose()
		{
		}

		public static PlayoutHub? GetInstance()
		{
			return instance;
		}

		private static void SetInstance(PlayoutHub? aClientCore)
		{
			instance = aClientCore;
		}
	}
}
