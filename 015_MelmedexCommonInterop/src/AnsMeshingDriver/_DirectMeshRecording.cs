namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// Defines Direct Mesh recording options. 
	/// </summary>
	public enum _DirectMeshRecording
	{
		/// <summary>
		/// Not Recording.
		/// </summary>
		MeshNotRecording = 0,
		/// <summary>
		/// Recording DirectMesh requests into meshing file.
		/// </summary>
		MeshRecording,
		/// <summary>
		/// Replay DirectMesh requests from meshing file.
		/// </summary>
		MeshPlayBack,
	}
}
