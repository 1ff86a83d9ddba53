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
	}
}
