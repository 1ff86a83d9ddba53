namespace OblaLio
{
	/// <summary>
	/// Creates the curvature analyses of a mesh. A mesh has one analysis at a time: a new one replaces the one
	/// before (<see cref="ParticleDomain.ParticleGeneral.GetAnalysis"/> finds it). align asks for the aligned form.
	/// </summary>
	public static class MeshQualityDiagnostics
	{
		public static IAnalysis CreateAnalysisGaussianCurvature(IMesh mesh, bool align)
		{
			return Attach(mesh, new CurvatureAnalysis(new GaussianCurvatureResult(align)));
		}

		public static IAnalysis CreateAnalysisPrincipalCurvature(IMesh mesh, bool align)
		{
			return Attach(mesh, new CurvatureAnalysis(new PrincipalCurvatureResult(align)));
		}

		/// <summary>
		/// No mesh, no analysis: null.
		/// </summary>
		static IAnalysis Attach(IMesh mesh, IAnalysis analysis)
		{
			if (mesh == null)
			{
				return null;
			}

			ParticleDomain.ParticleGeneral.SetAnalysis(mesh, analysis);
			return analysis;
		}
	}
}
