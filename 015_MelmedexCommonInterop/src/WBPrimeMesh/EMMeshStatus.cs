/*
 * Defines four int-backed mesh status values, numbered zero to three in order.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh
{
	public enum EMMeshStatus : int
	{
		kMeshStatusNone,
		kMeshStatusMeshed,
		kMeshStatusObsolete,
		kMeshStatusFailed,
	}
}
