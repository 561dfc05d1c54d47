using AiPlayers;
using CChessOpen;
using CChessOpen.Models;
using CChessShared.ClientCore;

namespace Tests.Game;

/// <summary>
/// Joins the game's classes as App.Main does. The game keeps them as singletons, so every game
/// test class runs in the one collection "Game".
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		new UcciEngineFactory();
		new PlayoutHub();
		new ResourceLocator();
	}

	internal static Playout StartHumanGame(EHandicapType handicap = EHandicapType.None)
	{
		PlayoutHub.GetInstance()!.StartNewGame(new MNewGame { RedIsHuman = true, BlackIsHuman = true, HandicapType = handicap });
		return PlayoutHub.GetInstance()!.GetCurrentPlayout()!;
	}

	/// <summary>
	/// Plays UCCI moves such as "h2e2 h9g7" by clicking the two squares of each.
	/// </summary>
	internal static void Play(string moves)
	{
		foreach (string move in moves.Split(' '))
		{
			PlayoutHub.GetInstance()!.ForwardBoardClick(new MChessPosition(move[..2]));
			PlayoutHub.GetInstance()!.ForwardBoardClick(new MChessPosition(move[2..]));
		}
	}

	internal static string Text(MMoveChess move) => $"{move.From}{move.To}";
}
