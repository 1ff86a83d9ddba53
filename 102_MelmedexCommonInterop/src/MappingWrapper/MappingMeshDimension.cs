/*
 * TwoHalfD is 4, placed after ThreeD rather than between TwoD and ThreeD.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingMeshDimension
	{
		None,
		OneD,
		TwoD,
		ThreeD,
		TwoHalfD
	}
}
