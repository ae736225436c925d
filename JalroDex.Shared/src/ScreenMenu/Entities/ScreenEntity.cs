using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// THIS ENTRY IS A CONTAINER ENTRY INSIDE SCREENS, BUT NOT A SCREEN ITSELF.
	/// </summary>
	public class ScreenEntity : IScreen {
		public ScreenEntity() {
			Entries = new List<IScreenEntry>();
		}

		public ScreenEntity(string title) {
			Title = title;
			Entries = new List<IScreenEntry>();
		}

		public ScreenEntity(string title, IEnumerable<IScreenEntry> entries) {
			Title = title;
			Entries = entries;
		}

		[ContentSerializer]
		public string Title { get; private set; }

		[ContentSerializer]
		public IEnumerable<IScreenEntry> Entries { get; private set; }
	}
}
