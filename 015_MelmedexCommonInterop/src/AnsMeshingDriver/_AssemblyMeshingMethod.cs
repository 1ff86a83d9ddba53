namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// Defines the different meshing methods for an assembly/part.
	/// </summary>
	public enum _AssemblyMeshingMethod
	{
		/// <summary>
		/// Values are explicit and 2 is skipped, so these must keep matching the numbers the native
		/// meshing engine uses.
		/// </summary>
		InvalidAssemblyMesh = 0,
		TGridCutCell = 1,
		TGridCutCellTet = 3,
	}
}
