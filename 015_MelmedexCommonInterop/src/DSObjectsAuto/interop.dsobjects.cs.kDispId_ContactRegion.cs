/*
 * Gives the members of kDispId_ContactRegion fixed hex int values from 0x0A (10) to 0xAF (175).
 * They form the contiguous runs 0x0A–0x2F, 0x40–0x72, 0x75–0x92, 0x94–0xA7 and 0xAA–0xAF. Blank
 * lines only split some runs visually, while 0x30–0x3F, 0x73–0x74, 0x93 and 0xA8–0xA9 are unused.
 * No two members share a value and none is 0, so default(kDispId_ContactRegion) names nothing.
 * Because each member states its value, inserting or moving a line shifts no other number.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_ContactRegion
    {
        /// <summary>
        /// Like most of the neighbouring enums, the run starts at 0x0A, so
        /// (int)DISPID_ContactRegionPrototypes is 10.
        /// </summary>
        DISPID_ContactRegionPrototypes                          = 0x0000000A,
        /// <summary>
        /// The side 1, side 2 and part entries come in pairs, each followed by its count at the
        /// next value: 0x0B/0x0C, 0x0D/0x0E and 0x0F/0x10.
        /// </summary>
        DISPID_ContactRegionNodeForSide1                        = 0x0000000B,
        DISPID_ContactRegionNodeCountForSide1                   = 0x0000000C,
        DISPID_ContactRegionNodeForSide2                        = 0x0000000D,
        DISPID_ContactRegionNodeCountForSide2                   = 0x0000000E,
        DISPID_ContactRegionNodeForPart                         = 0x0000000F,
        DISPID_ContactRegionNodeCountForPart                    = 0x00000010,
        /// <summary>
        /// Source and target members sit in adjacent pairs with the target one higher. This holds
        /// here at 0x11/0x12 and 0x15/0x16, and again at 0x1D/0x1E, 0x2D/0x2E, 0x41/0x42, 0x50/0x51
        /// and 0x52/0x53.
        /// </summary>
        DISPID_ContactRegionSourceGeometry                      = 0x00000011,
        DISPID_ContactRegionTargetGeometry                      = 0x00000012,
        DISPID_ContactRegionContactType                         = 0x00000013,
        DISPID_ContactRegionMode                                = 0x00000014,
        DISPID_ContactRegionSource                              = 0x00000015,
        DISPID_ContactRegionTarget                              = 0x00000016,
        DISPID_ContactRegionFrictionCoeff                       = 0x00000017,
        DISPID_ContactRegionComment                             = 0x00000018,
        DISPID_ContactRegionFigure                              = 0x00000019,
        DISPID_ContactRegionAttachedNodes                       = 0x0000001A,
        DISPID_ContactRegionAddComment                          = 0x0000001B,
        DISPID_ContactRegionAddFigure                           = 0x0000001C,
        DISPID_ContactRegionSourceName                          = 0x0000001D,
        DISPID_ContactRegionTargetName                          = 0x0000001E,
        DISPID_ContactRegionSuppressed                          = 0x0000001F,
        DISPID_ContactRegionNormalStiffnessFactor               = 0x00000020,
        DISPID_ContactRegionSymmetricContact                    = 0x00000021,
        /// <summary>
        /// A UseAuto member does not sit in a fixed position next to the value it shares a name
        /// with. This one follows NormalStiffnessFactor at 0x20, with SymmetricContact between
        /// them. UseAutoThermalConductance at 0x26 comes one before its value, and
        /// UseAutoPenetrationTolerance at 0x4C comes one after. Do not assume either offset.
        /// </summary>
        DISPID_ContactRegionUseAutoNormalStiffness              = 0x00000022,
        DISPID_ContactRegionContactFormulation                  = 0x00000023,
        DISPID_ContactRegionInitialEffect                       = 0x00000024,
        DISPID_ContactRegionUserOffset                          = 0x00000025,
        DISPID_ContactRegionUseAutoThermalConductance           = 0x00000026,
        DISPID_ContactRegionThermalConductance                  = 0x00000027,
        DISPID_ContactRegionPinballType                         = 0x00000028,
        DISPID_ContactRegionPinballFactor                       = 0x00000029,
        DISPID_ContactRegionPinballRadius                       = 0x0000002A,
        DISPID_ContactRegionAutoDetectionValue                  = 0x0000002B,
        DISPID_ContactRegionShellThicknessEffect                = 0x0000002C,
        DISPID_ContactRegionSourceGeometryType                  = 0x0000002D,
        DISPID_ContactRegionTargetGeometryType                  = 0x0000002E,
        DISPID_ContactRegionExpandEdgesAsFaces                  = 0x0000002F,
        /// <summary>
        /// The values jump from 0x2F (47) to 0x40 (64), so the 16 values 0x30 through 0x3F belong
        /// to no member.
        /// </summary>
        DISPID_ContactRegionSearchDirection                     = 0x00000040,
        DISPID_ContactRegionSourceGeometryScopeType             = 0x00000041,
        DISPID_ContactRegionTargetGeometryScopeType             = 0x00000042,
        DISPID_ContactRegionSuppressedForSolve                  = 0x00000043,
        DISPID_ContactRegionPrototypesForSubset                 = 0x00000044,
        DISPID_ContactRegionNumFaces                            = 0x00000045,
        DISPID_ContactRegionNumVertices                         = 0x00000046,
        /// <summary>
        /// The part topology-pair members are not all adjacent: face is at 0x47 and vertex at 0x48,
        /// but edge is at 0x55.
        /// </summary>
        DISPID_ContactRegionGetUnsuppressedPartFaceTopoPair     = 0x00000047,
        DISPID_ContactRegionGetUnsuppressedPartVertexTopoPair   = 0x00000048,
        DISPID_ContactRegionFlipSourceTargetSurfaces            = 0x00000049,
        DISPID_ContactRegionUpdateContactStiffness              = 0x0000004A,
        DISPID_ContactRegionPenetrationTolerance                = 0x0000004B,
        DISPID_ContactRegionUseAutoPenetrationTolerance         = 0x0000004C,
        DISPID_ContactRegionTrimContact                         = 0x0000004D,
        DISPID_ContactRegionAddCommandEditor                    = 0x0000004E,
        DISPID_ContactRegionGeometryDefineBy                    = 0x0000004F,
        DISPID_ContactRegionSourceComponentSelection            = 0x00000050,
        DISPID_ContactRegionTargetComponentSelection            = 0x00000051,
        DISPID_ContactRegionAddToSourceGeometry                 = 0x00000052,
        DISPID_ContactRegionAddToTargetGeometry                 = 0x00000053,
        DISPID_ContactRegionResetDefaults                       = 0x00000054,
        DISPID_ContactRegionGetUnsuppressedPartEdgeTopoPair     = 0x00000055,
        /// <summary>
        /// SaveXML and LoadXML take the consecutive values 0x56 and 0x57.
        /// </summary>
        DISPID_ContactRegionSaveXML                             = 0x00000056,
        DISPID_ContactRegionLoadXML                             = 0x00000057,
        /// <summary>
        /// This name lacks the Region part of the prefix its neighbours share, so code must refer
        /// to it by exactly this spelling.
        /// </summary>
        DISPID_ContactCommandEditors                            = 0x00000058,
        DISPID_ContactRegionImages                              = 0x00000059,  //ripple foundation
        DISPID_ContactRegionAddImage                            = 0x0000005A,  //ripple foundation
        /// <summary>
        /// UnitTypeByDispid and UnitStringByDispid are adjacent at 0x5B and 0x5C. ParamNameByDispid
        /// is at 0x5E, with TimeStepControl between them.
        /// </summary>
        DISPID_ContactRegionUnitTypeByDispid                    = 0x0000005B,
        DISPID_ContactRegionUnitStringByDispid                  = 0x0000005C,
        DISPID_ContactRegionTimeStepControl                     = 0x0000005D,
        DISPID_ContactRegionParamNameByDispid                   = 0x0000005E,
        DISPID_ContactRegionUseAutoElectricConductance          = 0x0000005F,
        DISPID_ContactRegionElectricConductance                 = 0x00000060,
        DISPID_ContactRegionContactShellFaceEnum                = 0x00000061,
        DISPID_ContactRegionTargetShellFaceEnum                 = 0x00000062,
        DISPID_ContactRegionBondedMaximumOffset                 = 0x00000063,
        DISPID_ContactRegionBondedBreakable                     = 0x00000064,
        /// <summary>
        /// From 0x65 to 0x6C the limit and exponent members alternate. Each limit sits at an odd
        /// value and its exponent at the next even value, for example 0x65 (101) and 0x66 (102) for
        /// normal force.
        /// </summary>
        DISPID_ContactRegionNormalForceLimit                    = 0x00000065,
        DISPID_ContactRegionNormalForceExponent                 = 0x00000066,
        DISPID_ContactRegionShearForceLimit                     = 0x00000067,
        DISPID_ContactRegionShearForceExponent                  = 0x00000068,
        DISPID_ContactRegionNormalStressLimit                   = 0x00000069,
        DISPID_ContactRegionNormalStressExponent                = 0x0000006A,
        DISPID_ContactRegionShearStressLimit                    = 0x0000006B,
        DISPID_ContactRegionShearStressExponent                 = 0x0000006C,
        DISPID_ContactRegionStaticFrictionCoefficient           = 0x0000006D,
        DISPID_ContactRegionDynamicFrictionCoefficient          = 0x0000006E,
        DISPID_ContactRegionDecayFrictionConstant               = 0x0000006F,
        DISPID_ContactRegionRestitutionFactor                   = 0x00000070,
        DISPID_ContactRegionConstraintType                      = 0x00000071,
        DISPID_ContactRegionBondEffectiveDiameter               = 0x00000072,

        /// <summary>
        /// 0x73 and 0x74 are skipped after BondEffectiveDiameter at 0x72, so this run begins at
        /// 0x75 (117).
        /// </summary>
        DISPID_ContactRegionIsEdgeToEdge                        = 0x00000075,
        DISPID_ContactRegionIsFaceToEdge                        = 0x00000076,
        DISPID_ContactRegionObjectsShareGeomsList               = 0x00000077,

        /// <summary>
        /// A blank line around a single member has no effect on numbering, because each value here
        /// is still written out.
        /// </summary>
        DISPID_ContactRegionDampingFactor                       = 0x00000078,

        DISPID_ContactRegionDetectionMethod                     = 0x00000079,

        DISPID_ContactRegionUseAutoElasticSlipTol               = 0x0000007A,
        DISPID_ContactRegionElasticSlipTolerance                = 0x0000007B,
        DISPID_ContactRegionTrimTolerance                       = 0x0000007C,

        DISPID_ContactRegionPenetrationToleranceFactor          = 0x0000007D,
        DISPID_ContactRegionElasticSlipToleranceFactor          = 0x0000007E,

        /// <summary>
        /// The values from 0x7F through 0x92 are consecutive with no gap, even where names change
        /// theme.
        /// </summary>
        DISPID_ContactRegionContactCorrection                   = 0x0000007F,
        DISPID_ContactRegionBoltDiameter                        = 0x00000080,
        DISPID_ContactRegionBoltPitch                           = 0x00000081,
        DISPID_ContactRegionBoltAngle                           = 0x00000082,
        DISPID_ContactRegionBoltThreadType                      = 0x00000083,
        DISPID_ContactRegionBoltThreadHand                      = 0x00000084,
        DISPID_ContactRegionMelteMexrientation                  = 0x00000085,
        /// <summary>
        /// Each target starting, ending and center point member is 5 above its contact counterpart:
        /// 0x86/0x8B, 0x87/0x8C and 0x88/0x8D. The two correction members differ by 10 instead, at
        /// 0x7F and 0x89.
        /// </summary>
        DISPID_ContactRegionContactStartingPoint                = 0x00000086,
        DISPID_ContactRegionContactEndingPoint                  = 0x00000087,
        DISPID_ContactRegionContactCenterPoint                  = 0x00000088,
        DISPID_ContactRegionTargetCorrection                    = 0x00000089,
        DISPID_ContactRegionTargetOrientation                   = 0x0000008A,
        DISPID_ContactRegionTargetStartingPoint                 = 0x0000008B,
        DISPID_ContactRegionTargetEndingPoint                   = 0x0000008C,
        DISPID_ContactRegionTargetCenterPoint                   = 0x0000008D,
        DISPID_ContactRegionPregeneratedInterface               = 0x0000008E,
        DISPID_ContactRegionNumEdges                            = 0x0000008F,

        /// <summary>
        /// These three members use 0x90–0x92. The next member skips 0x93 and starts at 0x94.
        /// </summary>
        DISPID_ContactRegionBeamMaterialName                    = 0x00000090,
        DISPID_ContactRegionBeamEDAMaterialTransferId           = 0x00000091,
        DISPID_ContactRegionBeamRadius                          = 0x00000092,

        /// <summary>
        /// The get and set members for distance are consecutive, at 0x94 (148) and 0x95 (149).
        /// </summary>
        DISPID_ContactRegionGetDistanceWithoutUnitConversion    = 0x00000094,
        DISPID_ContactRegionSetDistanceWithoutUnitConversion    = 0x00000095,

        DISPID_ContactRegionRBDContactDetection                 = 0x00000096,
        DISPID_ContactRegionSmallSliding                        = 0x00000097,
        DISPID_ContactRegionNormalStiffnessValue                = 0x00000098,
        DISPID_ContactRegionNormalStiffnessValueUnitCategory    = 0x00000099,
        DISPID_ContactRegionProtected                           = 0x0000009A,

        DISPID_ContactRegionBeamBeamDetection                   = 0x0000009B,

        DISPID_ContactRegionIsFaceToFace                        = 0x0000009C,
        /// <summary>
        /// Pressure and clearance follow a flag-then-value pattern at 0x9D/0x9E and 0x9F/0xA0.
        /// Their factor members come afterwards, in the same order, at 0xA1 and 0xA2.
        /// </summary>
        DISPID_ContactRegionPressureAtZeroPenetration           = 0x0000009D,
        DISPID_ContactRegionPressureAtZeroPenetrationValue      = 0x0000009E,
        DISPID_ContactRegionInitialClearance                    = 0x0000009F,
        DISPID_ContactRegionInitialClearanceValue               = 0x000000A0,
        DISPID_ContactRegionPressureAtZeroPenetrationFactor     = 0x000000A1,
        DISPID_ContactRegionInitialClearanceFactor              = 0x000000A2,

        /// <summary>
        /// The contact and target edge-normal flips sit at the consecutive values 0xA3 and 0xA4.
        /// </summary>
        DISPID_ContactRegionFlipContactEdgeNormal               = 0x000000A3,
        DISPID_ContactRegionFlipTargetEdgeNormal                = 0x000000A4,
        DISPID_ContactRegionDisplayElementNormal                = 0x000000A5,

        /// <summary>
        /// The UseAuto member for capacitance comes one before its value here, at 0xA6 and 0xA7.
        /// </summary>
        DISPID_ContactRegionUseAutoElectricChargeCapacitance    = 0x000000A6,
        DISPID_ContactRegionElectricChargeCapacitance           = 0x000000A7,

        /// <summary>
        /// Values jump from 0xA7 (167) to 0xAA (170), leaving 0xA8 and 0xA9 unused.
        /// </summary>
        DISPID_ContactRegionEdgeContactType                     = 0x000000AA,  // Edge contact type: Spherical, Cylindrical

        DISPID_ContactRegionSharedRefSourceBody                 = 0x000000AB,
        DISPID_ContactRegionSharedRefTargetBody                 = 0x000000AC,
        DISPID_ContactRegionUpdateSharedRef                     = 0x000000AD,

        DISPID_ContactRegionAddPythonCodeEventBased             = 0x000000AE,
        
        /// <summary>
        /// This is the highest value, 0xAF (175). An unvalued member added after it would get 0xB0,
        /// and the existing trailing comma lets one be appended without editing this line.
        /// </summary>
        DISPID_ContactRegionBeamBeamModel                       = 0x000000AF,
    }
}
