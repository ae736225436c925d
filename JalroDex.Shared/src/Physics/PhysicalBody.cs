/*
 * Implements IPhysicalBody with three getters that each throw NotSupportedException, so reading
 * any property fails.
 */
using Microsoft.Xna.Framework.Graphics;

namespace JalroDex.Shared.Physics {
	public class PhysicalBody : IPhysicalBody {
		public Model BodyModel {
			get {
				throw new System.NotSupportedException();
			}
		}

		public float Mass {
			get {
				throw new System.NotSupportedException();
			}
		}

		public float MaxForce {
			get {
				throw new System.NotSupportedException();
			}
		}
	}
}
