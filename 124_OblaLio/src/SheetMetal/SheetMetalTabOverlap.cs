namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Designates the overlap between two tabs.
	/// </summary>
	public enum SheetMetalTabOverlap
	{
		/// <summary>
		/// Full is 0, so an unset value means full overlap.
		/// </summary>
		Full = 0,
		PartialOneSided = 1,
		PartialTwoSided = 2,
		// The tab tool's spelling of Full: the tab overlaps fully (its height input is off).
		Overlap = Full,
	}
}
