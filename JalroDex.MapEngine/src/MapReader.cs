/*
 * Builds a MapModel from compiled content by reading its fields in a fixed order, which must match
 * the order in which the content was written.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace JalroDex.MapEngine
{
    public class MapReader : ContentTypeReader<MapModel>
    {
        protected override MapModel Read(ContentReader input, MapModel existingInstance)
        {
            string region = input.ReadString();
            Point position = new Point(input.ReadInt32(), input.ReadInt32());
            float scale = input.ReadSingle();
            int width = input.ReadInt32();
            int height = input.ReadInt32();
            // The sample count comes from the header; e.g. width 4 and height 3 means 12 floats
            // are read after it.
            float[] heightMap = new float[width * height];

            for (int i = 0; i < width * height; i++)
            {
                heightMap[i] = input.ReadSingle();
            }

            return new MapModel(region, position, heightMap, scale, width, height);
        }
    }
}
