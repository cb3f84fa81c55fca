/// <summary>
/// Lists nine menu and play states, from the main menu through gameplay to level fail and win.
/// </summary>
public enum e_MenuState {
	Menu,
	Loading,
	Settings,
	Store,
	LevelSelection,
	Pause,
	Gameplay,
	LevelFail,
	LevelWin
}
