namespace OblaLio
{
	/// <summary>
	/// The result of a principal curvature analysis of a mesh; curvatures below TinyCurvatureThreshold count
	/// as flat.
	/// </summary>
	public interface IPrincipalCurvatureAnalysisResult
	{
		AnalysisAlignProperties AlignProperties { get; }

		double TinyCurvatureThreshold { get; set; }

		IMeshAnalysisResultDrawModeWallThickness WallThickness { get; set; }
	}
}
