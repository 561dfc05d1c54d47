/*
 * Wraps one external engine process that speaks the UCCI text protocol, and turns its replies into
 * candidate moves for a player. The constructor starts the process and sends ucci. Output comes
 * back line by line through NotifyResult, which answers ucciok with isready and marks the engine
 * ready on readyok. StartSearch sends the position and a depth-limited go; info lines then feed
 * AddCandidateMove, and bestmove or nobestmove ends in OnBestMove, which hands the list to the
 * player and restores readiness. lastActivity drives an idle timeout that the owner polls through
 * IsTimedOut.
 */
using App2;
using CChessOpen;
using CChessOpen.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using XFoundationOpen.LogSystem;

namespace AiPlayers
{
	internal class UcciEngine : IEngineResultListener, IDisposable
	{
		internal UcciEngine(ECChessEngineType engineType, string engineKey, string arguments = "")
		{
			this.engineType = engineType;
			this.engineKey = engineKey;

			// The ani type is looked up on disk as elephant_eye, while EngineType still reports
			// ani.
			ECChessEngineType resolvedType = engineType;
			if (engineType == ECChessEngineType.ani)
				resolvedType = ECChessEngineType.elephant_eye;

			string path = IAssetProvider.GetCurrent().GetEngineCommand(resolvedType, engineKey);
			if (!File.Exists(path))
			{
				throw new FileNotFoundException($"Engine executable file '{path}' does not exists");
			}
			this.process = new ConsoleProcess(this, path, arguments, "");
			this.Send("ucci");

			this.ResetIdleTimer();
		}

		internal void StartSearch(EngineSettings settings)
		{
			this.ResetIdleTimer();
			this.candidateMoves.Clear();
			// Waits at most 100 × 50 ms, about 5 seconds, for readyok; if it never comes, the
			// search is sent anyway.
			for (int i = 0; i < 100; i++)
			{
				if (this.isReady)
				{
					break;
				}
				Thread.Sleep(50);
			}
			this.settings = settings;
			// Clearing isReady makes IsAvailable false until bestmove or nobestmove arrives, so a
			// searching engine is not handed another request. Both are set before the search is
			// sent, as the reply may come at once.
			this.isReady = false;
			string positionCommand = "position fen " + FenExporter.ToFenWithMoves(settings.Moves);
			this.Send(positionCommand);
			// The level's numeric value is used as the search depth, with a floor of 1; a level
			// whose value is 5 sends "go depth 5".
			string goCommand = $"go depth {Math.Max(1, (int)settings.EngineLevel)}";
			this.Send(goCommand);
		}

		private int GetNodeLimit(EEngineLevel level)
		{
			int[] limits = new int[]
			{
				1,
				5,
				10,
				20,
				50,
				100,
				200,
				500,
				1000,
				2000,
				5000,
				10000,
				20000,
				50000
			};
			int index = (int)level - 1;
			if (index >= 0 && index < limits.Length)
			{
				return limits[index];
			}
			return 1000000;
		}

		internal void ResetIdleTimer()
		{
			// Milliseconds since system start; IsTimedOut measures idle time from this value.
			this.lastActivity = global::System.Environment.TickCount64;
		}

		private void Quit()
		{
			this.IsUciOk = false;
			this.Send("quit");
		}

		/// <summary>
		/// Runs on a bestmove or nobestmove reply. A draw or resign reply replaces all candidates
		/// with a single draw or give-up move, and nobestmove replaces them with a single
		/// cannot-move. A normal move is appended to those gathered from info lines. The finally
		/// block makes the engine ready again even if the player's callback throws.
		/// </summary>
		private void OnBestMove(bool found, string move)
		{
			try
			{
				Player player = this.settings.Player;
				if (found)
				{
					this.log.Infor("Got best move: " + move, null, 0L, null);
					move = move.ToLower();
					if (move == "draw")
					{
						this.candidateMoves = [new MMoveChess(player.GetColor(), EMoveChessType.draw)];
					}
					else if (move == "resign")
					{
						this.candidateMoves = [new MMoveChess(player.GetColor(), EMoveChessType.giveUp)];
					}
					else
					{
						this.AddCandidateMove(move);
					}
				}
				else
				{
					this.log.Infor("No best move", null, 0L, null);
					this.candidateMoves = [new MMoveChess(player.GetColor(), EMoveChessType.cannotMove)];
				}
				this.settings.Player.ThinkOut(this.settings.RequestId, this.candidateMoves);
			}
			finally
			{
				this.isReady = true;
				this.ResetIdleTimer();
			}
		}

		private bool AddCandidateMove(string move)
		{
			bool result;
			// Chars 0-1 are the source square and 2-3 the target. Shorter text is ignored and
			// returns false. A move equal to one already listed moves to the end, so the last
			// candidate is always the latest.
			if (move.Length >= 4)
			{
				MChessPosition from = new MChessPosition(move.Substring(0, 2));
				MChessPosition to = new MChessPosition(move.Substring(2, 2));
				MMoveChess candidate = new MMoveChess(this.settings.Player.GetColor(), from, to);
				this.candidateMoves.RemoveAll(existing => existing == candidate);
				this.candidateMoves.Add(candidate);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void Send(string command)
		{
			this.process.EnqueueInput(command + Environment.NewLine);
		}

		public void NotifyError(ConsoleProcess process, Exception exception)
		{
			this.log.Error(exception, $"{this.EngineType} {this.EngineKey}".Trim(), 0L, null);
		}

		/// <summary>
		/// Handles one output line per call. Standard error lines are taken off the buffer and
		/// ignored.
		/// </summary>
		public void NotifyResult(ConsoleProcess process, OutputBuffer output)
		{
			if (output.Kind == OutputKind.StandardError)
			{
				output.TakeLine();
				return;
			}
			string line = output.TakeLine();
			if (string.IsNullOrWhiteSpace(line))
			{
				return;
			}
			string[] parts = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				this.log.Warn("Got empty ressponse: " + line, null, 0L, null);
				return;
			}
			string keyword = parts[0];
			if (keyword == "ucciok")
			{
				this.IsUciOk = true;
				this.Send("isready");
				return;
			}
			if (keyword == "readyok")
			{
				this.ResetIdleTimer();
				this.isReady = true;
				return;
			}
			if (keyword == "bestmove")
			{
				if (parts.Length < 2)
				{
					this.log.Error("No result for 'bestmove'", null, 0L, null);
					return;
				}
				this.OnBestMove(true, parts[1]);
				return;
			}
			else
			{
				if (keyword == "nobestmove")
				{
					this.OnBestMove(false, string.Empty);
					return;
				}
				if (keyword == "info")
				{
					if (parts.Length > 2 && parts[1] == "possiblemove")
					{
						this.AddCandidateMove(parts[2]);
						return;
					}
					// For a line such as "info depth 8 score 30 pv h2e2 h9g7", only the first move
					// after pv is kept, here h2e2. The length check needs at least six tokens.
					if (parts.Length > 5 && parts[1] == "depth")
					{
						for (int i = 2; i < parts.Length - 1; i++)
						{
							if (parts[i] == "pv")
							{
								this.AddCandidateMove(parts[i + 1]);
								break;
							}
						}
					}
				}
				return;
			}
		}

		/// <summary>
		/// Any state change, running or not, clears IsUciOk, which makes the engine unavailable.
		/// </summary>
		public void NotifyState(ConsoleProcess process, bool running)
		{
			this.IsUciOk = false;
		}

		/// <summary>
		/// Sends quit and waits 2 seconds for the process to exit before disposing it. This blocks
		/// the calling thread.
		/// </summary>
		public void Dispose()
		{
			this.Quit();
			Thread.Sleep(2000);
			this.process.Dispose();
		}

		internal ECChessEngineType EngineType
		{
			get { return this.engineType; }
		}

		internal string EngineKey
		{
			get { return this.engineKey; }
		}

		internal bool IsTimedOut
		{
			// True once more than 20000 ms have passed since the last ResetIdleTimer.
			get { return global::System.Environment.TickCount64 - this.lastActivity > IdleTimeoutSeconds * 1000L; }
		}

		internal bool IsUciOk
		{
			get { return this.isUciOk; }
			private set { this.isUciOk = value; }
		}

		internal bool IsAvailable
		{
			// EngineManager hands a new search only to an engine that has answered ucciok and is
			// not already searching.
			get { return this.IsUciOk && this.isReady; }
		}

		private const int IdleTimeoutSeconds = 20;

		private long lastActivity;

		private XLog log = new XLog("CChessEngine");

		private ConsoleProcess process;

		private bool isReady;

		private EngineSettings settings;

		private List<MMoveChess> candidateMoves = new List<MMoveChess>();

		private readonly ECChessEngineType engineType;

		private readonly string engineKey;

		private bool isUciOk;
	}
}
