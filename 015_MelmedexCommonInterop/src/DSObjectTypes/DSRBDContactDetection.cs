/*
 * Contact detection: program controlled 0, geometry based 1, mesh based 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRBDContactDetection : int
	{	// Members:
		kCDProgramControlled = 0,
		kCDGeometryBased = 1,
		kCDMeshBased = 2
	}
}
