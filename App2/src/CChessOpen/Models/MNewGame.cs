namespace CChessOpen.Models;

/// <summary>
/// Who plays each side of a new game, and its handicap and undo rules.
/// </summary>
public class MNewGame
{
	public bool RedIsHuman { get; set; }

	public ECChessEngineType RedEngineType { get; set; }

	public EEngineLevel RedEngineLevel { get; set; }

	public bool BlackIsHuman { get; set; }

	public ECChessEngineType BlackEngineType { get; set; }

	public EEngineLevel BlackEngineLevel { get; set; }

	public EHandicapType HandicapType { get; set; }

	public EUndoMode UndoMode { get; set; }
}

/// <summary>
/// The settings kept in Setting.json.
/// </summary>
public class MCChessSetting
{
	public MNewGame NewGame { get; set; }
}
