using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// The entry is just a link entry.
	/// A screen with new entries for example "Test > Test" behind the dot of the name or properties like this.
	/// </summary>
	public class LinkEntry : ILinkScreenEntry {
		protected LinkEntry() {
		}

		/// <param name="name">Name of the link.</param>
		/// <param name="nextScreen">Screen to go.</param>
		public LinkEntry(string name, IScreen nextScreen) {
			Name = name;
			NextScreen = nextScreen;
		}

		/// <summary>
		/// [public] Name of the entry.
		/// </summary>
		[ContentSerializer]
		public string Name { get; set; }

		/// <summary>
		/// [public] Screen to go.
		/// </summary>
		[ContentSerializer]
		public IScreen NextScreen { get; set; }
	}
}
