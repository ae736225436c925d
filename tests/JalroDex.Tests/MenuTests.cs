/*
 * Drives the main menu of the shared game with key presses and reads ScreenManager's private
 * selection index and its screen and popup stacks through GameFixture. Each constructor calls
 * ToMainMenu, so every test starts with "Play game" selected and no screens or popups. Tests run
 * one at a time, and the "game" collection runs before "exit".
 */
using System.Linq;
using JalroDex.CameraEngine;
using JalroDex.CharacterEngine;
using JalroDex.MapEngine;
using JalroDex.Screen;
using JalroDex.Shared.ScreenMenu;
using JalroDex.Shared.ScreenMenu.Entities;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JalroDex.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        readonly GameFixture game = GameFixture.Shared;

        public MenuTests()
        {
            game.ToMainMenu();
        }

        [Fact]
        public void StartReachesTheMainMenu()
        {
            // The root screen is loaded from content only to check its entry names against what
            // the menu shows.
            IScreen root = game.Game.Content.Load<IScreen>("menu");
            Assert.Equal(GameState.InMenu, game.Menu.GameState);
            Assert.Contains(game.Menu, game.Game.Components);
            Assert.Equal(new[] { "Play game", "Options", "Exit" }, root.Entries.Select(e => e.Name));
            Assert.True(game.Menu.Visible);
        }

        [Fact]
        public void UpAndDownMoveTheSelectionAndStopAtTheEnds()
        {
            // Selected is an index into the current screen's entries. Up at 0 stays at 0, and Down
            // stops at the last index, 2.
            game.Press(Keys.Up);
            Assert.Equal(0, game.Selected);
            game.Press(Keys.Down, Keys.Down);
            Assert.Equal(2, game.Selected);
            game.Press(Keys.Down);
            Assert.Equal(2, game.Selected);
            game.Press(Keys.Up);
            Assert.Equal(1, game.Selected);
        }

        [Fact]
        public void OptionsScreensOpenAndBackRestoresTheHighlight()
        {
            // Down then Enter opens Options. From Graphic at index 0, two Downs reach Network at
            // index 2, whose link opens "Network setup".
            game.Press(Keys.Down, Keys.Enter);
            Assert.Equal("Options", game.Screens.Peek().Title);
            game.Press(Keys.Down, Keys.Down, Keys.Enter);
            Assert.Equal("Network setup", game.Screens.Peek().Title);

            // Escape goes back with "Network" highlighted again.
            game.Press(Keys.Escape);
            Assert.Equal("Options", game.Screens.Peek().Title);
            Assert.Equal(2, game.Selected);

            // The "Back" entry does the same, to "Options" on the main menu.
            game.Press(Keys.Down, Keys.Down, Keys.Enter);
            // An empty screen stack means the main menu is showing. Back sits at index 4 in
            // Options, reached from Network (2) by two Downs.
            Assert.Empty(game.Screens);
            Assert.Equal(1, game.Selected);
        }

        [Fact]
        public void ASettingLinkWithoutScreenLeavesTheMenuWorking()
        {
            // The first Enter opens Options and the second opens Graphic, which is at index 0.
            game.Press(Keys.Down, Keys.Enter, Keys.Enter);
            Assert.Equal("Graphic setup", game.Screens.Peek().Title);

            // Entry 1 of "Graphic setup" is a link with no screen, so Enter keeps the same screen
            // on top.
            game.Press(Keys.Down, Keys.Enter);
            Assert.Equal("Graphic setup", game.Screens.Peek().Title);
            // Left and Right do not move the selection: one Down from 1 gives 2, and it stays 2
            // after them.
            game.Press(Keys.Down, Keys.Left, Keys.Right);
            Assert.Equal(2, game.Selected);
            game.Press(Keys.Escape);
            Assert.Equal("Options", game.Screens.Peek().Title);
        }

        [Fact]
        public void WrapBreaksTheExitMessageIntoLinesThatFit()
        {
            // The limit is the measured width of "Are you sure" plus one pixel, so the first line
            // has to end after those three words.
            SpriteFont font = game.Game.Content.Load<SpriteFont>(@"Interface\Fonts\MenuFont");
            const string message = "Are you sure you want to exit?";
            int maxWidth = (int)font.MeasureString("Are you sure").X + 1;

            // Wrap puts '\n' between lines. Rejoining the lines with spaces must give back the
            // message, so no word may be split, dropped or repeated.
            string[] lines = message.Wrap(maxWidth, font).Split('\n');

            Assert.Equal("Are you sure", lines[0]);
            Assert.True(lines.Length > 1);
            Assert.All(lines, line => Assert.True(font.MeasureString(line).X <= maxWidth));
            Assert.Equal(message, string.Join(" ", lines));

            // Too narrow for any two words: a word a line, none repeated or lost.
            string[] words = message.Split(' ');
            // The limit is the widest single word's width, cast down to an int.
            int narrow = (int)words.Max(word => font.MeasureString(word).X);
            Assert.Equal(words, message.Wrap(narrow, font).Split('\n'));
        }

        [Fact]
        public void EnterOnAPopupThatClosesItselfClosesOnlyThatPopup()
        {
            // This popup is pushed straight onto the private popup stack with BackPopup as its
            // action, so Enter on it must pop just that popup.
            var closing = new PopupEntry("Close?", EntryAction.BackPopup, EntryButtons.OK);
            game.Popups.Push(closing);
            game.Press(Keys.Enter);
            Assert.Empty(game.Popups);

            // Over the exit popup, the exit popup stays open.
            game.Press(Keys.Down, Keys.Down, Keys.Enter);
            // The closing popup now sits on top of the exit popup. Enter must pop only the top
            // popup and must not end the game.
            game.Popups.Push(closing);
            game.Press(Keys.Enter);
            Assert.Equal("Are you sure you want to exit?", game.Popups.Single().Message);
            Assert.Equal(GameState.InMenu, game.Menu.GameState);
        }

        [Fact]
        public void PlayGamePutsTheWorldIntoTheGameAndHidesTheMenu()
        {
            // Enter on "Play game" at index 0 starts the game. Each engine's Current instance must
            // then be one of the game's components.
            game.Press(Keys.Enter);

            Assert.Equal(GameState.In3DGame, game.Menu.GameState);
            Assert.False(game.Menu.Visible);
            Assert.Contains(Camera.Current, game.Game.Components);
            Assert.Contains(Map.Current, game.Game.Components);
            Assert.Contains(Character.Current, game.Game.Components);
            Assert.Contains(WorldSkyEngine.WorldSkyEngine.Current, game.Game.Components);
        }

        [Fact]
        public void SuspendResumesWhereItWasOrUnloadsAndPlayStartsAnew()
        {
            // Holding W moves the character, so a resumed game can be told apart from a new one by
            // its position.
            game.Press(Keys.Enter);
            game.Hold(Keys.W, 10);
            Vector3 stood = Character.Current.Position;

            // Escape during play opens the suspend popup and disables the character.
            game.Press(Keys.Escape);
            Assert.Equal(GameState.InSuspendMenu, game.Menu.GameState);
            Assert.Equal("Are you sure?", game.Popups.Peek().Message);
            Assert.False(Character.Current.Enabled);

            // No: back in the game, the character where it stood.
            game.Press(Keys.Escape);
            Assert.Equal(GameState.In3DGame, game.Menu.GameState);
            Assert.False(game.Menu.Visible);
            Assert.Empty(game.Popups);
            Assert.Equal(stood, Character.Current.Position);
            Assert.True(Character.Current.Enabled && Character.Current.Visible);

            // Yes: the world leaves the game and the main menu shows.
            game.Press(Keys.Escape, Keys.Enter);
            Assert.Equal(GameState.InMenu, game.Menu.GameState);
            Assert.True(game.Menu.Visible);
            Assert.DoesNotContain(Character.Current, game.Game.Components);

            // A new game puts the character back at the origin instead of where it stood.
            game.Press(Keys.Enter);
            Assert.Equal(GameState.In3DGame, game.Menu.GameState);
            Assert.Equal(Vector3.Zero, Character.Current.Position);
            Assert.True(Character.Current.Enabled && Character.Current.Visible);
        }
    }
}
