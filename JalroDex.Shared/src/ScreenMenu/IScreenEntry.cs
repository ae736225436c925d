namespace JalroDex.Shared.ScreenMenu {
    /// <summary>
    /// An entry for the Screen Menu.
    /// </summary>
    public interface IScreenEntry {
        /// <summary>
        /// PopupEntry constructors without a name leave this null.
        /// </summary>
        string Name { get; }
    }
}
