/*
 * Mapped meshing settings indexed by position, from kMappedShape 0 to kMappedMeshOption 6.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMappedMeshing
	{
		kMappedShape = 0,           
		kNumRadialDivs,             
		kConstrainBoundary,         
		kSides,                     
		kCorners,                   
		kEnds,                       
		kMappedMeshOption	       
	} 
}
