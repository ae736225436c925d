/*
 * Builds and manages a fixed set of gameplay components (camera, map, character) for one Game,
 * apart from the input component. InitializeGameComponents creates any missing instances, adds
 * input to the game with update order 0, then adds, initializes and numbers the gameplay ones.
 * TerminateGame, which SuspendGame also uses, removes them from Game.Components, while
 * ActivateGame initializes them again and adds them back; the list is kept, so the same instances
 * return.
 */
using System.Collections.Generic;
using JalroDex.CameraEngine;
using JalroDex.CharacterEngine;
using JalroDex.InputEngine;
using JalroDex.MapEngine;
using Microsoft.Xna.Framework;

namespace JalroDex
{
    public class GameLoader
    {
        private readonly Game Game;
        /// <summary>
        /// Holds only the gameplay components; input goes straight into Game.Components, so Resume,
        /// Suspend and Terminate never touch it.
        /// </summary>
        private List<IGameComponent> GameComponents;
        public GameLoader(Game game)
        {
            Game = game;
            GameComponents = new List<IGameComponent>();
        }

        #region INITIALIZERS

        public void InitializeScreen()
        {
        }

        public void StartScreenManager()
        {
        }

        public void InitializeGameComponents()
        {
            

            // The new instance is not kept here; the next lines read it back through Current.
            if (InputComponent.Current == null)
                new InputComponent(Game);

            Game.Components.Add(InputComponent.Current);
            InputComponent.Current.Initialize();
            InputComponent.Current.UpdateOrder = 0;

            if (Camera.Current == null)
            {
                new Camera(Game);
            }

            GameComponents.Add(Camera.Current);
            if (Map.Current == null)
            {
                new Map(Game);
            }

            GameComponents.Add(Map.Current);
            if (Character.Current == null)
            {
                new Character(Game);
            }

            GameComponents.Add(Character.Current);

            // Update order starts at 1 because input took 0 above, so input updates ahead of the
            // gameplay components.
            int updateOrder = 1;
            int drawOrder = 0;

            foreach (IGameComponent gc in GameComponents)
            {
                Game.Components.Add(gc);
                gc.Initialize();
                if (gc is GameComponent)
                    (gc as GameComponent).UpdateOrder = updateOrder++;
                if (gc is DrawableGameComponent)
                    (gc as DrawableGameComponent).DrawOrder = drawOrder++;
            }
        }


        public void InitializeGame()
        {
            foreach (IGameComponent gc in GameComponents)
            {
                gc.Initialize();
            }
        }
        public void ResumeGame()
        {
            foreach (IGameComponent gc in GameComponents)
            {
                Game.Components.Add(gc);
            }
        }

        public void SuspendGame()
        {
            TerminateGame();
        }

        public void TerminateGame()
        {
            foreach (IGameComponent gc in GameComponents)
            {
                Game.Components.Remove(gc);
            }
        }

        /// <summary>
        /// Initialize runs before the re-add, so activating after TerminateGame calls Initialize
        /// again on instances already initialized once.
        /// </summary>
        public void ActivateGame()
        {
            InitializeGame();
            ResumeGame();
        }

        public void InitializeScreen5()
        {
        }

        public void InitializeScreen6()
        {
        }

        public void InitializeScreen7()
        {
        }

        public void InitializeScreen8()
        {
        }

        public void InitializeScreen9()
        {
        }

        public void InitializeScreen10()
        {
        }

        public void InitializeScreen11()
        {
        }

        public void InitializeScreen12()
        {
        }

        public void InitializeScreen13()
        {
        }

        public void InitializeScreen14()
        {
        }

        public void InitializeScreen15()
        {
        }

        public void InitializeScreen16()
        {
        }

        public void InitializeScreen17()
        {
        }


        #endregion
    }
}
