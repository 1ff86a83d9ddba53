namespace OblaLio
{
	/// <summary>
	/// The principal curvature result that <see cref="MeshQualityDiagnostics"/> attaches to a mesh: the settings
	/// the user and scripts give it (the curvature values come from the mesh analysis engine, not here).
	/// </summary>
	internal class PrincipalCurvatureResult : IPrincipalCurvatureAnalysisResult
	{
		readonly AnalysisAlignProperties alignProperties = new AnalysisAlignProperties();

		internal PrincipalCurvatureResult(bool align)
		{
			alignProperties.Enabled = align;
		}

		public AnalysisAlignProperties AlignProperties
		{
			get { return alignProperties; }
		}

		public double TinyCurvatureThreshold { get; set; }

		public IMeshAnalysisResultDrawModeWallThickness WallThickness { get; set; }
	}
}
