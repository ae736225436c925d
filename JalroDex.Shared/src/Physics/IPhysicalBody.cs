using Microsoft.Xna.Framework.Graphics;

namespace JalroDex.Shared.Physics {
	/// <summary>
	/// Represents a body which is used to calculate physical things.
	/// This interface should be implemented through special Classes which can calculate the movement like in the real world should do.
	/// </summary>
	public interface IPhysicalBody {
		Model BodyModel { get; }

		/// <summary>
		/// In [g].
		/// </summary>
		float Mass { get; }

		/// <summary>
		/// In [N].
		/// </summary>
		float MaxForce { get; }
	}
}
