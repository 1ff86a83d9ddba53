namespace OblaLio {
	public enum EdgeByType : short {
		Regular = 0,
		Laminar = 1,
		Tangent = 2,
		Soft = 3,
		FlatBendExtent = 4,
		Other = 15,
	}
}
