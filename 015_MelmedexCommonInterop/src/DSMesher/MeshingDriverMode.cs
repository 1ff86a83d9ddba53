/*
 * Driver modes with explicit values, so zero, the default, is UNKNOWN_DRIVER_MODE.
 */
namespace Melmedex.Common.Interop.DSMesher
{
	public enum MeshingDriverMode
	{
		UNKNOWN_DRIVER_MODE = 0, ASIM_DRIVER_MODE = 1, 
		WB_DRIVER_MODE = 2, AIM_MOD_DRIVER_MODE = 3
	}
}
