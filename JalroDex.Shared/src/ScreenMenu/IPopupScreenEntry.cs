namespace JalroDex.Shared.ScreenMenu {
	/// <summary>
	/// An entry for the Screen Menu with all relevant container informations.
	/// </summary>
	public interface IPopupScreenEntry : IActionScreenEntry {
		/// <summary>
		/// The Text for the popup.
		/// </summary>
		string Message { get; }

		/// <summary>
		/// The Buttons for the popup.
		/// </summary>
		EntryButtons Buttons { get; }

		/// <summary>
		/// The title of the popup.
		/// </summary>
		string Title { get; }
	}
}
