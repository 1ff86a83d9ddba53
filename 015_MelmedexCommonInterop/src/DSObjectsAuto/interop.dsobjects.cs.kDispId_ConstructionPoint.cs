/*
 * Gives the 15 members of kDispId_ConstructionPoint fixed int values from 0x0B (11) to 0x19 (25)
 * with no gaps. Unlike the enums beside it, 0x0A is not used, and no member is 0.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ConstructionPoint
    {
        DISPID_ConstructionPointImages=0x0000000B,
        DISPID_ConstructionPointAddImage=0x0000000C,
        DISPID_ConstructionPointComments=0x0000000D,
        DISPID_ConstructionPointAddComment=0x0000000E,
        DISPID_ConstructionPointFigures=0x0000000F,
        DISPID_ConstructionPointAddFigure=0x00000010,
        DISPID_ConstructionPointSuppressed=0x00000011,
        /// <summary>
        /// LocationX, LocationY and LocationZ take the consecutive values 0x12, 0x13 and 0x14.
        /// </summary>
        DISPID_ConstructionPointLocationX=0x00000012,
        DISPID_ConstructionPointLocationY=0x00000013,
        DISPID_ConstructionPointLocationZ=0x00000014,
        DISPID_ConstructionPointUnitTypeByDispid=0x00000015,
        DISPID_ConstructionPointUnitStringByDispid=0x00000016,
        DISPID_ConstructionPointParamNameByDispid=0x00000017,
        DISPID_ConstructionPointType=0x00000018,
        DISPID_ConstructionPointLocationSelection=0x00000019,
    }
}
