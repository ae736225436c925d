/*
 * Holds one terrain map record, with fields that are never changed after construction, and loads
 * it from compiled XNA content. MapInfoReader reads the region, the position, the scale, the width
 * and the height. It then reads width*height floats into the height array and builds a MapInfo
 * from these values. Two maps count as equal when their region and position match; heights, scale
 * and size are ignored.
 */
using System;
using JalroDex.Shared.Interfaces;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace JalroDex.Shared {
	/// <summary>
	/// Grundkarte für Terrain.
	/// </summary>
	public class MapInfo : IMapInfo {
		private readonly string region;
		private readonly Point position;
		/// <summary>
		/// The array is flat, and the constructor does not check its length; MapInfoReader sizes it
		/// as width*height, so a 4x3 map holds 12 values.
		/// </summary>
		private readonly float[] heightMap;
		private readonly float scale;
		private readonly int width;
		private readonly int height;

		public MapInfo(string region, Point position, float[] heightMap, float scale, int width, int height) {
			this.region = region;
			this.position = position;
			this.heightMap = heightMap;
			this.scale = scale;
			this.width = width;
			this.height = height;
		}

		public string Region {
			get { return region; }
		}

		public Point Position {
			get { return position; }
		}

		public float[] HeightMap {
			get { return heightMap; }
		}

		public float Scale {
			get { return scale; }
		}

		public int Width {
			get { return width; }
		}

		public int Height {
			get { return height; }
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object other) {
			// Accepts any object whose type implements an interface named IMapInfo, then compares
			// region and position through Equals(IMapInfo).
			return other != null &&
			       other.GetType().GetInterface(typeof(IMapInfo).Name) != null &&
			       Equals(
			       	(other as IMapInfo)
			       );
		}
		public bool Equals(IMapInfo other) {
			if (other == null)
				return false;
			return Equals(other.Region, other.Position);
		}
		public bool Equals(string region, Point position) {
			if (Region == region) {
				if (this.position.Equals(position))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Position.Y is compared with z, so the second coordinate of Position serves as the map's
		/// z axis.
		/// </summary>
		public bool Equals(string region, int x, int z) {
			if (Region == region && position.X == x && position.Y == z)
				return true;
			return false;
		}

		public class MapInfoReader : ContentTypeReader<IMapInfo> {
			protected override IMapInfo Read(ContentReader input, IMapInfo existingInstance) {
				var region = input.ReadString();
				var position = new Point(input.ReadInt32(), input.ReadInt32());
				var scale = input.ReadSingle();

				var width = input.ReadInt32();
				var height = input.ReadInt32();
				// Width and height must be read before the heights because they size the array;
				// the read order must match the content's layout.
				var heightMap = new float[width * height];
				for (var i = 0; i < width * height; i++) {
					heightMap[i] = input.ReadSingle();
				}

				return new MapInfo(region, position, heightMap, scale, width, height);
			}
		}
	}
}
