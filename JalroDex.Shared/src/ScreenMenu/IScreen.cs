using System.Collections.Generic;

namespace JalroDex.Shared.ScreenMenu {
    /// <summary>
    /// A screen rendered by the ScreenMenu system wich contains zero or whole entries.
    /// </summary>
    public interface IScreen {
        string Title { get; }

        /// <summary>
        /// May be empty; ScreenEntity starts with an empty list unless entries are given.
        /// </summary>
        IEnumerable<IScreenEntry> Entries { get; }
    }
}
