/*
 * Tests the 3D world of the shared game: per-frame turning and moving of the character, the camera
 * that follows it, the map tiles loaded around a position with their MapInfo, MapInfo equality,
 * and the sky being drawn. Each constructor goes back to the main menu and presses Enter, so every
 * test starts a new game with the character at the origin facing +X.
 */
using System.Collections.Generic;
using JalroDex.CameraEngine;
using JalroDex.CharacterEngine;
using JalroDex.MapEngine;
using JalroDex.Shared;
using JalroDex.Shared.ScreenMenu;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace JalroDex.Tests
{
    [Collection("game")]
    public class WorldTests
    {
        /// <summary>
        /// Turn is the rotation per frame of a held turn key, so twenty frames turn the character
        /// by pi/4.
        /// </summary>
        const float Turn = MathHelper.PiOver4 / 20.0f;

        readonly GameFixture game = GameFixture.Shared;

        public WorldTests()
        {
            game.ToMainMenu();
            game.Press(Keys.Enter);
            Assert.Equal(GameState.In3DGame, game.Menu.GameState);
        }

        /// <summary>
        /// Positions are compared within 1e-4 to absorb float error from adding up per-frame steps.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual)
        {
            Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);
        }

        [Fact]
        public void KeysTurnAndMoveTheCharacterAndTheCameraFollows()
        {
            Character character = Character.Current;
            Assert.Same(character, Character.Active);

            // Left rotates the direction about Y by Turn each frame, and D rotates it back by the
            // same amount, so four frames of each cancel out.
            game.Hold(Keys.Left, 4);
            Near(Vector3.Transform(Vector3.UnitX, Matrix.CreateRotationY(4 * Turn)), character.Direction);
            game.Hold(Keys.D, 4);
            Near(Vector3.UnitX, character.Direction);

            // The expected positions trace the per-frame speeds. W moves 0.14 a frame along the
            // direction, so 10 frames give 1.4. Down moves 0.11 a frame back, giving 1.4 - 1.1 =
            // 0.3. Q and E move 0.1 a frame along -Z and +Z.
            game.Hold(Keys.W, 10);
            Near(new Vector3(1.4f, 0, 0), character.Position);
            game.Hold(Keys.Down, 10);
            Near(new Vector3(0.3f, 0, 0), character.Position);
            game.Hold(Keys.Q, 5);
            Near(new Vector3(0.3f, 0, -0.5f), character.Position);
            game.Hold(Keys.E, 10);
            Near(new Vector3(0.3f, 0, 0.5f), character.Position);

            // The camera's ObjectPosition is the character's position.
            Near(character.Position, Camera.Current.ObjectPosition);
            // The view looks at the character, lifted 2 units, from 1 unit behind it.
            Near(new Vector3(0, 0, -1), Vector3.Transform(character.Position + 2 * Vector3.Up, Camera.Current.ViewMatrix));
        }

        [Fact]
        public void TheTilesAroundTheOriginLoadWithTheirMapInfo()
        {
            // Maps is Map's private list of nine slots. A slot holds the tile at centre + (dx, dy)
            // in index 4 + 3 * dx + dy; for example, tile 1-0 lands in 4 + 3 = 7.
            List<Model> slots = GameFixture.Field<List<Model>>(Map.Current, "Maps");

            // Slots 4, 5, 7 and 8 hold tiles 0-0, 0-1, 1-0 and 1-1; the others lie at -1.
            var expected = new Dictionary<int, Point> { [4] = new Point(0, 0), [5] = new Point(0, 1), [7] = new Point(1, 0), [8] = new Point(1, 1) };
            for (int slot = 0; slot < 9; slot++)
            {
                if (!expected.ContainsKey(slot))
                {
                    Assert.Null(slots[slot]);
                    continue;
                }
                MapInfo info = Assert.IsType<MapInfo>(slots[slot].Tag);
                // Equals(region, point) matches on region and grid position only.
                Assert.True(info.Equals("Termisry", expected[slot]));
                // Every tile is 51 by 51 samples, with one height per sample.
                Assert.Equal(51, info.Width);
                Assert.Equal(51, info.Height);
                Assert.Equal(51 * 51, info.HeightMap.Length);
                // A tile spans 2500 units, as far as Map puts the tiles apart.
                Assert.Equal(2500f, (info.Width - 1) * info.Scale);
            }

            // LoadMap gives null for a tile that does not exist, both past the far edge and at a
            // negative grid index.
            Assert.Null(Map.Current.LoadMap("Termisry", 5, 5));
            Assert.Null(Map.Current.LoadMap("Termisry", -1, 0));
        }

        [Fact]
        public void SetRegionCentresOnTheNearestTileAndEmptiesSlotsThatLeaveTheMap()
        {
            List<Model> slots = GameFixture.Field<List<Model>>(Map.Current, "Maps");

            // 1300 is past the middle of tile 0, so tile 1-1 is the centre and 0-0 the corner.
            Map.Current.SetRegion("Termisry", 1300, 1300);
            // With 1-1 at the centre, slot 0 (dx = -1, dy = -1) holds tile 0-0.
            Assert.True((slots[4].Tag as MapInfo).Equals("Termisry", 1, 1));
            Assert.True((slots[0].Tag as MapInfo).Equals("Termisry", 0, 0));

            // Back at the origin the corner slot lies at -1 and is drawn empty; refreshing again
            // keeps no more tiles.
            Map.Current.SetRegion("Termisry", 0, 0);
            Assert.Null(slots[0]);
            // Repeating SetRegion at the same position must not add slots to the list.
            int count = slots.Count;
            Map.Current.SetRegion("Termisry", 0, 0);
            Assert.Equal(count, slots.Count);
        }

        [Fact]
        public void MapInfoEqualsByRegionAndPositionOnly()
        {
            // Two MapInfos are equal when region and position match, whatever their heights, scale
            // and size. X and Y are not interchangeable.
            var info = new MapInfo("Termisry", new Point(1, 2), new float[4], 50, 2, 2);

            Assert.Equal(info, new MapInfo("Termisry", new Point(1, 2), new float[9], 10, 3, 3));
            Assert.NotEqual(info, new MapInfo("Termisry", new Point(2, 1), new float[4], 50, 2, 2));
            Assert.NotEqual(info, new MapInfo("Other", new Point(1, 2), new float[4], 50, 2, 2));
            Assert.True(info.Equals("Termisry", 1, 2));
            Assert.False(info.Equals("Termisry", 2, 1));
            Assert.False(info.Equals((object)null));
        }

        [Fact]
        public void TheSkyIsInTheGameAndDrawn()
        {
            WorldSkyEngine.WorldSkyEngine sky = WorldSkyEngine.WorldSkyEngine.Current;
            Assert.Contains(sky, game.Game.Components);
            Assert.True(sky.Visible);

            // Looking away from the ground tiles, the sky texture's colour fills the top of the view.
            game.Hold(Keys.A, 80);
            // An extra frame draws the final view before the back buffer is read.
            game.Frame();
            GraphicsDevice device = game.Game.GraphicsDevice;
            var pixels = new Color[device.PresentationParameters.BackBufferWidth * device.PresentationParameters.BackBufferHeight];
            device.GetBackBufferData(pixels);
            // Pixels are row-major, so width * 10 + 10 is column 10 of row 10, near the top-left
            // corner of the view.
            Color top = pixels[device.PresentationParameters.BackBufferWidth * 10 + 10];
            Assert.InRange(top.B, 200, 255);
            Assert.InRange(top.R, 100, 170);
        }
    }
}
