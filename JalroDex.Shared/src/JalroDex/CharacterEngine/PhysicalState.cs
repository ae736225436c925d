using Microsoft.Xna.Framework;

namespace JalroDex.CharacterEngine {
	public enum GravitationState {
		// Schwerelosigkeit
		Weightlessness = -1,
		// minimale Tendenz durch natürlich Grund, zum Beispiel der Flachland (FL)
		Tendency = 0,
		// Konstruktions-Höhe [Anstrengung muss aktiv gehalten werden]
		Construction = 1,
		// Fallvorgang
		Fall = 2
	}

	public struct PhysicalState {
		public GravitationState Gravitation;

		/// Masse der KI | Owner
		public float Mass;

		/// Geschwindigkeit von AI | Owner
		public float Speed;

		/// Kraft, mit der AI | Owner in eine Richtung arbeitet oder entgegenwirkt (beispielsweise auch der Gravitation)
		public float Force;

		/// Richtung der Kraft
		public Vector3 Direction;

		/// potentielle Energie | position z
		public float Potential_energy; // E_pot = m*g*h

		/// kinetische Energie | Geschwindigkeit v
		public float Kinetic_energy; // E_kin = 0.5 * m * v^2
	}
}
