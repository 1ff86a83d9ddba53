/*
 * Maps the no and yes settings to the ints 0 and 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum DSNLADControlProjectToGeometry : int
	{	// Members:
		kNLADCtrlProjectToGeometry_No = 0,
		kNLADCtrlProjectToGeometry_Yes = 1
	}
}
