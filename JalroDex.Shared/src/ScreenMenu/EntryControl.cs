/*
 * Lists kinds of menu input controls, numbered from zero as unsigned values.
 */
namespace JalroDex.Shared.ScreenMenu {
	public enum EntryControl : uint {
		toggleSwitch,
		selector,
		slider,
		checkBox,
		radioButton,
		textBox
	}
}
