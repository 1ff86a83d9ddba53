namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Type of k-factor.
	/// </summary>
	public enum KFactorType
	{
		/// <summary>
		/// K factor is defined by some function of the radius.
		/// </summary>
		Variable = 0,
		/// <summary>
		/// K factor is a constant for this sheet metal part.
		/// </summary>
		Constant
	}
}
