namespace JalroDex.Shared.ScreenMenu {
	/// <summary>
	/// An entry for jump inside the menu system.
	/// </summary>
	public interface ILinkScreenEntry : IScreenEntry {
		/// <summary>
		/// The next Screen to be displayed for the entry which implement this interface.
		/// </summary>
		IScreen NextScreen { get; }
	}
}
