namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// An entry for a changeable setting.
	/// </summary>
	public interface IChangeableScreenEntry : IScreenEntry {
	}
}
