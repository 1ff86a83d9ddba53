/*
 * Radial axis bounds are program controlled 0 or manual 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSRadialAxisBoundsType : int
	{
		kRadialAxisBoundsSetting_ProgramControlled = 0,
		kRadialAxisBoundsSetting_Manual = 1
	}
}
