namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Determines the unfolded form of a partial bend.
	/// </summary>
	public enum PartialBendState
	{
		/// <summary>
		/// Flat feature-like bend.
		/// </summary>
		Partial = 0,
		/// <summary>
		/// Over-bend. Adjacent faces remain untouched.
		/// </summary>
		Over,
		/// <summary>
		/// Bend without extrusions. Curved faces appear as planar faces.
		/// </summary>
		Zero,
		/// <summary>
		/// Bend with extrusions. Curved faces appear as cylindrical faces.
		/// </summary>
		One
	}
}
