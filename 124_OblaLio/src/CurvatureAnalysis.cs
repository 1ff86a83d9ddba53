namespace OblaLio
{
	/// <summary>
	/// A curvature analysis attached to a mesh by <see cref="MeshQualityDiagnostics"/>: it holds its result.
	/// </summary>
	internal class CurvatureAnalysis : IAnalysis
	{
		readonly object result;

		internal CurvatureAnalysis(object result)
		{
			this.result = result;
		}

		public object GetResult()
		{
			return result;
		}
	}
}
