/*
 * Schedules engine searches. EnqueueRequest packs a player's moves into numbered EngineSettings on
 * a concurrent queue. A background loop, started by the constructor, dequeues each request, picks
 * or starts a UcciEngine and begins the search. Engines are pooled by their resolved type and
 * reused while available; idle ones past their timeout are disposed on each lookup and during
 * periodic sweeps. EnginePathLocator maps an engine type to its executable under the Engines
 * folder of the application directory.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CChessOpen;
using CChessShared.ClientCore;
using XFoundationOpen.LogSystem;

namespace App2
{
	internal class EngineManager : IDisposable
	{
		public EngineManager()
		{
			global::System.Threading.Tasks.Task.Run(new global::System.Func<global::System.Threading.Tasks.Task>(this.RunLoopAsync));
		}

		private global::AiPlayers.UcciEngine GetEngine(EngineSettings settings)
		{
			ECChessEngineType engineType = settings.EngineType;
			// For ani, the level picks the engine: up to level one uses elephant_eye_imtech, up to
			// five stockfish, up to eight elephant_eye, and higher levels stay ani.
			if (engineType == ECChessEngineType.ani)
			{
				if (settings.EngineLevel <= EEngineLevel.one)
				{
					engineType = ECChessEngineType.elephant_eye_imtech;
				}
				else if (settings.EngineLevel <= EEngineLevel.five)
				{
					engineType = ECChessEngineType.stockfish;
				}
				else if (settings.EngineLevel <= EEngineLevel.eight)
				{
					engineType = ECChessEngineType.elephant_eye;
				}
			}
			(from d in this.engines
			where d.EngineType == engineType && d.IsAvailable
			select d).ToList<global::AiPlayers.UcciEngine>().ForEach(d => d.ResetIdleTimer());
			// Free engines of the wanted type had their timers reset just above, so this sweep
			// spares them and one can be reused.
			this.DisposeTimedOutEngines();
			global::AiPlayers.UcciEngine engine = (from d in this.engines
			where d.EngineType == engineType && d.IsAvailable
			select d).FirstOrDefault<global::AiPlayers.UcciEngine>();
			if (engine != null)
			{
				return engine;
			}
			// A new engine is started whenever none of this type is free, so overlapping searches
			// each get their own process. The constructor throws if the executable is missing.
			global::AiPlayers.UcciEngine created = new global::AiPlayers.UcciEngine(engineType, string.Empty, "");
			this.engines.Add(created);
			return created;
		}

		private void DisposeTimedOutEngines()
		{
			(from d in this.engines
			where d.IsTimedOut
			select d).ToList<global::AiPlayers.UcciEngine>().ForEach(d => this.DisposeEngine(d));
		}

		/// <summary>
		/// Removes the engine from the pool at once, then runs its blocking Dispose on a separate
		/// task.
		/// </summary>
		private Task DisposeEngine(global::AiPlayers.UcciEngine engine)
		{
			this.engines.Remove(engine);
			global::System.Threading.Tasks.Task task = new global::System.Threading.Tasks.Task(async () =>
			{
				engine.Dispose();
				await global::System.Threading.Tasks.Task.Delay(2000);
			});
			task.Start();
			return task;
		}

		internal int EnqueueRequest(ECChessEngineType engineType, EEngineLevel level, global::AiPlayers.ThinkoutEngine player, Playout playout)
		{
			// nextId starts at 1 and is incremented first, so the first id is 2. The id returns to
			// the player with the reply.
			int id = global::System.Threading.Interlocked.Increment(ref this.nextId);
			EngineSettings settings = new EngineSettings(id);
			settings.EngineType = engineType;
			settings.EngineLevel = level;
			settings.Player = player;
			// The move records are copied into a new list, so moves made later in the playout do
			// not change a queued request.
			settings.Moves = playout.GetMoveRecords().ToList<MoveRecord>();
			this.requests.Enqueue(settings);
			return id;
		}

		public void Dispose()
		{
			// Disposes every pooled engine on parallel tasks and blocks until they all finish.
			Task.WaitAll((from d in this.engines.ToList<global::AiPlayers.UcciEngine>()
			select this.DisposeEngine(d)).ToArray<Task>());
		}

		internal static EngineManager Instance
		{
			get { return EngineManager.instance; }
		}

		/// <summary>
		/// Polls the queue every 20 ms forever and starts at most one search per pass. countdown
		/// starts at 0, so the first timeout sweep runs after the first poll; later sweeps follow
		/// about every 1000 polls (20000 / 20 ms).
		/// </summary>
		private async Task RunLoopAsync()
		{
			int countdown = 0;
			while (true)
			{
				if (this.requests.TryDequeue(out EngineSettings settings))
				{
					try
					{
						this.GetEngine(settings).StartSearch(settings);
					}
					catch (Exception ex)
					{
						this.log.Error(ex, null, 0L, null);
						// The player gets an empty reply, so it plays its fallback move instead of
						// waiting for ever.
						settings.Player.ThinkOut(settings.RequestId, new List<CChessOpen.Models.MMoveChess>());
						// Pauses one second after a failure before taking the next request.
						await global::System.Threading.Tasks.Task.Delay(1000);
					}
				}
				await global::System.Threading.Tasks.Task.Delay(PollIntervalMs);
				countdown -= PollIntervalMs;
				if (countdown < 0)
				{
					countdown = 20000;
					this.DisposeTimedOutEngines();
				}
			}
		}

		private const int PollIntervalMs = 20;

		private XLog log = new XLog("EngineManager");

		private int nextId = 1;

		private List<global::AiPlayers.UcciEngine> engines = new List<global::AiPlayers.UcciEngine>();

		private ConcurrentQueue<EngineSettings> requests = new ConcurrentQueue<EngineSettings>();

		private static readonly EngineManager instance = new EngineManager();
	}

	internal class EnginePathLocator
	{
		private const string EnginesFolder = "Engines";
		protected string appFolder;

		internal EnginePathLocator()
		{
			this.appFolder = DownloaderLocator.GetCurrentExeDirectory();
			if (!Directory.Exists(this.appFolder))
			{
				throw new XFoundationOpen.Exceptions.XException("Cannot determine application folder");
			}
		}

		/// <summary>
		/// Returns an empty string when the type has no known file name or the file does not exist,
		/// so callers must check the result.
		/// </summary>
		protected string ResolveExecutablePath(ECChessEngineType engineType, string engineKey)
		{
			string path = string.Empty;
			// The folder is named after the enum value, for example Engines/stockfish under the
			// application folder.
			string folder = Path.Combine(this.appFolder, EnginePathLocator.EnginesFolder, engineType.ToString());
			if (engineType == ECChessEngineType.elephant_eye)
			{
				path = Path.Combine(folder, "ElephantEye.exe");
			}
			else if (engineType == ECChessEngineType.stockfish)
			{
				path = Path.Combine(folder, "BitStronger.exe");
			}
			else if (engineType == ECChessEngineType.eleeye)
			{
				path = Path.Combine(folder, "BingHeWuSi.exe");
			}
			else if (engineType == ECChessEngineType.mars)
			{
				path = Path.Combine(folder, "MarsEngine.exe");
			}
			else if (engineType == ECChessEngineType.elephant_eye_imtech)
			{
				path = Path.Combine(folder, "ZWMEngine.exe");
			}
			else if (engineType == ECChessEngineType.xqwlight)
			{
				path = Path.Combine(folder, "MrsdEngine.exe");
			}
			if (!File.Exists(path))
			{
				return string.Empty;
			}
			return path;
		}
	}
}
