namespace OblaLio.SheetMetal
{
	/// <summary>
	/// The parameter types for ISheetMetalBendReliefParameter
	/// </summary>
	public enum SheetMetalBendReliefParameterType
	{
		/// <summary>
		/// Values act as keys into relief parameter tables; keep them stable.
		/// </summary>
		Width = 0,
		Depth,
		Radius
	}
}
