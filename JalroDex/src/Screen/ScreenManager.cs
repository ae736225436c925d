/*
 * Runs the game's menu layer: a root screen, a stack of screens entered through links, and a stack
 * of popups drawn over them. A parallel stack remembers which entry was selected before each link,
 * so going back restores the selection. Update turns each new key press into a selection move,
 * Enter or Cancel, depending on GameState. Enter and Cancel call RunAction, which changes
 * GameState and hands the 3D world to Game3dLoader. Draw renders the current screen and the top
 * popup from the same state. Initialize creates the stacks and LoadContent loads the menus, so
 * both must run before the first Update or Draw.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using JalroDex.Shared.ScreenMenu;
using JalroDex.Shared.ScreenMenu.Entities;
using JalroDex.CharacterEngine;
using JalroDex.CameraEngine;
using JalroDex.MapEngine;

namespace JalroDex.Screen
{
    /// <summary>
    /// As a DrawableGameComponent, the Game calls its Update each frame while it is Enabled and its
    /// Draw while it is Visible. StartGame and HideMenu switch Visible off; the in-game Escape
    /// switches it back on.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// Holds the first ScreenManager constructed; the constructor leaves it unchanged for any
        /// later instance.
        /// </summary>
        private static ScreenManager _current;

        /// <summary>
        /// Popups open above the current screen. Only the top one is drawn and takes Enter or
        /// Escape, and while any is open, selection moves on the screen are ignored.
        /// </summary>
        private Stack<IPopupScreenEntry> popupsTrace;
        /// <summary>
        /// Screens entered through link entries. When it is empty, the current screen is
        /// rootScreen.
        /// </summary>
        private Stack<IScreen> screensTrace;
        /// <summary>
        /// Holds the selectedEntry saved at each link push. It is pushed and popped only together
        /// with screensTrace, so both stacks always have the same count.
        /// </summary>
        private Stack<int> entriesTrace;
        /// <summary>
        /// Loaded once and pushed each time the running game is suspended, so the same instance is
        /// reused for every suspend.
        /// </summary>
        private IPopupScreenEntry suspendPopup = null;

        private IScreen rootScreen = null;

        /// <summary>
        /// Index into the current screen's Entries. It is reset to 0 on entering a screen and
        /// restored on going back. SelectNext and SelectPrevious keep it between 0 and Count-1, and
        /// it stays 0 when Entries is empty.
        /// </summary>
        private int selectedEntry = 0;

        Texture2D menuBackgroundTexture;
        Texture2D messageGradientTexture;
        SpriteFont spriteFont;

        /// <summary>
        /// The last keyboard state that differed from the one before. Comparing against it gives
        /// key-press edges, so holding a key acts only once.
        /// </summary>
        KeyboardState previousCurrentKeyboardState;

        public static ScreenManager Current
        {
            get
            {
                return _current;
            }
        }

        public ScreenManager(Game game)
            : base(game)
        {
            if (_current == null)
            {
                _current = this;
            }
        }

        /// <summary>
        /// Only this class sets it, in Update and RunAction. Draw and Update both branch on it.
        /// </summary>
        public GameState GameState { get; private set; }

        #region Properties

        /// <summary>
        /// Null until LoadContent has set rootScreen.
        /// </summary>
        private IScreen currentScreen
        {
            get
            {
                if (screensTrace.Count > 0)
                    return screensTrace.Peek();
                return rootScreen;
            }
        }

        /// <summary>
        /// Null when no popup is open, which the input and draw methods use as their "no popup"
        /// test.
        /// </summary>
        private IPopupScreenEntry currentPopup
        {
            get
            {
                if (popupsTrace.Count > 0)
                    return popupsTrace.Peek();
                return null;
            }
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            // On a DrawableGameComponent, base.Initialize also calls LoadContent, so content is
            // loaded before the stacks below exist. LoadContent must therefore not touch them.
            base.Initialize();

            popupsTrace = new Stack<IPopupScreenEntry>();
            screensTrace = new Stack<IScreen>();
            entriesTrace = new Stack<int>();
            selectedEntry = 0;
        }
        protected override void LoadContent()
        {
            // Paths are relative to the content manager's root. The two menu assets further down
            // are loaded as IScreen and IPopupScreenEntry, so the content pipeline must produce
            // those types.
            menuBackgroundTexture = Game.Content.Load<Texture2D>(@"Interface\Textures\MenuBackground");
            messageGradientTexture = Game.Content.Load<Texture2D>(@"Interface\Textures\MessageGradient");
            spriteFont = Game.Content.Load<SpriteFont>(@"Interface\Fonts\MenuFont");

            // Root screen.
            rootScreen = Game.Content.Load<IScreen>(@"menu");
            suspendPopup = Game.Content.Load<IPopupScreenEntry>(@"suspendMenu");
            
            base.LoadContent();
        }
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Draw(GameTime gameTime)
        {
            // During the 3D game this component draws nothing and leaves the device state alone.
            if (GameState != GameState.In3DGame)
            {
                switch (GameState)
                {
                    case GameState.InMenu:
                        DrawScreen(currentScreen);
                        DrawPopup(currentPopup);
                        break;
                    // Only the popup is drawn here, with no menu background beneath it.
                    case GameState.InSuspendMenu:
                        DrawPopup(currentPopup);
                        break;
                    case GameState.LoadingNewGame:
                        DrawLoadingScreen();
                        break;
                    case GameState.LoadingGame:
                        DrawLoadingScreen();
                        break;
                    case GameState.SuspendingGame:
                        DrawLoadingScreen();
                        break;
                    case GameState.UnloadingGame:
                        DrawLoadingScreen();
                        break;
                }

                // SpriteBatch.Begin changes the blend, depth and sampler states. These lines
                // restore values suited to 3D drawing, so later drawing does not inherit the 2D
                // settings.
                GraphicsDevice.BlendState = BlendState.Opaque;
                GraphicsDevice.DepthStencilState = DepthStencilState.Default;
                GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the background and centres the text on the screen. With a 720-high viewport and
        /// LineSpacing 30, middle is 360 and the text's top sits at 345.
        /// </summary>
        private void DrawLoadingScreen()
        {
            DrawBackgroundScreen();

            int middle = GraphicsDevice.Viewport.Height / 2;

            string loadingString = "Loading";
            // Each draw helper makes its own SpriteBatch and disposes it when done, so no batch
            // state is carried between helpers.
            using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
            {
                spriteBatch.Begin();
                spriteBatch.DrawString(
                    spriteFont,
                    loadingString,
                    new Vector2(GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(loadingString).X / 2, middle - spriteFont.LineSpacing / 2),
                    Color.White
                    );
                spriteBatch.End();
            }
        }

        private void DrawBackgroundScreen()
        {
            using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
            {
                spriteBatch.Begin();
                spriteBatch.Draw(
                    menuBackgroundTexture,
                    new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height),
                        Color.White
                    );
                spriteBatch.End();
            }
        }

        /// <summary>
        /// A null screen draws nothing, not even the background.
        /// </summary>
        private void DrawScreen(IScreen screen)
        {
            if (screen != null)
            {
                DrawBackgroundScreen();

                // The title's top is at a sixth of the height plus half a line. With height 720
                // and LineSpacing 30, that is 120 + 15 = 135.
                int top = GraphicsDevice.Viewport.Height / 6;

                using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
                {
                    spriteBatch.Begin();

                    if (screen.Title != null)
                    {
                        spriteBatch.DrawString(
                            spriteFont,
                            screen.Title,
                            new Vector2(
                                GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(screen.Title).X / 2,
                                top + spriteFont.LineSpacing / 2),
                            Color.White
                            );
                    }

                    spriteBatch.End();
                }

                // The counter grows for every entry, including ones whose Name is null, so the
                // positions drawn match selectedEntry's indices into Entries.
                int i = 0;
                foreach (IScreenEntry entry in screen.Entries)
                {
                    DrawScreenEntry(entry, i++);
                }
            }
        }

        private void DrawScreenEntry(IScreenEntry entry, int order)
        {
            // Changeable entries go to their own method, which renders Name in the same place and
            // colours as here.
            if (entry is IChangeableScreenEntry)
                DrawChangeableScreenEntry(entry as IChangeableScreenEntry, order);
            else
            {
                // Entries start two lines below a sixth of the height, one LineSpacing apart. With
                // height 720 and LineSpacing 30, entry 0 is at y 180 and entry 2 at 240.
                int middle = GraphicsDevice.Viewport.Height / 6 + spriteFont.LineSpacing * 2;

                using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
                {
                    spriteBatch.Begin();
                    if (entry.Name != null)
                    {
                        // The entry whose position equals selectedEntry is yellow; all others are
                        // white.
                        if (selectedEntry == order)
                        {
                            spriteBatch.DrawString(
                                spriteFont,
                                entry.Name,
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(entry.Name).X / 2,
                                    middle + spriteFont.LineSpacing * order),
                                Color.Yellow
                                );
                        }
                        else
                        {
                            spriteBatch.DrawString(
                                spriteFont,
                                entry.Name,
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(entry.Name).X / 2,
                                    middle + spriteFont.LineSpacing * order),
                                Color.White
                                );
                        }
                    }
                    spriteBatch.End();
                }
            }
        }

        private void DrawChangeableScreenEntry(IChangeableScreenEntry changeableEntry, int order)
        {
            // Same layout as plain entries, so both kinds of entry line up in one column.
            int middle = GraphicsDevice.Viewport.Height / 6 + spriteFont.LineSpacing * 2;

            using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
            {
                spriteBatch.Begin();
                if (changeableEntry.Name != null)
                {
                    if (selectedEntry == order)
                    {
                        spriteBatch.DrawString(
                            spriteFont,
                            changeableEntry.Name,
                            new Vector2(
                                GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(changeableEntry.Name).X / 2,
                                middle + spriteFont.LineSpacing * order),
                            Color.Yellow
                            );
                    }
                    else
                    {
                        spriteBatch.DrawString(
                            spriteFont,
                            changeableEntry.Name,
                            new Vector2(
                                GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(changeableEntry.Name).X / 2,
                                middle + spriteFont.LineSpacing * order),
                            Color.White
                            );
                    }
                }
                spriteBatch.End();
            }
        }

        private void DrawPopup(IPopupScreenEntry popupEntry)
        {
            if (popupEntry != null)
            {
                // k = 5 splits the viewport into fifths: the box starts a fifth in from the left
                // and top and is three fifths wide. Y, half a line, is the gap between parts.
                int k, Y;
                k = 5;
                Y = spriteFont.LineSpacing / 2;

                // Three fifths minus one fifth leaves two fifths for text. With width 1280, the
                // box is 768 wide at x 256 and text wraps at 512, keeping a margin inside the box.
                int maxWidth = GraphicsDevice.Viewport.Width * (k - 2) / k - (GraphicsDevice.Viewport.Width) / k;
                // The message is wrapped once at spaces, and the same wrapped string is both
                // measured for height and drawn. A null message skips both steps.
                string message = popupEntry.Message != null ? popupEntry.Message.Wrap(maxWidth, spriteFont) : null;

                // The box height is a top gap Y plus, for each part present, its height and one
                // more Y. With LineSpacing 30 and a title plus a 30-high message, that gives 15 +
                // 45 + 45 = 105 before any button lines.
                int messageHeight = Y;
                if (popupEntry.Title != null) messageHeight += spriteFont.LineSpacing + Y;
                if (popupEntry.Message != null) messageHeight += (int)System.Math.Ceiling(spriteFont.MeasureString(message).Y) + Y;
                // These compare the enum's underlying order: each threshold that Buttons passes
                // adds one more line slot for the help text.
                if (popupEntry.Buttons > EntryButtons.None) messageHeight += spriteFont.LineSpacing + Y;
                if (popupEntry.Buttons > EntryButtons.A) messageHeight += spriteFont.LineSpacing + Y;
                if (popupEntry.Buttons > EntryButtons.ABC) messageHeight += spriteFont.LineSpacing + Y;

                using (SpriteBatch spriteBatch = new SpriteBatch(GraphicsDevice))
                {
                    spriteBatch.Begin();

                    // The gradient is tinted light grey and stretched over the box computed above.
                    spriteBatch.Draw(
                        messageGradientTexture,
                        new Rectangle(
                            GraphicsDevice.Viewport.Width / k,
                            GraphicsDevice.Viewport.Height / k,
                            GraphicsDevice.Viewport.Width * (k - 2) / k,
                            messageHeight),
                        new Color(200, 200, 200)
                        );

                    // A running offset from the box's top, advanced by the same amounts as
                    // messageHeight, so each part lands in the slot reserved for it.
                    int messageBuildY = Y;

                    if (popupEntry.Title != null)
                    {
                        spriteBatch.DrawString(
                            spriteFont,
                            popupEntry.Title,
                            new Vector2(
                                GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(popupEntry.Title).X / 2,
                                GraphicsDevice.Viewport.Height / k + messageBuildY),
                            Color.White
                            );
                        messageBuildY += spriteFont.LineSpacing + Y;
                    }

                    if (popupEntry.Message != null)
                    {
                        spriteBatch.DrawString(
                            spriteFont,
                            message,
                            new Vector2(
                                GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(message).X / 2,
                                GraphicsDevice.Viewport.Height / k + messageBuildY),
                            Color.White
                            );
                        // The message's real wrapped height is rounded up, so a multi-line message
                        // pushes the button help down by its full height.
                        messageBuildY += (int)System.Math.Ceiling(spriteFont.MeasureString(message).Y) + Y;
                    }

                    // Help text is picked by exact value; any Buttons value not listed here draws
                    // no help. Multi-line strings are centred by their widest line, and each line
                    // starts at the same x.
                    switch (popupEntry.Buttons)
                    {
                        case EntryButtons.A:
                            spriteBatch.DrawString(
                                spriteFont,
                                @"A button, Space, Enter = ok",
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(@"A button, Space, Enter = ok").X / 2,
                                    GraphicsDevice.Viewport.Height / k + messageBuildY),
                                Color.White
                                );
                            break;
                        case EntryButtons.AB:
                            const string ButtonsABString = "A button, Space, Enter = ok\nB button, Esc = cancel";
                            spriteBatch.DrawString(
                                spriteFont,
                                ButtonsABString,
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(ButtonsABString).X / 2,
                                    GraphicsDevice.Viewport.Height / k + messageBuildY),
                                Color.White
                                );
                            break;
                        case EntryButtons.ABC:
                            const string ButtonsABCString = "A button, Space, Enter = yes\nB button, Esc = no";
                            spriteBatch.DrawString(
                                spriteFont,
                                ButtonsABCString,
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(ButtonsABCString).X / 2,
                                    GraphicsDevice.Viewport.Height / k + messageBuildY),
                                Color.White
                                );
                            break;
                        case EntryButtons.ABCw:
                            const string ButtonsCABString = "A button, Space, Enter = yea\nB button, Esc = no\nC button, Esc = cancel?";
                            spriteBatch.DrawString(
                                spriteFont,
                                ButtonsCABString,
                                new Vector2(
                                    GraphicsDevice.Viewport.Width / 2 - spriteFont.MeasureString(ButtonsCABString).X / 2,
                                    GraphicsDevice.Viewport.Height / k + messageBuildY),
                                Color.White
                                );
                            break;
                    }

                    spriteBatch.End();
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Nothing is handled unless the whole keyboard state differs from the stored one. The
            // stored state is also updated only then, further down.
            KeyboardState keyboardState = Keyboard.GetState();

            if (keyboardState != previousCurrentKeyboardState)
            {
                if (GameState != GameState.In3DGame)
                {
                    // Menu navigation and actions
                    switch (GameState)
                    {
                        case GameState.InMenu:
                            // Several keys that change in one state are handled in this order: Up,
                            // Down, Left, Right, Escape, Enter.
                            if (keyboardState.IsKeyDown(Keys.Up) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Up))
                            {
                                SelectPrevious();
                            }
                            if (keyboardState.IsKeyDown(Keys.Down) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Down))
                            {
                                SelectNext();
                            }
                            if (keyboardState.IsKeyDown(Keys.Left) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Left))
                            {
                                DecrementSelected();
                            }
                            if (keyboardState.IsKeyDown(Keys.Right) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Right))
                            {
                                IncrementSelected();
                            }

                            if (keyboardState.IsKeyDown(Keys.Escape) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Escape))
                            {
                                Cancel();
                            }
                            if (keyboardState.IsKeyDown(Keys.Enter) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Enter))
                            {
                                Enter();
                            }

                            break;
                        // Cancel pops the suspend popup. GameState is then InSuspendMenu rather
                        // than InMenu, so StartGame takes the LoadingGame path: it only resumes
                        // the world and ends in In3DGame.
                        case GameState.InSuspendMenu:
                            if (keyboardState.IsKeyDown(Keys.Escape) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Escape))
                            {
                                // No: the popup closes and the suspended game resumes.
                                Cancel();
                                RunAction(EntryAction.StartGame);
                            }
                            if (keyboardState.IsKeyDown(Keys.Enter) &&
                                previousCurrentKeyboardState.IsKeyUp(Keys.Enter))
                            {
                                // Runs the suspend popup's own Action through Enter, then pops the
                                // popup if that action left it on top.
                                Enter();
                            }

                            break;
                        case GameState.LoadingNewGame:
                            DrawLoadingScreen();
                            break;
                        case GameState.LoadingGame:
                            DrawLoadingScreen();
                            break;
                    }
                }
                else
                {
                    // Open Menu in game
                    if (keyboardState.IsKeyDown(Keys.Escape) &&
                        previousCurrentKeyboardState.IsKeyUp(Keys.Escape))
                    {
                        // SuspendingGame holds only while Game3dLoader.Suspend runs; by the end of
                        // this Update the state is InSuspendMenu. Visible turns Draw back on so
                        // the popup appears.
                        GameState = GameState.SuspendingGame;

                        Game3dLoader.Suspend();
                        popupsTrace.Push(suspendPopup);
                        Visible = true;

                        GameState = GameState.InSuspendMenu;
                    }
                }
                // Stored inside the changed-state branch, so the next press is judged against the
                // last differing state.
                previousCurrentKeyboardState = keyboardState;
            }

            base.Update(gameTime);
        }

        private void IncrementSelected()
        {
            if (currentPopup != null) return;
            if (0 <= selectedEntry && selectedEntry < currentScreen.Entries.Count())
            {
                IScreenEntry entry = currentScreen.Entries.ElementAt(selectedEntry);

            }
        }
        private void DecrementSelected()
        {
            if (currentPopup != null) return;
            if (0 <= selectedEntry && selectedEntry < currentScreen.Entries.Count())
            {
                IScreenEntry entry = currentScreen.Entries.ElementAt(selectedEntry);

            }

        }

        private void Enter()
        {
            if (currentPopup != null)
            {
                // The action runs before the pop. An action that pops the popup itself, as
                // BackPopup does, leaves it off the top, and then it is not popped again.
                IPopupScreenEntry popup = currentPopup;
                RunAction(popup.Action);
                if (currentPopup == popup)
                    popupsTrace.Pop();
                return;

            }
            // The range check covers an empty Entries and any index left over from another screen.
            if (0 <= selectedEntry && selectedEntry < currentScreen.Entries.Count())
            {
                IScreenEntry entry = currentScreen.Entries.ElementAt(selectedEntry);
                if (entry is IPopupScreenEntry)
                {
                    IPopupScreenEntry popupEntry = entry as IPopupScreenEntry;
                    // A popup entry only opens; its action runs on the next Enter while it is on
                    // top.
                    popupsTrace.Push(popupEntry);
                }
                else if (entry is ILinkScreenEntry && (entry as ILinkScreenEntry).NextScreen != null)
                {
                    ILinkScreenEntry linkEntry = entry as ILinkScreenEntry;
                    // The current index is saved before the push so that BackScreen can restore
                    // the selection on the parent screen.
                    entriesTrace.Push(selectedEntry);
                    screensTrace.Push(linkEntry.NextScreen);
                    selectedEntry = 0;
                }
                else if (entry is IActionScreenEntry)
                {
                    IActionScreenEntry actionEntry = entry as IActionScreenEntry;
                    RunAction(actionEntry.Action);
                }
            }
        }
        /// <summary>
        /// A popup closes first. With none open, this goes back one screen, and at the root screen
        /// it does nothing.
        /// </summary>
        private void Cancel()
        {
            if (currentPopup != null)
            {
                popupsTrace.Pop();
                return;
            }

            if (screensTrace.Count > 0)
            {
                RunAction(EntryAction.BackScreen);
            }
        }
        private void SelectNext()
        {
            if (currentPopup != null) return;
            // The upper bound is Count-1, so with zero entries the index stays at 0.
            if (selectedEntry < currentScreen.Entries.Count() - 1)
            {
                ++selectedEntry;
            }
        }
        private void SelectPrevious()
        {
            if (currentPopup != null) return;
            if (selectedEntry > 0)
            {
                --selectedEntry;
            }
        }

        /// <summary>
        /// The single place where the menu's actions change GameState, visibility and the stacks.
        /// Both Enter and Cancel, and the suspend-menu Escape, come through here.
        /// </summary>
        private void RunAction(EntryAction Action)
        {
            switch (Action)
            {
                case EntryAction.ExitGame:
                    Game.Exit();
                    break;
                case EntryAction.HideMenu:
                    // Only visibility changes; GameState stays as it was, so Update still handles
                    // menu keys.
                    Visible = false;
                    break;
                case EntryAction.BackPopup:
                    // Pops the top popup directly; Enter then sees the popup is gone and does not
                    // pop again.
                    popupsTrace.Pop();
                    break;
                case EntryAction.StartGame:
                    // From InMenu this loads a new world (LoadingNewGame); from any other state,
                    // such as InSuspendMenu, it resumes the existing one (LoadingGame).
                    if (GameState == GameState.InMenu)
                        GameState = GameState.LoadingNewGame;
                    else
                        GameState = GameState.LoadingGame;
                    // Components are added before Initialize so the world runs inside
                    // Game.Components. A suspended world is still there, and Resume lets it run
                    // again, as it does a new one, which an earlier suspend may have left stopped.
                    if (GameState == GameState.LoadingNewGame)
                    {
                        Game3dLoader.LoadTo(Game.Components);
                        Game3dLoader.Initialize();
                    }
                    Game3dLoader.Resume();
                    // The menu is hidden and the state becomes In3DGame, so Draw skips the menu
                    // and Update watches only for Escape.
                    Visible = false;
                    GameState = GameState.In3DGame;
                    break;
                case EntryAction.BackScreen:
                    // At the root screen nothing is popped. Otherwise the screen and its saved
                    // index come off together, restoring the parent's selection.
                    if (screensTrace.Count > 0)
                    {
                        screensTrace.Pop();
                        selectedEntry = entriesTrace.Pop();
                    }
                    break;
                case EntryAction.UnloadGame:
                    // UnloadingGame lasts only while Game3dLoader.UnloadFrom runs; the state is
                    // InMenu afterwards.
                    GameState = GameState.UnloadingGame;
                    Game3dLoader.UnloadFrom(Game.Components);
                    GameState = GameState.InMenu;
                    break;
            }
        }

        #endregion
    }
}
