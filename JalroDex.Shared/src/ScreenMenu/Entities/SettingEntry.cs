using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// An entry, which represents a setting and the append(or) of an resource (config file).
	/// </summary>
	public class SettingEntry : IChangeableScreenEntry {
		protected SettingEntry() {
		}

		public SettingEntry(string name) {
			Name = name;
		}

		[ContentSerializer]
		public string Name { get; private set; }
	}
}
