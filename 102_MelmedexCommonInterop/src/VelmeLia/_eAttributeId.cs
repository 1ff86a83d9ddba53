/*
 * Attribute id codes with explicit values, mostly consecutive from 40001 to 40103. Zero means
 * unknown and 49999 sits apart. The values 40045 and 40087 to 40089 are skipped. Because every
 * value is written out, a new member needs its own explicit number, or it takes the previous value
 * plus one and may collide.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eAttributeId
	{
		/// <summary>
		/// Zero is the default of the enum, so an unset id reads as unknown.
		/// </summary>
		kUnknownAttrId = 0,
		kSurfaceAreaId = 40001,
		kVolumeRatioId = 40002,
		kVolumeId = 40003,
		kNumSurfaceId = 40004,
		kShapeMetricId = 40005,
		kElementVolumeId = 40006,           // this is a copy of a number obtained from sAnsGetElementInfo
		kHex8MetricId = 40007,
		kHex20MetricId = 40008,
		kPyramid5MetricId = 40009,
		kPyramid13MetricId = 40010,
		kQuadShell4MetricId = 40011,
		kQuadShell8MetricId = 40012,
		kTet4MetricId = 40013,
		kTet10MetricId = 40014,
		kTriShell3MetricId = 40015,
		kTriShell6MetricId = 40016,
		kWedge6MetricId = 40017,            // ** NOTE:  for 2_0 and 2_01 *META* databases, these were 332,333, etc.
		kWedge15MetricId = 40018,           //           now all meshes use these same id's
		kMeshState = 40019,
		kCentroidX = 40020,                 // for mechanical and mechanical thermal
		kCentroidY = 40021,
		kCentroidZ = 40022,
		/// <summary>
		/// The six inertia members run from 40023 to 40028. Each centroid inertia member is its
		/// plain inertia member plus 6, so kCentroidInertiaXX is 40029.
		/// </summary>
		kInertiaXX = 40023,
		kInertiaYY = 40024,
		kInertiaZZ = 40025,
		kInertiaXY = 40026,
		kInertiaYZ = 40027,
		kInertiaZX = 40028,
		kCentroidInertiaXX = 40029,
		kCentroidInertiaYY = 40030,
		kCentroidInertiaZZ = 40031,
		kCentroidInertiaXY = 40032,
		kCentroidInertiaYZ = 40033,
		kCentroidInertiaZX = 40034,
		/// <summary>
		/// The nine principal axis ids, 40035 to 40043, follow the digit pairs 00 to 22 in
		/// row-major order, so 01 is 40036 and 10 is 40038.
		/// </summary>
		kPrincipalAxis00 = 40035,
		kPrincipalAxis01 = 40036,
		kPrincipalAxis02 = 40037,
		kPrincipalAxis10 = 40038,
		kPrincipalAxis11 = 40039,
		kPrincipalAxis12 = 40040,
		kPrincipalAxis20 = 40041,
		kPrincipalAxis21 = 40042,
		kPrincipalAxis22 = 40043,
		kNodeEndRelease = 40044,
		/// <summary>
		/// 40045 is skipped between kNodeEndRelease and this member.
		/// </summary>
		kForceGraphicsRedraw = 40046,
		kSymmetryFolderMeshId = 40047,
		kMatchNodeMapId = 40048,
		kMatchNodeMapRelationshipId = 40049,
		kOldMeshId = 40050,
		kThinModelMesh = 40051,
		kShellAverageThickness = 40052,
		k2dMeshWasFlipped = 40053,
		kCondenseIdsOnMigration = 40054,
		kNameMapId = 40055,
		kMeshingRetry = 40056,
		kBodyMeshHasOneHexThruThickness = 40057,
		kGasketMesh = 40058,		// marks mesh as a Gasket
		kMinMetricElementIds = 40059,
		kBeamLengthId = 40060,      // for beam elements
		kMeshMetricMinId = 40061,
		kMeshMetricMaxId = 40062,
		kMeshMetricSumId = 40063,
		kMeshMetricTotalId = 40064,
		kMeshMetricLengthId = 40065,
		kElementShapeForGraphicsId = 40066,
		kElementDisplayValueForGraphics = 40067,
		kElementVisibilityForGraphics = 40068,
		kIcemCFDPartName = 40069,
		kBodyMeshName = 40070,
		kMeshMetricElementVisibility = 40071,
		kShowMeshMetricsVisibilities = 40072,
		kMeshMetricsVisibleCount = 40073,
		kCorruptIndependentMesh = 40074,
		kContainsSourceMeshForInflation = 40075,
		kGoCartParentMesh = 40076,
		kGoCartChildMesh = 40077,
		kGoCartNodeId = 40078,
		kMeshVisibility = 40079,
		kBodyMeshExtent = 40080,
		kBodyMeshBad = 40081,
		kExternallyComputedOrthogonalQuality = 40082,
		kPartMeshName = 40083,
		kPrecompICEMCFDQuality = 40084,
		kMeshOperationsPeformed = 40085,
		kMeshingActive = 40086,
		/// <summary>
		/// 40087 to 40089 are skipped before this member.
		/// </summary>
		kInflationNode = 40090,
		kScatteredAssemblyMeshFlag = 40091,
		kFractureBaseMesh = 40092,
		kDirectScopeNodeId = 40093,
		kNeedGenerateExtFace = 40094,
		kPartBaseMesh = 40095,
		kConnectedBaseMesh = 40096,
		kPartConnectedMesh = 40097,
		kCrackNormalComp_x = 40098,
		kCrackNormalComp_y = 40099,
		kCrackNormalComp_z = 40100,
		kCrackTangentislComp_x = 40101,
		kCrackTangentislComp_y = 40102,
		kCrackTangentislComp_z = 40103,
		/// <summary>
		/// 49999 stands apart from the 400xx run, well past its last value.
		/// </summary>
		kAddMissingFaceData = 49999,
	}
}
