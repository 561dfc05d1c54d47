namespace CChessOpen;

/// <summary>
/// Invalid is 0, so an unset colour reads as no side.
/// </summary>
public enum EChessColor
{
	Invalid = 0,
	Red,
	Black,
}

/// <summary>
/// Each colour follows the order of "帥仕相馬車砲兵", which Board.Render indexes by the offset
/// from Red_King or Black_King.
/// </summary>
public enum EPieceType
{
	NULL = 0,
	Red_King,
	Red_Advisors,
	Red_Bishop,
	Red_Knight,
	Red_Rook,
	Red_Cannon,
	Red_Pawn,
	Black_King,
	Black_Advisors,
	Black_Bishop,
	Black_Knight,
	Black_Rook,
	Black_Cannon,
	Black_Pawn,
}

public enum EHandicapType
{
	None,
	Knight_One,
	Knight_Two,
	Cannon_One,
	Cannon_Two,
	Rook_One,
	Rook_Two,
	Three_Pieces,
	Nine_Pieces,
}

public enum EUndoMode
{
	None,
	RoundAndHalf,
}

public enum EMoveChessType
{
	none = 0,
	Other,
	endEvaluate,
	draw,
	giveUp,
	cannotMove,
}

public enum EPlayerType
{
	Human,
	Engine,
}

/// <summary>
/// The member name is the engine's folder under Engines/.
/// </summary>
public enum ECChessEngineType
{
	Unknown,
	ani,
	elephant_eye,
	stockfish,
	eleeye,
	mars,
	elephant_eye_imtech,
	xqwlight,
	FairyFish_20_800,
	FairyFish_20_1200,
	FairyFish_21_800,
	FairyFish_21_1200,
	YunQiGong,
}

/// <summary>
/// The value is the search depth.
/// </summary>
public enum EEngineLevel
{
	Unknown = -1,
	Rank = 0,
	one = 1,
	two = 2,
	three = 3,
	four = 4,
	five = 5,
	six = 6,
	seven = 7,
	eight = 8,
	nine = 9,
	ten = 10,
}

public enum EBoardOrientation
{
	forward = 0,
	backward,
	leftward,
}

/// <summary>
/// The names are image file names.
/// </summary>
public enum EBoardImageType
{
	King,
	Advisor,
	Bishop,
	Knight,
	Rook,
	Cannon,
	Pawn,
	ChuJu,
	HaoJu,
	XianLing,
	XinggeGu,
}

/// <summary>
/// The names are sound file names.
/// </summary>
public enum ESoundEffect
{
	Move,
	Attack,
	GameOver,
}

public enum EPlayoutStatus
{
	None = 0,
	PlayIng,
	RedWin,
	BlackWin,
	Draw,
	RedGiveup,
	BlackGiveup,
}

/// <summary>
/// Header relies on this order: the commands after NewGame and before About are not ready yet.
/// </summary>
public enum EUICommand
{
	NewGame,
	Undo,
	Redo,
	Back,
	Auto,
	Save,
	Help,
	Setup,
	Images,
	Member,
	About,
	Homepage,
	Feedback,
}
