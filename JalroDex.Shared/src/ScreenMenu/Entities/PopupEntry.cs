using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared.ScreenMenu.Entities {
	/// <summary>
	/// THIS ENTRY WILL BE USED AS A MESSAGE BOX WITH THE DEPENDED ACTION AND THE BUTTONS YOU NEED INSIDE THE CONTAINER,
	/// TO DO THE JOB. THE WINDOW CLOSES AFTER THE ACTION CALLED!
	/// </summary>
	public class PopupEntry : IPopupScreenEntry {
		protected PopupEntry() {
		}

		public PopupEntry(string message, EntryAction action, EntryButtons buttons) {
			Message = message;
			Action = action;
			Buttons = buttons;
		}

		public PopupEntry(string name, string message, EntryAction action, EntryButtons buttons) {
			Name = name;
			Message = message;
			Action = action;
			Buttons = buttons;
		}

		public PopupEntry(string message, EntryAction action, EntryButtons buttons, string title) {
			Message = message;
			Action = action;
			Buttons = buttons;
			Title = title;
		}

		public PopupEntry(string name, string message, EntryAction action, EntryButtons buttons, string title) {
			Name = name;
			Message = message;
			Action = action;
			Buttons = buttons;
			Title = title;
		}

		/// <summary>
		/// Name of the entry.
		/// </summary>
		[ContentSerializer]
		public string Name { get; private set; }

		/// <summary>
		/// Message.
		/// </summary>
		[ContentSerializer]
		public string Message { get; private set; }

		/// <summary>
		/// Action.
		/// </summary>
		[ContentSerializer]
		public EntryAction Action { get; private set; }

		/// <summary>
		/// Buttons.
		/// </summary>
		[ContentSerializer]
		public EntryButtons Buttons { get; private set; }

		/// <summary>
		/// Title.
		/// </summary>
		[ContentSerializer]
		public string Title { get; private set; }
	}
}
