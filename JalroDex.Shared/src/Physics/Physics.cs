namespace JalroDex.Shared.Physics {
	/// <summary>
	/// Aktuell nur für Entwicklungszwecke.
	/// </summary>
	public static class Physics {
		/// <summary>
		/// Die Gravitationskonstante gibt die Stärke an, mit der sich Massen m1 und m2
		/// bei einem Abstand r gegenseitig anziehen. Die Einheit beträgt m³/(kg*s²).
		/// </summary>
		public const float G = 6.673848e-11f;
		/// <summary>
		/// Die Lichtgeschwindigkeit stellt die Ausbreitungsgeschwindigkeit
		/// elektromagnetischer Wellen im Vakuum dar und muss zur Vereinfachung innerhalb Spielen als
		/// Konstante angenommen werden.
		/// </summary>
		public const float c = 299792458f;
		/// <summary>
		/// Die Gravitationskonstante gibt die Stärke an, mit der sich Massen m1 und m2
		/// bei einem Abstand r gegenseitig anziehen. Die Einheit beträgt m³/(kg*s²).
		/// </summary>
		public static float Gravitational_constant { get { return G; } }
		/// <summary>
		/// Die Lichtgeschwindigkeit stellt die Ausbreitungsgeschwindigkeit
		/// elektromagnetischer Wellen im Vakuum dar und muss zur Vereinfachung innerhalb Spielen als
		/// Konstante angenommen werden.
		/// </summary>
		public static float Speed_of_light { get { return c; } }
	}
}
