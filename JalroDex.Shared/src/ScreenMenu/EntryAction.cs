/*
 * Lists what choosing a screen entry does, with negative values for the closing and exiting
 * actions.
 */
namespace JalroDex.Shared.ScreenMenu {
	/// <summary>The action of a ScreenEntry.</summary>
	public enum EntryAction {
		ExitGame = -3,
		QuitMenu = -2,
		CloseWindow = -1,
		PlayGame = 0,
		BackMenu = 1,
		OpenMenu = 2,
		UnloadGame = 3,
		/// <summary>
		/// From here on, names are aliases of earlier members; for example, Back equals 1.
		/// </summary>
		StartGame = PlayGame,
		BackScreen = BackMenu,
		Back = BackMenu,
		BackPopup = CloseWindow,
		HideMenu = QuitMenu,
		ApplySuspend = UnloadGame
	}
}
