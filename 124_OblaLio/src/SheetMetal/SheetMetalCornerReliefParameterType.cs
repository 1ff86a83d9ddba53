namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Corner relief parameter types
	/// </summary>
	public enum SheetMetalCornerReliefParameterType
	{
		/// <summary>
		/// Values key stored parameters; do not renumber.
		/// </summary>
		Offset = 0,
		/// <summary>
		/// Relief cut diameter.
		/// </summary>
		Diameter,
		Width,
		Height,
		L1,
		L2,
		Radius,
		/// <summary>
		/// API V19's spellings: a square or triangular relief's length is its width, a triangular
		/// relief's depth its height (SheetMetalCornerReliefInfo stores them so).
		/// </summary>
		Length = Width,
		Depth = Height
	}
}
