/*
 * Keeps a static registry of gameplay components that can be attached to or detached from a game's
 * component collection as one group. AddGameComponent registers a component and stamps it with the
 * next update and draw order, so registration sequence becomes run order. LoadTo and UnloadFrom
 * add or remove the whole set, Initialize calls each one's Initialize, and Suspend and Resume
 * toggle them in place. Dispose only empties the registry, after which UnloadFrom can no longer
 * find them.
 */
using Microsoft.Xna.Framework;

namespace JalroDex
{
    public static class Game3dLoader
    {
        /// <summary>
        /// Separate from Game.Components: being listed here alone does not make the game update or
        /// draw a component.
        /// </summary>
        static GameComponentCollection gamePlayComponents;

        static int updateOrder;
        static int drawOrder;

        static Game3dLoader()
        {
            gamePlayComponents = new GameComponentCollection();
            updateOrder = 0;
            drawOrder = 0;
        }

        /// <summary>
        /// The two counters advance independently: a plain GameComponent takes only an update slot,
        /// so adding a GameComponent and then a DrawableGameComponent gives the second UpdateOrder
        /// 1 and DrawOrder 0.
        /// </summary>
        public static void AddGameComponent(IGameComponent gameComponent)
        {
            gamePlayComponents.Add(gameComponent);
            if (gameComponent is GameComponent)
                (gameComponent as GameComponent).UpdateOrder = updateOrder++;
            if(gameComponent is DrawableGameComponent)
                (gameComponent as DrawableGameComponent).DrawOrder = drawOrder++;
        }

        public static void LoadTo(GameComponentCollection gameComponentCollection)
        {
            foreach (IGameComponent gc in gamePlayComponents)
            {
                gameComponentCollection.Add(gc);
            }
        }

        public static void UnloadFrom(GameComponentCollection gameComponentCollection)
        {
            foreach (IGameComponent gc in gamePlayComponents)
            {
                gameComponentCollection.Remove(gc);
            }
        }

        public static void Dispose()
        {
            gamePlayComponents.Clear();
        }

        /// <summary>
        /// JalroDexGame calls this from its constructor, before LoadContent registers anything, so
        /// there the loop runs over an empty registry.
        /// </summary>
        public static void Initialize()
        {
            // Initializing the gameComponents
            foreach (IGameComponent gc in gamePlayComponents)
            {
                gc.Initialize();
            }

            for (int i = 0; i < 1000000; i++) ;
        }

        /// <summary>
        /// Takes the world out of the running game: it stays in Game.Components, neither updated
        /// nor drawn, so Resume goes on where it was.
        /// </summary>
        internal static void Suspend()
        {
            foreach (IGameComponent gc in gamePlayComponents)
            {
                if (gc is GameComponent)
                    (gc as GameComponent).Enabled = false;
                if (gc is DrawableGameComponent)
                    (gc as DrawableGameComponent).Visible = false;
            }

            for (int i = 0; i < 1000000; i++) ;
        }

        /// <summary>
        /// Sets Enabled and Visible to true on every registered component, whatever their values
        /// were before Suspend.
        /// </summary>
        internal static void Resume()
        {
            foreach (IGameComponent gc in gamePlayComponents)
            {
                if (gc is GameComponent)
                    (gc as GameComponent).Enabled = true;
                if (gc is DrawableGameComponent)
                    (gc as DrawableGameComponent).Visible = true;
            }

            for (int i = 0; i < 1000000; i++) ;
        }    
    }
}
