/*
 * Main XNA game: the constructor sets the content folder and the graphics device manager, and
 * LoadContent builds the component set. Input and the screen manager join Components directly,
 * input with update order 0 and the screen manager with 99 for both update and draw. Camera, map,
 * character, sky and, on HiDef, a lens flare are registered with Game3dLoader, which numbers them
 * in that order but is not asked here to add them to Components. UnloadContent clears both
 * Components and the registry.
 */
using JalroDex.CameraEngine;
using JalroDex.CharacterEngine;
using JalroDex.InputEngine;
using JalroDex.MapEngine;
using JalroDex.Screen;
using JalroDex.WorldSkyEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JalroDex
{
    /// <summary>
    /// This is the main type for the JalroDex game.
    /// </summary>
    public class JalroDexGame : Game
    {
        public JalroDexGame()
        {
            Content.RootDirectory = Config.Game.ContentDir;
            Engine.DeviceManager = new GraphicsDeviceManager(this);
            Engine.DeviceManager.ApplyChanges();

            GraphicsDevice.Clear(Color.Aqua);
            // Runs before LoadContent has registered any component, so its initialization loop
            // finds the registry empty.
            Game3dLoader.Initialize();
        }

        protected override void LoadContent()
        {
            #region Input
            if (InputEngine.InputComponent.Current == null)
                new InputEngine.InputComponent(this);

            Components.Add(InputEngine.InputComponent.Current);
            InputEngine.InputComponent.Current.Initialize();
            InputEngine.InputComponent.Current.UpdateOrder = 0;
            #endregion

            #region Screen
            if (Screen.ScreenManager.Current == null)
            {
                new Screen.ScreenManager(this);
            }

            Components.Add(Screen.ScreenManager.Current);
            Screen.ScreenManager.Current.Initialize();
            // 99 places the screen manager after the gameplay components, which Game3dLoader
            // numbers from 0 and which reach at most 4 here.
            Screen.ScreenManager.Current.UpdateOrder = 99;
            Screen.ScreenManager.Current.DrawOrder = 99;
            #endregion

            #region Game
            if (Camera.Current == null)
            {
                new Camera(this);
            }

            // Adding a component here gives it the next update and draw order, so this sequence
            // (camera, map, character, sky) is also their run order.
            Game3dLoader.AddGameComponent(Camera.Current);

            if (Map.Current == null)
            {
                new Map(this);
            }

            Game3dLoader.AddGameComponent(Map.Current);

            if (Character.Current == null)
            {
                new Character(this);
            }

            Game3dLoader.AddGameComponent(Character.Current);

            if (WorldSkyEngine.WorldSkyEngine.Current == null)
            {
                new WorldSkyEngine.WorldSkyEngine(this);
            }

            Game3dLoader.AddGameComponent(WorldSkyEngine.WorldSkyEngine.Current);

            // The lens flare exists only on the HiDef profile; otherwise the sky receives the last
            // order handed out.
            if (GraphicsDevice.GraphicsProfile == GraphicsProfile.HiDef)
            {
                LensFlareComponent lensFlareComponent = new LensFlareComponent(this);
                Game3dLoader.AddGameComponent(lensFlareComponent);
            }

            

            #endregion
        }

        protected override void UnloadContent()
        {
            // Components is cleared first; once Dispose runs, Game3dLoader no longer holds the
            // components to enumerate.
            Components.Clear();
            Game3dLoader.Dispose();
        }

        protected override void Draw(GameTime gameTime)
        {
            Engine.DeviceManager.GraphicsDevice.Clear(Color.CornflowerBlue);
            base.Draw(gameTime);
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
