/*
 * Keeps a 3 by 3 grid of map tile models around one tile position and draws it through the current
 * camera. Each update calls SetRegion, which turns world X and Z into tile indices and asks
 * RefreshMap to fill each of the nine slots. RefreshMap reuses a model already held in the list,
 * either in another slot or among recently replaced tiles, before falling back to LoadMap, which
 * reads the model through the game's content manager. The first instance created is exposed
 * through Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using JalroDex.CameraEngine;
using JalroDex.Shared.Interfaces;
using JalroDex.Shared;

namespace JalroDex.MapEngine
{
    public class Map : Microsoft.Xna.Framework.DrawableGameComponent
    {
        #region Public properties
        #endregion

        #region Private properties
        private const int pX = 2500; //X difference between two maps
        private const int pZ = 2500; //Z difference between two maps
        private const float scale = 50.0f;

        private static Map _current = null;
        public static Map Current
        {
            get { return _current; }
        }

        #region Public methods
        #endregion

        #region Private methods
        /// <summary>
        /// Starts as nine nulls. Indices 0 to 8 are the visible grid, with slot = (dx + 1) * 3 +
        /// (dz + 1) for offsets dx and dz from -1 to 1 around the centre tile, so slot 4 is the
        /// centre. Entries from index 9 on hold replaced tiles for reuse.
        /// </summary>
        private List<Model> Maps = new List<Model>(new Model[9]);
        #endregion
        #endregion

        #region Constructor/Destructor
        public Map(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
            // Only the first instance becomes Current; later ones do not replace it.
            if (Map._current == null)
            {
                Map._current = this;
            }
        }
        #endregion

        #region XNA methods
        public override void Initialize()
        {
            #region Basic declaration
            #endregion
            base.Initialize();
        }

        protected override void LoadContent()
        {
            #region Load from content
            #endregion
            #region Declare from code

            #endregion
            base.LoadContent();
        }

        protected override void UnloadContent()
        {
            #region UnLoad from content
            #endregion
            #region UnLoad from code
            #endregion
            base.UnloadContent();
        }

        public void Move(int x, int z)
        {
            #region Move default camera
            #endregion
        }

        public void SetRegion(string name, int x, int z)
        {
            // Rounds half away from zero to the nearest tile: x = 3750 gives 1.5, so nx = 2, while
            // x = 1249 gives about 0.5 less and so nx = 0.
            int nx = Convert.ToInt32(Math.Round((double)x / Map.pX, 0, MidpointRounding.AwayFromZero));
            int nz = Convert.ToInt32(Math.Round((double)z / Map.pZ, 0, MidpointRounding.AwayFromZero));

            this.RefreshMap(0, name, nx - 1, nz - 1);
            this.RefreshMap(1, name, nx - 1, nz - 0);
            this.RefreshMap(2, name, nx - 1, nz + 1);

            this.RefreshMap(3, name, nx - 0, nz - 1);
            this.RefreshMap(4, name, nx - 0, nz - 0);
            this.RefreshMap(5, name, nx - 0, nz + 1);

            this.RefreshMap(6, name, nx + 1, nz - 1);
            this.RefreshMap(7, name, nx + 1, nz - 0);
            this.RefreshMap(8, name, nx + 1, nz + 1);
        }



        public void RefreshMap(int slot, string name, int x, int z)
        {
            // A slot is refreshed only when it is empty or when its model's MapInfo tag does not
            // match the requested name and coordinates. An empty slot always passes this test, so
            // a tile that failed to load is tried again on every call.
            if (Maps[slot] == null || !(Maps[slot].Tag as MapInfo).Equals(name, x, z))
            {
                if (Maps[slot] != null)
                {
                    // The replaced model goes to the end of the list so that a later move back can
                    // reuse it without loading.
                    this.Maps.Add(this.Maps[slot]);
                    // Caps the list at 20 entries: 9 slots plus up to 11 kept tiles. The oldest
                    // kept tiles, right after the slots, go first.
                    if (this.Maps.Count > 20)
                    {
                        this.Maps.RemoveRange(9, (this.Maps.Count - 20));
                    }
                }

                // Negative tile coordinates leave the slot empty.
                if (x >= 0 && z >= 0)
                {
                    // The search covers the visible slots too, so a tile that shifts from one slot
                    // to a neighbouring one is reused rather than loaded again.
                    foreach (Model map in this.Maps)
                    {
                        if (map != null && (map.Tag as MapInfo).Equals(name, x, z))
                        {
                            this.Maps[slot] = map;
                            return;
                        }
                    }
                    this.Maps[slot] = this.LoadMap(name, x, z);
                }
                else
                {
                    this.Maps[slot] = null;
                }
            }
        }

        public Model LoadMap(string name, int x, int z)
        {
            if (x >= 0 && z >= 0)
            {
                try
                {
                    // If the load throws, LoadMap returns null and the slot stays empty.
                    return this.Game.Content.Load<Model>(@".\Maps\" + name + @"\map-" + x + @"-" + z);
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        public override void Draw(GameTime gameTime)
        {
            #region Draw
            if (this.Visible)
            {
                // Only the visible slots are drawn; cached entries from index 9 on are not.
                for (int i = 0; i < 9; i++)
                {
                    if (Maps[i] != null)
                    {
                        Maps[i].DrawMap(Camera.Current);
                    }
                }
            }
            #endregion
            base.Draw(gameTime);
        }

        public override void Update(GameTime gameTime)
        {
            #region Update
            #endregion
            // Runs every frame with a fixed region at the origin, giving centre tile 0,0. The
            // slots with a -1 offset stay empty, and slots 4, 5, 7 and 8 hold tiles 0-0, 0-1, 1-0
            // and 1-1.
            this.SetRegion("Termisry", 0, 0);
            base.Update(gameTime);
        }
        #endregion
    }
}
