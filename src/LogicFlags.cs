/// <summary>
/// The saved logic flags; the value is the flag's index in DataManager, which keeps 219.
/// </summary>
public enum LogicFlags {
	GameStart,
	CorrectMushroomColor,
	OpenBookShelf,
	CorrectPumpkinBox,
	CorrectBookHeight,
	CorrectPanelOrder,
	SetDollOnSeesaw,
	CutRopeInHouseBox,
	CorrectBookAlphabet,
	CorrectWarm,
	CorrectMarronInFire,
	PushApple1,
	PushApple2,
	PushApple3,
	PushApple4,
	SetPanelOnBookShelf,
	SetPanelLeft,
	SetPanelCenter,
	SetPanelRight,
}
