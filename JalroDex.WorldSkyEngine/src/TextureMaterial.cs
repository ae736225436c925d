/*
 * Holds a sky texture with a UV tiling factor; WorldSkyEngine builds one at load time and reads
 * only its texture when drawing.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace JalroDex.WorldSkyEngine
{
    public class TextureMaterial
    {
        private Texture2D texture;
        public Texture2D Texture { get { return texture; } set { texture = value; } }

        private Vector2 uvTile;
        public Vector2 UVTile { get { return uvTile; } set { uvTile = value; } }

        /// <summary>
        /// Leaves Texture null and UVTile zero until they are set through the properties.
        /// </summary>
        public TextureMaterial()
        {
        }

        public TextureMaterial(Texture2D texture, Vector2 uvTile)
        {
            this.texture = texture;
            this.uvTile = uvTile;
        }
    }
}
