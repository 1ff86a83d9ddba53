namespace OblaLio {
	public enum EdgeByType : short {
		Regular = 0,
		Laminar = 1,
		Tangent = 2,
		Soft = 3,
		FlatBendExtent = 4,
		Other = 15,
		// Other spellings: bend edges of flattened sheet metal, soft edges, and the last run (non-manifold and other edges).
		Bend = FlatBendExtent,
		FlatBend = FlatBendExtent,
		SoftMillable = Soft,
		NonManifold = Other,
		// The edges a detail view's boundary clips into a body go with the other edges too.
		DetailedCurvature = Other,
	}
}
