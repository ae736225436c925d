using JalroDex.Shared;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Compiler;

namespace JalroDex.MapEngine.Pipeline
{
    /// <summary>
    /// Writes a MapInfo in the order MapInfo.MapInfoReader reads it back: region, X, Y, scale,
    /// width, height, then one float per height sample.
    /// </summary>
    [ContentTypeWriter]
    public class MapInfoWriter : ContentTypeWriter<MapInfo>
    {
        protected override void Write(ContentWriter output, MapInfo value)
        {
            output.Write(value.Region);
            output.Write(value.Position.X);
            output.Write(value.Position.Y);
            output.Write(value.Scale);
            output.Write(value.Width);
            output.Write(value.Height);
            foreach (float sample in value.HeightMap)
            {
                output.Write(sample);
            }
        }

        public override string GetRuntimeReader(TargetPlatform targetPlatform)
        {
            return typeof(MapInfo.MapInfoReader).AssemblyQualifiedName;
        }
    }
}
