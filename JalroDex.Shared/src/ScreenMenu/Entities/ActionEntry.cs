using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// The entry is an action list.
	/// A screen with new entries for example "Start Game" behind the dot of the name or properties like this.
	/// </summary>
	public class ActionEntry : IActionScreenEntry {
		protected ActionEntry() {
		}

		/// <param name="name">Name of the action.</param>
		/// <param name="action">[public] Action of the Entry.</param>
		public ActionEntry(string name, EntryAction action) {
			Name = name;
			Action = action;
		}

		/// <summary>
		/// [public] Name of the entry.
		/// </summary>
		[ContentSerializer]
		public string Name { get; private set; }

		/// <summary>
		/// [public] Action of the Entry.
		/// </summary>
		[ContentSerializer]
		public EntryAction Action { get; private set; }
	}
}
