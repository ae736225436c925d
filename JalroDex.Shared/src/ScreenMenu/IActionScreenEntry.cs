namespace JalroDex.Shared.ScreenMenu {
	/// <summary>
	/// An entry for an action, when the user select the entry.
	/// </summary>
	public interface IActionScreenEntry : IScreenEntry {
		/// <summary>
		/// Action.
		/// </summary>
		EntryAction Action { get; }
	}
}
