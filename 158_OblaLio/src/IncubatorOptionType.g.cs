namespace OblaLio {
	public enum IncubatorOptionType {
		Incubator = 0,
		DeveloperOption = 1,
		AcisDebugOption = 2,
		LegacyBehavior = 3,
	}
}
