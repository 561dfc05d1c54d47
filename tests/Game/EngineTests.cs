/*
 * Plays games in which engines move on their own threads, through the shared PlayoutHub, and
 * checks the moves they make. Each test starts a game and then polls the playout's WaitMoveColor
 * with WaitUntil until the side to move changes. IsLegal then checks a recorded move against the
 * move generator for the board before it. Some tests replace an engine program in Engines/ with a
 * symbolic link to a script in Game/Data. Logged counts log titles in the log system's final logs,
 * so a test can wait for a logged event.
 */
using System.Diagnostics;
using AiPlayers;
using App2;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;
using XFoundationOpen;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;
using Xunit;

namespace Tests.Game;

/// <summary>
/// Engine players log from their own threads while games run, and the Game tests read the queued
/// logs; so the LogSystem tests, which read the newest logs and start uploads that drain the queue,
/// run alone, after the collections that run in parallel.
/// </summary>
[CollectionDefinition("LogSystem", DisableParallelization = true)]
public class LogSystemCollection;

/// <summary>
/// Engines play through Engines/ beside the test program, which Tests.csproj lays out with
/// stubs/engines/layout-engines.sh (Debian's fairy-stockfish under each file name).
/// </summary>
[Collection("Game")]
public class EngineTests : GameTest
{
	private static readonly string Engines = Path.Combine(AppContext.BaseDirectory, "Engines");

	private class Observer(Playout watched) : IPlayoutListener
	{
		internal List<MMoveChess> Moves = [];

		public void OnNewPlayout(Playout playout)
		{
		}

		public void OnPutPiece(Playout playout, MMoveChess move)
		{
			// The playout is compared by reference, so moves reported for any other playout are
			// left out.
			if (playout == watched)
				Moves.Add(move);
		}
	}

	private static Playout Start(MNewGame game)
	{
		PlayoutHub.GetInstance()!.StartNewGame(game);
		return PlayoutHub.GetInstance()!.GetCurrentPlayout()!;
	}

	private static Playout StartRedEngine(ECChessEngineType type, EEngineLevel level) =>
		Start(new MNewGame { RedEngineType = type, RedEngineLevel = level, BlackIsHuman = true });

	/// <summary>
	/// Polls every 50 ms and fails the test after 30 seconds, so an engine that never answers fails
	/// the test instead of hanging it.
	/// </summary>
	private static void WaitUntil(Func<bool> done)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (!done())
		{
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
			Thread.Sleep(50);
		}
	}

	/// <summary>
	/// Record index - 1 holds the board before move index, so index must be at least 1, record 0
	/// being the starting position. The move is legal when the generator's moves for its colour
	/// include it.
	/// </summary>
	private static bool IsLegal(List<MoveRecord> records, int index) =>
		new MoveGenerator(records[index - 1].GetBoard()).GenerateMoves(records[index].PlayerColor).Contains(records[index]);

	[Fact]
	public void BlackEngineAnswersRedsMove()
	{
		PlayoutHub.GetInstance()!.StartNewGame(null);
		Playout playout = PlayoutHub.GetInstance()!.GetCurrentPlayout()!;
		Observer observer = new(playout);
		PlayoutHub.GetInstance()!.AddObserver(observer);

		Play("h2e2");
		// Red being asked again means Black's engine has answered h2e2.
		WaitUntil(() => playout.WaitMoveColor == EChessColor.Red);

		// Red's h2e2 comes first, so Black's reply is the second move the observer sees.
		Assert.Equal(2, observer.Moves.Count);
		Assert.Equal(EChessColor.Black, observer.Moves[1].PlayerColor);
		Assert.True(IsLegal(playout.GetMoveRecords(), 2));
	}

	[Fact]
	public void TwoEnginesPlayAGameToItsEnd()
	{
		Playout playout = Start(new MNewGame { RedEngineType = ECChessEngineType.elephant_eye, RedEngineLevel = EEngineLevel.one,
			BlackEngineType = ECChessEngineType.elephant_eye, BlackEngineLevel = EEngineLevel.one });

		// Invalid is the state after the game ends, as GameOverTests also shows after mate.
		WaitUntil(() => playout.WaitMoveColor == EChessColor.Invalid);

		List<MoveRecord> records = playout.GetMoveRecords();
		Assert.True(records.Count > 10);
		for (int i = 1; i < records.Count; i++)
		{
			// Red plays at odd indexes: index 1 is Red's first move, index 2 Black's answer, and
			// so on.
			Assert.Equal(i % 2 == 1 ? EChessColor.Red : EChessColor.Black, records[i].PlayerColor);
			Assert.True(IsLegal(records, i));
		}
	}

	[Fact]
	public void AniStartsTheProgramOfItsLevel()
	{
		// Closes the engines of earlier tests, so each level below has to start its own program.
		EngineManager.Instance.Dispose();

		foreach (EEngineLevel level in new[] { EEngineLevel.one, EEngineLevel.five, EEngineLevel.eight, EEngineLevel.ten })
		{
			Playout playout = StartRedEngine(ECChessEngineType.ani, level);
			WaitUntil(() => playout.WaitMoveColor == EChessColor.Black);
		}

		Assert.Equal(1, Running("elephant_eye_imtech/ZWMEngine.exe"));
		Assert.Equal(1, Running("stockfish/BitStronger.exe"));
		// eight starts elephant_eye; ten stays ani, which launches the elephant_eye program too.
		Assert.Equal(2, Running("elephant_eye/ElephantEye.exe"));
	}

	/// <summary>
	/// Reads each same-named process's command line from /proc on Linux and counts it only when the
	/// line begins with the full path under Engines followed by the NUL that ends the first
	/// argument. Matching the full path leaves out programs of the same file name in other folders.
	/// </summary>
	private static int Running(string file) => Process.GetProcessesByName(Path.GetFileName(file))
		.Count(process => File.ReadAllText($"/proc/{process.Id}/cmdline").StartsWith(Path.Combine(Engines, file) + "\0"));

	[Fact]
	public void MissingEngineIsLoggedItsSidePlaysAFallbackMoveAndTheNextRequestIsServed()
	{
		const string failure = "Engine executable file '' does not exists";
		// Taken before the game starts, since logs with this title from earlier tests may still be
		// queued, so the wait below needs one more.
		int before = Logged(failure);

		Playout missing = StartRedEngine(ECChessEngineType.YunQiGong, EEngineLevel.one);
		// Black to move means the side without a program still moved, and the next line checks
		// that this move is legal.
		WaitUntil(() => Logged(failure) > before && missing.WaitMoveColor == EChessColor.Black);
		Assert.True(IsLegal(missing.GetMoveRecords(), 1));
		// A second game with a working engine shows the failure left later requests served.
		Playout next = StartRedEngine(ECChessEngineType.elephant_eye, EEngineLevel.one);
		WaitUntil(() => next.WaitMoveColor == EChessColor.Black);
	}

	/// <summary>
	/// Writes the final logs, up to int.MaxValue of them, to a temporary JSON file and reads them
	/// back as MHLog entries. The finally deletes the file even when reading fails.
	/// </summary>
	private static int Logged(string title)
	{
		string file = Path.GetTempFileName();
		try
		{
			BelvoTorLogSystem.DumpFinalLogs(int.MaxValue, file);
			return XJson.ToObjectFromFile<List<MHLog>>(file)!
				.Count(log => log.Title == title);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void EngineThatWritesToStandardErrorStillAnswers()
	{
		string mars = Path.Combine(Engines, "mars", "MarsEngine.exe");
		// CreateSymbolicLink fails on a path that exists, so the program is deleted first.
		// File.Delete does nothing when the file is already gone.
		File.Delete(mars);
		File.CreateSymbolicLink(mars, Path.Combine(AppContext.BaseDirectory, "Game", "Data", "stderr-engine.sh"));

		Playout playout = StartRedEngine(ECChessEngineType.mars, EEngineLevel.one);

		WaitUntil(() => playout.WaitMoveColor == EChessColor.Black);
		Assert.True(IsLegal(playout.GetMoveRecords(), 1));
	}

	[Fact]
	public void EnginePlaysItsBestMoveAndItsResignationIsNotTakenForAMove()
	{
		string eleeye = Path.Combine(Engines, "eleeye", "BingHeWuSi.exe");
		File.Delete(eleeye);
		File.CreateSymbolicLink(eleeye, Path.Combine(AppContext.BaseDirectory, "Game", "Data", "scripted-engine.sh"));
		// Counted before the game so that the wait below only counts resignations made in this
		// game.
		int resigned = Logged("Got best move: resign");

		Playout playout = Start(new MNewGame { RedEngineType = ECChessEngineType.eleeye, RedEngineLevel = EEngineLevel.two, BlackIsHuman = true });
		WaitUntil(() => playout.WaitMoveColor == EChessColor.Black);
		// The scripted engine's first best move is played as Red's opening move.
		Assert.Equal("h2e2", Text(playout.GetLastMove()));

		// The engine resigns, so Red makes no move and is asked again.
		Play("h9g7");
		// Two more resignations are the reply to h9g7 and the one given when Red is asked again.
		WaitUntil(() => Logged("Got best move: resign") >= resigned + 2);
		// The last move is still Black's, which shows that "resign" was never played as a move.
		Assert.Equal("h9g7", Text(playout.GetLastMove()));
	}
}
