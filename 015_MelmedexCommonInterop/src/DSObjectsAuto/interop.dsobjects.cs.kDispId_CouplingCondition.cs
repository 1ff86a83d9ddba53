/*
 * Gives the twelve members of kDispId_CouplingCondition fixed int values in two runs, 0x0A–0x10
 * and 0x3D (61) to 0x41 (65), leaving 0x11–0x3C unused. No value is 0 and none repeats.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	public enum kDispId_CouplingCondition
	{
		DISPID_CouplingConditionComment              =0x0000000A,
		DISPID_CouplingConditionSuppressed			 =0x0000000B,
		DISPID_CouplingConditionGeometryDefineBy     =0x0000000C,
		DISPID_CouplingConditionGeometrySelection    =0x0000000D,
		DISPID_CouplingConditionComponentSelection   =0x0000000E,
		DISPID_CouplingConditionDOFSelection         =0x0000000F,
		DISPID_CouplingConditionLocalCoordinates     =0x00000010,
		/// <summary>
		/// The second run begins at 0x3D. An unvalued member placed just before this line would
		/// take 0x11, one past LocalCoordinates.
		/// </summary>
		DISPID_CouplingConditionAddComment           =0x0000003D,
		DISPID_CouplingConditionAddFigure            =0x0000003E,
		DISPID_CouplingConditionHasValidGeoSelection =0x0000003F,
		DISPID_CouplingConditionImages               =0x00000040,
		DISPID_CouplingConditionAddImage             =0x00000041,

	}
}
