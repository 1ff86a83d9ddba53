namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Bead type.
	/// </summary>
	public enum SheetMetalBeadType
	{
		/// <summary>
		/// Circular bead.
		/// </summary>
		Circular = 0
	}
}
