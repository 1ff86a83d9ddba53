namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Parameter types for ISheetMetalBeadParameter
	/// </summary>
	public enum SheetMetalBeadParameterType
	{
		/// <summary>
		/// Defines the radius measure at the top of the bead. This is seen as width of a bead.
		/// </summary>
		Radius = 0,
		/// <summary>
		///  Defines the height of the bead.
		/// </summary>
		Height,
		/// <summary>
		/// Radius or Chamfer radius (if overlap is 0).
		/// </summary>
		RoundRadius
	}
}
