namespace OblaLio {
	public enum OptionValueType {
		Angle = 0,
		AngleWithDropDown = 1,
		Area = 2,
		Curvature = 3,
		DoubleParseUnits = 4,
		Double = 5,
		Length = 6,
		PositiveLength = 7,
		PositiveInteger = 8,
		PositiveDouble = 9,
		NonNegativeDouble = 10,
		Percentage = 11,
		String = 12,
		CoordinatePosition = 13,
		Volume = 14,
		Mass = 15,
	}
}
