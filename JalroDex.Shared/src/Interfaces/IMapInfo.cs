/*
 * Describes a terrain map by region name, grid position, scale, width, height and a flat height
 * array, and compares maps by region and position.
 */
using System;
using Microsoft.Xna.Framework;

namespace JalroDex.Shared.Interfaces {
	/// <summary>
	/// Grundkarte für Terrain.
	/// </summary>
	public interface IMapInfo : IEquatable<IMapInfo> {
		int Height { get; }

		float[] HeightMap { get; }

		Point Position { get; }

		string Region { get; }

		float Scale { get; }

		int Width { get; }

		bool Equals(string name, Point position);

		bool Equals(string name, int x, int y);
	}
}
