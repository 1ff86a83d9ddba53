namespace OblaLio
{
	/// <summary>
	/// The result of a Gaussian curvature analysis of a mesh.
	/// </summary>
	public interface IGaussianCurvatureResult
	{
		AnalysisAlignProperties AlignProperties { get; }

		IMeshAnalysisResultDrawModeWallThickness WallThickness { get; set; }

		double GetValue();
	}
}
