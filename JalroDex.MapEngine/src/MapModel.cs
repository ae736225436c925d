/*
 * Holds one map tile's height samples with its region name, grid position, scale and size.
 * Equality deliberately ignores the height data: every Equals overload reduces to comparing region
 * and position.
 */
using System;
using Microsoft.Xna.Framework;
using JalroDex.CameraEngine;

namespace JalroDex.MapEngine
{
    public class MapModel : IEquatable<MapModel>
    {
        
        private string region;
        private Point position;
        /// <summary>
        /// Flat array of width * height samples as filled by MapReader; the constructor keeps the
        /// given array reference.
        /// </summary>
        private float[] heightMap;
        private float scale;

        private int width;
        private int height;

        public MapModel(string region, Point position, float[] heightMap, float scale, int width, int height)
        {
            this.region = region;
            this.position = position;
            this.heightMap = heightMap;

            this.scale = scale;

            this.width = width;
            this.height = height;
        }

        public string Region { get { return region; } }
        public Point Position { get { return position; } }
        public float[] HeightMap { get { return heightMap; } }
        public float Scale { get { return scale; } }

        public int Width {  get { return width; } }
        public int Height { get { return height; } }

        public override bool Equals(object obj)
        {
            return obj is MapModel && Equals((MapModel)obj);
        }

        public bool Equals(MapModel map)
        {
            // Tiles with the same region and position are equal even when their heights, scale or
            // sizes differ.
            return (map != null && Equals(map.Region, map.Position));
        }

        public bool Equals(string region, Point position)
        {
            if (Region == region && this.position.Equals(position))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// z is compared with position.Y, so the Point's Y holds the tile's z coordinate; e.g.
        /// Equals("a", 3, 7) matches a tile at Point(3, 7) in region "a".
        /// </summary>
        public bool Equals(string region, int x, int z)
        {
            if (Region == region && position.X == x && position.Y == z)
            {
                return true;
            }
            return false;
        }
    }
}
