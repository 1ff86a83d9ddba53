/*
 * Gives the members of kDispId_CoordinateSystem fixed hex int values. One contiguous run covers
 * 0x0A (10) to 0x2A (42). Later groups start at decimal multiples of ten: 0x32 (50), 0x3C (60),
 * 0x46 (70), 0x50 (80), 0x5A (90) and 0x64 (100), and the last group ends at 0x6E (110). Values
 * between groups are unused, no two members share a value, and none is 0, so a default-initialised
 * value has no name.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	public enum kDispId_CoordinateSystem
	{
		DISPID_CoordinateSystemComments                         = 0x0000000A,	
		DISPID_CoordinateSystemFigures                          = 0x0000000B,	
		DISPID_CoordinateSystemOriginSelection                  = 0x0000000C,	//selection id
		DISPID_CoordinateSystemXDirectionSelection              = 0x0000000D,	//selection id
		DISPID_CoordinateSystemYDirectionSelection              = 0x0000000E,	//selection id
		DISPID_CoordinateSystemIsGlobal                         = 0x0000000F,	//is this the global coords
		DISPID_CoordinateSystemCoordinateSystemType             = 0x00000010,	
		DISPID_CoordinateSystemOriginXLocation                  = 0x00000011,	//cached locn. lunits valid for global csl 
		/// <summary>
		/// Origin X, Y and Z take 0x11–0x13. The nine direction components follow from 0x14 to
		/// 0x1C, ordered by axis X, Y, Z and, within each axis, by X, Y, Z value. Component c of
		/// axis a is therefore 0x14 + 3a + c, counting both from 0. For example, the Y axis Z value
		/// is 0x14 + 3 + 2 = 0x19.
		/// </summary>
		DISPID_CoordinateSystemOriginYLocation                  = 0x00000012,
		DISPID_CoordinateSystemOriginZLocation                  = 0x00000013,
		DISPID_CoordinateSystemXDirectionXValue                 = 0x00000014,   //axis directions.
		DISPID_CoordinateSystemXDirectionYValue                 = 0x00000015,   //these may not be normalised
		DISPID_CoordinateSystemXDirectionZValue                 = 0x00000016,
		DISPID_CoordinateSystemYDirectionXValue                 = 0x00000017,   //read only  Values should be cached via GetXDir etc. call !! obsolete
		DISPID_CoordinateSystemYDirectionYValue                 = 0x00000018,
		DISPID_CoordinateSystemYDirectionZValue                 = 0x00000019,
		DISPID_CoordinateSystemZDirectionXValue                 = 0x0000001A,  
		DISPID_CoordinateSystemZDirectionYValue                 = 0x0000001B,  
		DISPID_CoordinateSystemZDirectionZValue                 = 0x0000001C,
		/// <summary>
		/// The Z direction selection sits at 0x1D, apart from the X and Y selections at 0x0D and
		/// 0x0E.
		/// </summary>
		DISPID_CoordinateSystemZDirectionSelection              = 0x0000001D,	
		DISPID_CoordinateSystemEulerAngleXY						= 0x0000001E,
		DISPID_CoordinateSystemEulerAngleYZ						= 0x0000001F,
		DISPID_CoordinateSystemEulerAngleZX						= 0x00000020,
		DISPID_CoordinateSystemMelmedexSystemAuto					= 0x00000021,
		DISPID_CoordinateSystemMelmedexSystemNumber				= 0x00000022,
		DISPID_CoordinateSystemScopeMode						= 0x00000023,
		DISPID_CoordinateSystemImages							= 0x00000024,			//ripple foundation
		DISPID_CoordinateSystemGloballyAvailable				= 0x00000025,
		DISPID_CoordinateSystemSuppressed						= 0x00000026,
		DISPID_CoordinateSystemShowGloballyAvailableUnderCSGroup= 0x00000027,			
		DISPID_CoordinateSystemAddComment						= 0x00000028,
		DISPID_CoordinateSystemAddFigure						= 0x00000029,
		DISPID_CoordinateSystemAddImage							= 0x0000002A,			//ripple foundation
		/// <summary>
		/// The associativity members take 0x32–0x35 (50–53) in origin, X, Y, Z order. The string
		/// members at 0x3C–0x3F (60–63) use the same order, so each string value is its
		/// associativity value plus 10.
		/// </summary>
		DISPID_CoordinateSystemOriginAssociativity				= 0x00000032,
		DISPID_CoordinateSystemXDirectionAssociativity			= 0x00000033,
		DISPID_CoordinateSystemYDirectionAssociativity			= 0x00000034,
		DISPID_CoordinateSystemZDirectionAssociativity			= 0x00000035,
		DISPID_CoordinateSystemOriginString						= 0x0000003C,
		DISPID_CoordinateSystemXDirectionString					= 0x0000003D,
		DISPID_CoordinateSystemYDirectionString					= 0x0000003E,
		DISPID_CoordinateSystemZDirectionString					= 0x0000003F,
		/// <summary>
		/// This member is alone in its group at 0x46 (70), and 0x47 through 0x4F are unused.
		/// </summary>
		DISPID_CoordinateSystemAxisPriority						= 0x00000046,
		DISPID_CoordinateSystemTransforms						= 0x00000050,
		/// <summary>
		/// From 0x51 to 0x56 the primary and secondary members alternate, with primary at the odd
		/// value and secondary at the next even one, for example 0x53 and 0x54 for the selections.
		/// </summary>
		DISPID_CoordinateSystemPrimaryAxis						= 0x00000051,
		DISPID_CoordinateSystemSecondaryAxis					= 0x00000052,
		DISPID_CoordinateSystemPrimaryAxisSelection				= 0x00000053,
		DISPID_CoordinateSystemSecondaryAxisSelection			= 0x00000054,
		DISPID_CoordinateSystemPrimaryAxisAlignment				= 0x00000055,
		DISPID_CoordinateSystemSecondaryAxisAlignment			= 0x00000056,
		DISPID_CoordinateSystemOriginAlignment					= 0x00000057,

		/// <summary>
		/// The initial origin X, Y and Z members take 0x5A–0x5C, in the same axis order as the
		/// origin location members at 0x11–0x13.
		/// </summary>
		DISPID_CoordinateSystemInitialOriginXLocation			= 0x0000005A,
		DISPID_CoordinateSystemInitialOriginYLocation			= 0x0000005B,
		DISPID_CoordinateSystemInitialOriginZLocation			= 0x0000005C,
		DISPID_CoordinateSystemOriginLocationSelection			= 0x0000005D,
		DISPID_CoordinateSystemOriginComponentSelection			= 0x0000005E,

		DISPID_CoordinateSystemTransformsHelper					= 0x00000064,
		DISPID_CoordinateSystemTransformIndex					= 0x00000065,
		DISPID_CoordinateSystemReadOnly							= 0x00000066, // Temporary workaround for MELMEDEX CS Dialog problems on MCAD CSes
		DISPID_CoordinateSystemAnsTransformableCoordinateSystemData= 0x00000067,  //ripple foundation
		DISPID_CoordinateSystemPrimaryAxisHitPointNormal		= 0x00000068,
		DISPID_CoordinateSystemOnHitPoint						= 0x00000069,
		/// <summary>
		/// This name is spelled Sytem, not System, and code must use exactly this name.
		/// </summary>
		DISPID_CoordinateSytemAttachedTo						= 0x0000006A,
		DISPID_CoordinateSystemMelmedexSystemName					= 0x0000006B,
		DISPID_CoordinateSystemUnsuppressedNumInSelection		= 0x0000006C,
		DISPID_CoordinateSystemGetUnsuppressedPartTopoPair		= 0x0000006D,
		/// <summary>
		/// This is the highest value, 0x6E (110). The next free value is 0x6F, and the trailing
		/// comma is already present.
		/// </summary>
		DISPID_CoordinateSystemPromoted							= 0x0000006E,  //ripple foundation
	}
}
