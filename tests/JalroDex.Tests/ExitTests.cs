/*
 * Tests the exit popup on the shared game. It sits in the "exit" collection, which ExitLast orders
 * after all others because confirming exit empties the game's components.
 */
using JalroDex.Shared.ScreenMenu;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JalroDex.Tests
{
    [Collection("exit")]
    public class ExitTests
    {
        readonly GameFixture game = GameFixture.Shared;

        public ExitTests()
        {
            game.ToMainMenu();
        }

        [Fact]
        public void ExitPopupBlocksTheMenuClosesOnEscapeAndEndsTheGameOnEnter()
        {
            // Starting from "Play game", two Downs select Exit and Enter opens its popup.
            game.Press(Keys.Down, Keys.Down, Keys.Enter);
            IPopupScreenEntry popup = game.Popups.Peek();
            Assert.Equal("Are you sure you want to exit?", popup.Message);
            Assert.Equal(EntryButtons.ApplyExit, popup.Buttons);

            // While the popup is open, Up keys leave the menu selection on Exit.
            game.Press(Keys.Up, Keys.Up);
            Assert.Equal(2, game.Selected);
            game.Press(Keys.Escape);
            Assert.Empty(game.Popups);

            // Enter reopens the popup from Exit, and a second Enter confirms it.
            game.Press(Keys.Enter);
            Assert.Single(game.Popups);
            game.Press(Keys.Enter);
            // Exiting unloads the game's content and components.
            Assert.Empty(game.Game.Components);
        }
    }
}
