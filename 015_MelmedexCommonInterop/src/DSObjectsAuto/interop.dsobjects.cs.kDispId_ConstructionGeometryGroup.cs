/*
 * Gives the 19 members of kDispId_ConstructionGeometryGroup fixed int values in two runs: four at
 * 0x0A–0x0D, then fifteen from 0x14 (20) to 0x22 (34). The values 0x0E–0x13 are unused. No two
 * members share a value and none is 0, so default(kDispId_ConstructionGeometryGroup) has no name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ConstructionGeometryGroup
    {
        DISPID_ConstructionGeometryGroupComments=0x0000000A,
        
        DISPID_ConstructionGeometryGroupFigures=0x0000000B,
        
        DISPID_ConstructionGeometryGroupImages=0x0000000C,
        
        DISPID_ConstructionGeometryGroupDesignpointUpdateFlag=0x0000000D,
        
        /// <summary>
        /// The second run starts at decimal 20. A new member placed right after this line without
        /// an initialiser would get 0x15, the same value as AddFigure, and C# accepts such a
        /// duplicate without warning.
        /// </summary>
        DISPID_ConstructionGeometryGroupAddComment=0x00000014,
        
        DISPID_ConstructionGeometryGroupAddFigure=0x00000015,
        
        DISPID_ConstructionGeometryGroupAddImage=0x00000016,
        
        DISPID_ConstructionGeometryGroupAddPath=0x00000017,
        
        DISPID_ConstructionGeometryGroupAddSurface=0x00000018,
        
        /// <summary>
        /// These two names leave out the Group part that their neighbours' prefix contains, so code
        /// must use exactly these spellings.
        /// </summary>
        DISPID_ConstructionGeometryShowMesh=0x00000019,
        
        DISPID_ConstructionGeometryPaths=0x0000001A,
        
        DISPID_ConstructionGeometryGroupAddPathFromResult=0x0000001B,
        
        DISPID_ConstructionGeometryGroupAddSolid=0x0000001C,
        
        DISPID_ConstructionGeometryGroupUpdateSolids=0x0000001D,
        
        DISPID_ConstructionGeometryGroupUpdateAllSolids=0x0000001E,
        
        DISPID_ConstructionGeometryGroupAddStl=0x0000001F,
        
        DISPID_ConstructionGeometryGroupAddConstructionLine=0x00000020,
        
        DISPID_ConstructionGeometryGroupRefreshConstructionLines=0x00000021,
        
        DISPID_ConstructionGeometryGroupAddConstructionPoint=0x00000022,
    }
}
