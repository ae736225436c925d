using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JalroDex.Shared.ScreenMenu;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("JalroDex.Tests.ExitLast", "JalroDex.Tests")]

namespace JalroDex.Tests
{
    /// <summary>
    /// One JalroDexGame for the whole test run, as Program starts it, stepped frame by frame.
    /// Keys go into MonoGame's own keyboard state, which Keyboard.GetState() reads.
    /// </summary>
    public sealed class GameFixture
    {
        static GameFixture shared;

        public static GameFixture Shared => shared ??= new GameFixture();

        readonly List<Keys> keys;

        public JalroDexGame Game { get; } = new JalroDexGame();

        public GameFixture()
        {
            // One Update a frame, so a held key acts once a frame.
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
            keys = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public Screen.ScreenManager Menu => Screen.ScreenManager.Current;

        public void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        public void Hold(Keys key, int frames)
        {
            keys.Add(key);
            Frame(frames);
            keys.Remove(key);
            Frame();
        }

        public void Press(params Keys[] sequence)
        {
            foreach (Keys key in sequence)
                Hold(key, 1);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public int Selected => Field<int>(Menu, "selectedEntry");
        public Stack<IScreen> Screens => Field<Stack<IScreen>>(Menu, "screensTrace");
        public Stack<IPopupScreenEntry> Popups => Field<Stack<IPopupScreenEntry>>(Menu, "popupsTrace");

        /// <summary>
        /// Brings the game back to the main menu with "Play game" selected, by the keys a player
        /// would press.
        /// </summary>
        public void ToMainMenu()
        {
            if (Menu.GameState == GameState.In3DGame)
                Press(Keys.Escape);
            if (Menu.GameState == GameState.InSuspendMenu)
                Press(Keys.Enter);
            while (Popups.Count > 0 || Screens.Count > 0)
                Press(Keys.Escape);
            Press(Keys.Up, Keys.Up, Keys.Up);
        }

    }

    /// <summary>
    /// Runs the "exit" collection last: ending the program unloads the shared game.
    /// </summary>
    public class ExitLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(collection => collection.DisplayName.EndsWith("exit"));
        }
    }
}
