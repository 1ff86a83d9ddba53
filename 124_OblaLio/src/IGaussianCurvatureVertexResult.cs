namespace OblaLio
{
	/// <summary>
	/// A Gaussian curvature result that holds a value for each vertex of the mesh.
	/// </summary>
	public interface IGaussianCurvatureVertexResult
	{
		int VertexCount { get; }
	}
}
