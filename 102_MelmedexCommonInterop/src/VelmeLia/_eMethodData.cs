/*
 * Settings of a meshing method control, indexed by position from 0 to 68, so each value is its
 * declaration order and only appending keeps existing values. Members such as kMeshingMethod,
 * kFreeFaceMeshType, kBFCartSubType and kElementOption share names with the separate enums that
 * list their choices.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMethodData
	{
		kMeshingMethod = 0,               
		kDefeaturingTolerance,            
		kElementSize,                     
		kBackupMethod,                    
		kFillSmallHoles,                  
		kSweepSrcTrgSelection,            
		kSweepSource,                     
		kSweepTarget,                     
		kSweepSourceElementSize,          
		kSweepSizingType,                 
		kSweepNumDivs,                    
		kSweepBiasType,                   
		kSweepBias,                       
		kNumCellsAcrossGap,               
		kElementMidsideNodes,             
		kSubMethod,                       
		kTetExpansionFactor,              
		kExplicitMinSize,                 
		kExplicitMaxSize,                 
		kMaxNumElements,                  
		kDefineMinSize,                   
		kExplicitDefineType,              
		kCFXSettings,                     
		kElementOption,                   
		kDefineDefeaturingTol,            
		kSpanningAngle,		  
		kParentMethod,
		/// <summary>
		/// kSubMultizoneMapped 27 and kSubMultizoneFree 28 share names with
		/// _eMultizoneMappedMeshType and _eMultizoneFreeMeshType.
		/// </summary>
		kSubMultizoneMapped,
		kSubMultizoneFree,
		kMatchMeshWherePossible,
		kFreeFaceMeshType,
		kSweepConstrainBoundary,
		kCurvatureNormalAngle,
		kBFCartSpacingOption,
		kBFCartMethod,
		kBFCartSubType,
		kBFCartKeyPoints,
		kBFCartTolerance,
		kBFCartVerticesX,
		kBFCartVerticesY,
		kBFCartVerticesZ,
		kBFCartProjFactor,
		kBFCartCoordSys,
		/// <summary>
		/// Indexes 43 to 51 hold three center coordinates and then six V components.
		/// _eMeshMatchData uses the same layout for its sector members.
		/// </summary>
		kBFCartCenterX,
		kBFCartCenterY,
		kBFCartCenterZ,
		kBFCartVXX,
		kBFCartVXY,
		kBFCartVXZ,
		kBFCartVZX,
		kBFCartVZY,
		kBFCartVZZ,
		kWriteICEMCFDFiles,
		kSkipMeshing,
		kSelectScriptFile,
		kPITetraTransition,
		kPITetraGrowthRate,
		kPITetraFeatureAngle,
		kHoleRemovalTolerance,
		kMZSurfaceMeshMethod,
		kPreserveBoundaries,
		kSourceScopingMethod,
		kSourceNamedSelection,
		kSweepSizeBehavior,
		kSweepEdges,
		kReuseBlocking,
		kUpdateSizes,
		kNamedSelectionTreatment,
		kTargetMetric
	}
}
