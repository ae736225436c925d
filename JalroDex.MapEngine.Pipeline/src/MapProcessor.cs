using System.IO;
using JalroDex.Shared;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

namespace JalroDex.MapEngine.Pipeline
{
    /// <summary>
    /// Turns a heightmap image Maps/REGION/map-X-Z into the terrain model of that map tile. Each
    /// pixel is one height sample (its red value over 255); the model's Tag holds the MapInfo
    /// (region, grid position, heights, scale, width, height) that Map and DrawMap read.
    /// </summary>
    [ContentProcessor(DisplayName = "Map - JalroDex")]
    public class MapProcessor : ContentProcessor<Texture2DContent, ModelContent>
    {
        /// <summary>
        /// World units between two height samples; DrawMap scales the tile by it.
        /// </summary>
        public float Scale { get; set; } = 50.0f;

        public override ModelContent Process(Texture2DContent input, ContentProcessorContext context)
        {
            string region = Path.GetFileName(Path.GetDirectoryName(input.Identity.SourceFilename));
            string[] grid = Path.GetFileNameWithoutExtension(input.Identity.SourceFilename).Split('-');

            input.ConvertBitmapType(typeof(PixelBitmapContent<Color>));
            PixelBitmapContent<Color> bitmap = (PixelBitmapContent<Color>)input.Mipmaps[0];
            int width = bitmap.Width;
            int height = bitmap.Height;
            float[] heightMap = new float[width * height];

            MeshBuilder builder = MeshBuilder.StartMesh(region + "-" + grid[1] + "-" + grid[2]);
            for (int z = 0; z < height; z++)
            {
                for (int x = 0; x < width; x++)
                {
                    heightMap[z * width + x] = bitmap.GetPixel(x, z).R / 255.0f;
                    builder.CreatePosition(x, heightMap[z * width + x], z);
                }
            }

            // Two clockwise triangles (seen from above) for each cell between four samples.
            for (int z = 0; z < height - 1; z++)
            {
                for (int x = 0; x < width - 1; x++)
                {
                    int corner = z * width + x;
                    foreach (int vertex in new[] { corner, corner + 1, corner + width, corner + 1, corner + width + 1, corner + width })
                    {
                        builder.AddTriangleVertex(vertex);
                    }
                }
            }

            MeshContent mesh = builder.FinishMesh();
            MeshHelper.CalculateNormals(mesh, true);

            ModelContent model = context.Convert<MeshContent, ModelContent>(mesh, new ModelProcessor());
            model.Tag = new MapInfo(region, new Point(int.Parse(grid[1]), int.Parse(grid[2])), heightMap, Scale, width, height);
            return model;
        }
    }
}
