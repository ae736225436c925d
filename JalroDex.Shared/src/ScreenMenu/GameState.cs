namespace JalroDex.Shared.ScreenMenu {
	/// <summary>
	/// Describes the state of the game.
	/// </summary>
	/// <remarks>
	/// <para>Simple implementation of a finite-state machine but still efficient.</para>
	/// </remarks>
	public enum GameState {
		NotStarted = 0,
		Loading = 1,
		Playing = 2,
		Suspending = 3,
		Suspended = 4,
		Resuming = 5,
		Closeing = 6,
		InMenu = NotStarted,
		LoadingNewGame = Loading,
		In3DGame = Playing,
		SuspendingGame = Suspending,
		InSuspendMenu = Suspended,
		LoadingGame = Resuming,
		UnloadingGame = Closeing
	}
}
