/*
 * Fracture outcomes with explicit values, so a zeroed value reads as kFractureFailed.
 */
namespace Melmedex.Common.Interop.DSMesher
{
	public enum MeshFractureStatus
	{
		kFractureFailed=0,
		kFractureSucceed=1,
		kFractureFailedBaseMesh=2
	}

}
