/*
 * Exposes a camera as a read-only pair of XNA view and projection matrices.
 */
using Microsoft.Xna.Framework;

namespace JalroDex.Shared.Interfaces {
	public interface ICamera {
		Matrix ViewMatrix { get; }

		Matrix ProjectionMatrix { get; }
	}
}
