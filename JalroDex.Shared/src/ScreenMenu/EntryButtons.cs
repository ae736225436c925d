/*
 * Names popup button sets as unsigned values; the later names alias earlier sets.
 */
namespace JalroDex.Shared.ScreenMenu {
	/// <summary>These define the popup buttons.</summary>
	public enum EntryButtons : uint {
		None = 0,
		OK = 1,
		OKCancel = 2,
		YesNo = 3,
		RetryCancel = 4,
		YesNoCancel = 5,
		AbortRetryIgnore = 6,
		/// <summary>
		/// Aliases share values, so ABC and ApplyExit both equal 3.
		/// </summary>
		A = OK,
		AB = OKCancel,
		ABC = YesNo,
		ABCw = YesNoCancel,
		ApplyExit = YesNo
	}
}
