namespace OblaLio
{
	/// <summary>
	/// How a mesh analysis result draws the wall thickness: Auto (the default) or hidden.
	/// </summary>
	public enum IMeshAnalysisResultDrawModeWallThickness
	{
		Auto,
		Hide
	}
}
