namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Same numbers as the first four SheetMetalJunctionType values, so a cast between them keeps
	/// the meaning; keep both in step.
	/// </summary>
	public enum SheetMetalOverlapJunctionType
	{
		/// <summary>
		/// An unknown junction.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// No material at the junction.
		/// </summary>
		NoOverlap = 1,
		/// <summary>
		/// The junction has a small amount of material, the projection perimeter corners will not touch.
		/// </summary>
		PartialOverlap = 2,
		/// <summary>
		/// The junction has a large amount of material, the projection perimeter corners will touch.
		/// </summary>
		FullOverlap = 3,
	}
}
