namespace OblaLio
{
	/// <summary>
	/// The Gaussian curvature result that <see cref="MeshQualityDiagnostics"/> attaches to a mesh. It keeps the
	/// settings the user and scripts give it. The curvature values come from the mesh analysis engine, which is
	/// not here: the result holds no vertex values and its value is 0.
	/// </summary>
	internal class GaussianCurvatureResult : IGaussianCurvatureResult, IGaussianCurvatureVertexResult
	{
		readonly AnalysisAlignProperties alignProperties = new AnalysisAlignProperties();

		internal GaussianCurvatureResult(bool align)
		{
			alignProperties.Enabled = align;
		}

		public AnalysisAlignProperties AlignProperties
		{
			get { return alignProperties; }
		}

		public IMeshAnalysisResultDrawModeWallThickness WallThickness { get; set; }

		public int VertexCount
		{
			get { return 0; }
		}

		public double GetValue()
		{
			return 0.0;
		}
	}
}
