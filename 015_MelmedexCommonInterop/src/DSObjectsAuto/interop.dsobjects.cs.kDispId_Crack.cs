/*
 * Gives the members of kDispId_Crack fixed int values. The hex digits mix upper and lower case,
 * which C# reads the same. The runs are 0xA–0x16, 0x1a–0x2c and 0x50–0x6a, so 0x17–0x19 and
 * 0x2d–0x4f are unused. No two members share a value and none is 0, so default(kDispId_Crack) has
 * no name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	public enum kDispId_Crack
	{
		DISPID_CrackGeometryDefineBy   = 0xA,  // KeyPoint Set Lines 
		DISPID_CrackGeometrySelection = 0xB,
		DISPID_CrackCoordinateSystem  = 0xC,
		DISPID_CrackShapeType = 0xD,
		DISPID_CrackShapeMajorAxis = 0xE,
		DISPID_CrackShapeMinorAxis  = 0xF,
		DISPID_CrackIntegrationRadius  = 0x10,
		DISPID_CrackDivAlongRadius = 0x11,
		DISPID_CrackNumContours = 0x12,
		DISPID_CrackDivCrackFront = 0x13,
		DISPID_CrackFAZType = 0x14,
		DISPID_CrackFAZRadius = 0x15,
		DISPID_CrackFAZHeight = 0x16,
		/// <summary>
		/// Values skip here from 0x16 to 0x1a, leaving 0x17–0x19 (23–25) unused.
		/// </summary>
		DISPID_CrackShapeNodeRefs = 0x1a,
		DISPID_CrackMPCConstNodeRefs = 0x1b,
		DISPID_CrackUnitTypeByDispid = 0x1c,    //Get PhysicalCategory by LocType
		DISPID_CrackUnitStringByDispid = 0x1d,    //Get Unit string by LocType
		DISPID_CrackParamNameByDispid = 0x1e,
		DISPID_CrackFrontBiasType = 0x1f,
		DISPID_CrackFrontBiasFactor = 0x20,
        DISPID_CrackSuppressed = 0x21,      
        DISPID_CrackImages = 0x22,
		DISPID_CrackAddImage = 0x23,
        DISPID_CrackAddComment = 0x24,
        DISPID_CrackComments = 0x25,
		DISPID_CrackAddFigure = 0x26,
        DISPID_CrackFigures = 0x27,
		DISPID_CrackSourceType = 0x28,
		DISPID_CrackComponentSelection = 0x29,
		DISPID_CrackNumSolutionContours = 0x2a,
		DISPID_CrackShapeRefColl = 0x2b,	// positive on normal elements; negative on elements in the opposite direction of the default normal
		DISPID_CrackMPCRefColl = 0x2c,		// positive on normal elements; negative on elements in the opposite direction of the default normal

        //DISPIDs for named selections
        DISPID_CrackNSCrackFrontNodes  = 0x50,
		/// <summary>
		/// After a jump from 0x2c (44) to 0x50 (80), the named-selection node members continue
		/// without gaps up to 0x58.
		/// </summary>
		DISPID_CrackNSCrackFacesNodes  = 0x51,
		DISPID_CrackNSFaceTopNodes = 0x52, 
		DISPID_CrackNSFaceBottomNodes = 0x53,
		DISPID_CrackNSContactPairsNodes = 0x54,
		DISPID_CrackNSContact1Nodes = 0x55,
		DISPID_CrackNSTarget1Nodes = 0x56,
		DISPID_CrackNSContact2Nodes = 0x57,
		DISPID_CrackNSTarget2Nodes = 0x58,
		DISPID_CrackAddCommandEditor = 0x59,
		DISPID_CrackPerformPostCloneTasks = 0x5a,
        /// <summary>
        /// The three buffer zone members take the consecutive values 0x5b, 0x5c and 0x5d.
        /// </summary>
        DISPID_CrackBufferZoneXext = 0x5b,
        DISPID_CrackBufferZoneYnorm = 0x5c,
        DISPID_CrackBufferZoneZtang = 0x5d,
		DISPID_CrackFAZModifiedType = 0x5e,
		DISPID_CrackCoordinateSystemAlign = 0x5f,
		DISPID_CrackCoordinateSystemProject = 0x60,
		DISPID_CrackChildCoordinateSystemSelection = 0x61,
		DISPID_CrackCoordinateSystemForGraphics = 0x62,
		DISPID_CrackSurface = 0x63,
		DISPID_CrackFrontMeshMethod = 0x64,
		DISPID_CrackFrontElementSize = 0x65,
		DISPID_CrackGrowthRate = 0x66,
		DISPID_CrackSymmetry = 0x67,
		/// <summary>
		/// These last three names begin with DISPID_PreMeshedCrack rather than DISPID_Crack, but
		/// they continue the run at 0x68–0x6a. The highest value is 0x6a (106).
		/// </summary>
		DISPID_PreMeshedCrackNSFacesNodes  = 0x68,
		DISPID_PreMeshedCrackNSTopFaceNodes = 0x69,
		DISPID_PreMeshedCrackNSBottomFaceNodes = 0x6a,

	}
}
