namespace OblaLio {
	public enum HyperShotCamera {
		Perspective = 0,
		Orthographic = 1,
		Prespective = 0,
		Orthogrphic = 1,
	}
}
