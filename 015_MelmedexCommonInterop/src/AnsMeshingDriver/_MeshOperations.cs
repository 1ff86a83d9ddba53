namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// Internal enum for the different types of Meshing Operations. Meshing Operation is an instruction to
	/// Meshing Driver API to perform a mesh operation.
	/// </summary>
	public enum _MeshOperations
	{
		/// <summary>
		/// Public operation types and IDs begin here
		/// </summary>
		GENERATE_MESH = 0,/*Generate the final volume mesh*/
		/// <summary>
		/// Implicitly 1; values 2 and 3 are left unused.
		/// </summary>
		PREVIEW_SURFACE_MESH,/*Preview the surface mesh*/
		/// <summary>
		/// Explicit numbering from here keeps operation ids stable for the engine.
		/// </summary>
		PREVIEW_SWEEP = 4,/*Sweep between Source and Target faces*/
		PREVIEW_INFLATION = 5, /*Preview inflation layers*/
		WRAPPING = 6, /*Close gaps in the geometry model*/
		/// <summary>
		/// Public ids stop at 7; internal ones start at 11.
		/// </summary>
		SUB_REGION_MESH = 7, /*Mesh a sub region of a mesh part*/
		/// <summary>
		/// Internal operations begin here
		/// </summary>
		TOPOLOGY_OPTIMIZATION = 11,
	}
}
