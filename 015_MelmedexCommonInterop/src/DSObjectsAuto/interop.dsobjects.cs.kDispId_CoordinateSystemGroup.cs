/*
 * Gives the nine members of kDispId_CoordinateSystemGroup fixed int values: 0x0A–0x0D, then 0x14
 * (20) to 0x18 (24). The values 0x0E–0x13 are unused.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	public enum kDispId_CoordinateSystemGroup
	{
		DISPID_CoordinateSystemGroupComments							= 0x0000000A,	
		DISPID_CoordinateSystemGroupFigures								= 0x0000000B,	
		DISPID_CoordinateSystemGroupCoordinateSystems					= 0x0000000C,	
		DISPID_CoordinateSystemGroupImages								= 0x0000000D,

		/// <summary>
		/// The add members follow the order of the four members at 0x0A–0x0D, so each is its
		/// counterpart plus 10. For example, Comments is 0x0A and AddComment is 0x14. The member at
		/// 0x18 has no such counterpart.
		/// </summary>
		DISPID_CoordinateSystemGroupAddComment                          = 0x00000014,
		DISPID_CoordinateSystemGroupAddFigure							= 0x00000015,
		DISPID_CoordinateSystemGroupAddCoordinateSystem					= 0x00000016,
		DISPID_CoordinateSystemGroupAddImage							= 0x00000017,

		DISPID_CoordinateSystemGroupAddCoordinateSystemWithName			= 0x00000018,  // Design Modeler

	}
}
