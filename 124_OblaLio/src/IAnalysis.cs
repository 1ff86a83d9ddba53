namespace OblaLio
{
	/// <summary>
	/// An analysis shown on a mesh body; its result is of the kind the analysis was created as
	/// (<see cref="IGaussianCurvatureResult"/>, <see cref="IPrincipalCurvatureAnalysisResult"/>).
	/// </summary>
	public interface IAnalysis
	{
		object GetResult();
	}
}
