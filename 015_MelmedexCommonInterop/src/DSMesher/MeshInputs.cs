/*
 * Carries meshing settings to native code as a single struct. The struct has the default
 * sequential layout, so field order and field types fix its native layout. Numbers are plain
 * doubles, ints and shorts, and object fields marshal as COM interface pointers. The string fields
 * marshal as BSTRs, IntPtr fields are raw addresses, and nested structs sit inline.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	/// <summary>
	/// Reordering, inserting, removing or retyping any field shifts the offset of every later
	/// field.
	/// </summary>
	public struct MeshInputs
	{
		
		public double svalCurrent;
		public double svalPrevious;
		public double svalOriginal;
		public double lval;
		public double sdefeature;
	 
		/// <summary>
		/// Each object field marked UnmanagedType.Interface is passed as a COM interface pointer,
		/// so it must hold a COM-visible object or null.
		/// </summary>
		[MarshalAs(UnmanagedType.Interface)]
		public object protectedTopoIds; 
		[MarshalAs(UnmanagedType.Interface)]
		public object inferredProtectedTopoIds; 
		[MarshalAs(UnmanagedType.Interface)]
		public object refIdListToMesh;  
		public int defeatureOn;
		public double thickness;
		public double dGlobalElementSize;
		public int iUseMelmedexSurfaceMeshing; 
		public int iShapeChecking;  
		public DSMeshElementOrderTypes eElementOrder;	  
		public int iProgramControlledElementOrder;  
		public int bStraightSideElement;
		public int bContactSizing;
		public double dContactSval;  
		[MarshalAs(UnmanagedType.Interface)]
		public object cTransform;  
		public uint iNumOrientationData; 
		public _crossSectionOrientationData psOrientationData;  
		public int iAnalysisType; 
	  
		public int iSolidMesher; 
		public int iMeshingExtent; 
		public int iCollisionAvoidance; 
		public int iFixFirstLayer; 
		public int iSingleSteps; 
		public int iUsePostSmoothing; 
		public int iSmoothingIterations;
		public double dInflationAspectRatio;
		public double dInflationGapFactor;
		public double dInflationMaximumAngle;
		public double dInflationFilletRatio; 
		public int iInflationExpansionType; 
		public int bAllBodiesAreRigid;
		[MarshalAs(UnmanagedType.Interface)]
		public object rigidBodyTopoIds;	  
		public int iRelevanceCenter; 
		public int iNumBodyThicknesses; 
		/// <summary>
		/// aulBodyTopoIds and adBodyThicknesses are raw addresses that the struct neither allocates
		/// nor frees, and iNumBodyThicknesses is the only count stored beside them.
		/// </summary>
		public IntPtr aulBodyTopoIds;
		public IntPtr adBodyThicknesses; 
		/// <summary>
		/// Each Int16 takes two bytes. After the pointer-aligned field before them, the three
		/// shorts sit at offsets 0, 2 and 4 of an eight-byte block, and two padding bytes put the
		/// next int at offset 8.
		/// </summary>
		public Int16 iSmoothingOption; 
		public Int16 iTransitionOption; 
		public Int16 iSpanAngleOption; 
		public int bAdvancedSizeFunction; 
		public double dSpanningAngleSF; 
		public double dMinSizeSF; 
		public double dTransitionSF; 
		public int iWriteICEMCFDFiles; 
		public int iSkipMeshing; 
		public int iNumCPUs; 
		public int iAQWA; 
		public int iReuseBlocking;
		/// <summary>
		/// Each BStr field is converted to a newly allocated BSTR when the struct is marshalled,
		/// and a null string marshals as a null pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrProjectDir;
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrProjectName;
		[MarshalAs(UnmanagedType.BStr)]
		public string bstrMMSFilename;	  
		public int bWillUseMorphing;
		[MarshalAs(UnmanagedType.Interface)]
		public AnsCoreObjects.IAnsUINTColl piActiveBodies;
		public int iAdvancedSizeFunction; 
		public int iNumCellGapSF; 
		public double dMaxSizeSF;
		public double dInflationTransitionRatio;	
		public double dSmallHoleRemovalRadius; 
		public int iAssemblyMeshingMethod; 
		public GoCartInputs sGoCart; 
		public int bContinueAfterMeshingFail; 
		public double dAvergeAssemblySheetArea;	
		public double dMeshBasedDefeatureTol; 
		/// <summary>
		/// WrapperInputs is embedded inline, so its two doubles take 16 bytes at this point in the
		/// layout.
		/// </summary>
		public WrapperInputs sWrapper;
		public int iTriangleSurfaceMeshType;	
		public int iNumBodyInfo;
		public _sBodyInfo psBodyInfo;
		public double dProximityMinSizeSF;
		public int iNumRemainingRetries;	
		public int bHasMultipleMethods; 
		public int iTopologyChecks; 
		public int iMultiZoneSweepSizingMethod; 
		public int iProximitySourceType; 
		public int iInputProcessId; 
		public int iCacheSizeFunction; 
		public int iMaxLayersInThinRegion; 
		public int iUseSplitAngle;
		public double dSplitAngle;
		public double dCellGapFactor; 
	}
	
}
