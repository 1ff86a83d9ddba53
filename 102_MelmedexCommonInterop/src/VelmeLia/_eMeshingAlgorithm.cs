namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Value 2 is unused; kTetra is 3.
	/// </summary>
	public enum _eMeshingAlgorithm
	{
		kUnknownAlgorithm = 0,   //!< Do not know how to mesh this  
		kPatchConforming = 1,    //!< Patch Conforming algorithm
		kTetra = 3,              //!< Tetra meshing algorithm
		kAutomaticSweep = 4      //!< Is a meshed structure, but can return quad2d elements
	}; 
}
