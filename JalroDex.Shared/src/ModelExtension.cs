using JalroDex.Shared.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace JalroDex.Shared {
	/// <summary>
	/// Draws the character models and map tiles with the camera's view and projection.
	/// </summary>
	public static class ModelExtension {
		/// <summary>
		/// Draws the model placed at position, facing direction, with default lighting and fog.
		/// </summary>
		public static void DrawOnPosition(this Model model, Vector3 position, Vector3 direction, Vector3 up, ICamera camera) {
			// The bone transform comes first, then the character's world placement.
			model.DrawWithWorld(Matrix.CreateWorld(position, direction, up), camera);
		}

		/// <summary>
		/// Draws a map tile at its grid position: the MapInfo in the Tag gives the tile's grid
		/// Position, its size in samples and its Scale, so a tile spans (Width - 1) * Scale and
		/// its neighbours meet at its edges.
		/// </summary>
		public static void DrawMap(this Model model, ICamera camera) {
			var mapInfo = (MapInfo)model.Tag;
			model.DrawWithWorld(
				Matrix.CreateScale(mapInfo.Scale) *
				Matrix.CreateTranslation(
					mapInfo.Position.X * (mapInfo.Width - 1) * mapInfo.Scale,
					0,
					mapInfo.Position.Y * (mapInfo.Height - 1) * mapInfo.Scale),
				camera);
		}

		private static void DrawWithWorld(this Model model, Matrix world, ICamera camera) {
			// building transform for character
			Matrix[] transforms = new Matrix[model.Bones.Count];
			model.CopyAbsoluteBoneTransformsTo(transforms);

			// effects on character
			foreach (ModelMesh mesh in model.Meshes) {
				// Every mesh effect is cast to BasicEffect, so a model built with another effect
				// type throws here.
				foreach (BasicEffect effect in mesh.Effects) {
					effect.World = transforms[mesh.ParentBone.Index] * world;

					effect.View = camera.ViewMatrix;
					effect.Projection = camera.ProjectionMatrix;

					effect.EnableDefaultLighting();
					effect.PreferPerPixelLighting = true;

					// Fog runs from 1000 to 3200 units and fades to black.
					effect.FogEnabled = true;
					effect.FogColor = Vector3.Zero;
					effect.FogStart = 1000;
					effect.FogEnd = 3200;
				}
				mesh.Draw();
			}
		}
	}
}
