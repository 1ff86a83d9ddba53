/*
 * Plain data types for a native meshing interface. _sIcemInputs holds mesh settings as doubles,
 * ints and raw pointers, _sIcemVTInputs holds a smaller set of four settings, and eIcemErrorType
 * gives numbered error codes. There are no methods. Both structs use C#'s default sequential
 * layout, so the order and type of each field fix the memory layout.
 */
using System;
namespace Melmedex.Common.Interop.IcemInputs
{
    public struct _sIcemInputs
    {
        public double dMinElementSize;
        public double dMaxElementSize;
        /// <summary>
        /// This is a raw address with no managed ownership. The struct never allocates or frees
        /// what it points to, and copying the struct copies only the address.
        /// </summary>
        public IntPtr protectedTopoIdList;
        public int protectedTopoIdListSize;
        public double dMinShapeMetric2D;
        public int iFillSmallHoles;
        public double dDiagonal;
        public double dPartDiagonal;
        public double dRelevance;
        public double dPreviousRelevance;
        public double dOriginalRelevance;
        public double dGlobalElementSize;
        public int iMidNodes;
        public int bStraightSideElement;
        public int iRelevanceCenter;
        public int iSmoothingOption;
        public int iTransitionOption;
        public int iSpanAngleOption;
        public int iCollisionAvoidance;
        public int iFixFirstLayer;
        public int iSingleSteps;
        public int iUsePostSmoothing;
        public int iSmoothingIterations;
        public double dInflationAspectRatio;
        public double dInflationMaximumAngle;
        public double dInflationFilletRatio;
        public int iInflationExpansionType;
        public int numBodyThicknesses;
        /// <summary>
        /// These two pointers, like activeBodyIDs below, carry no length of their own. Any count
        /// that belongs to them sits in a separate int field, and only the code that fills the
        /// struct keeps the two in agreement.
        /// </summary>
        public IntPtr bodyThicknessTopoIDs;
        public IntPtr bodyThicknesses;
        public int numActiveBodyIDs;
        public IntPtr activeBodyIDs;
        public int iWriteICEMCFDFiles;
        public int iSkipMeshing;
        public int iNumCPUs;
        public int iAQWA;
        public int iReuseBlocking;
    }

    /// <summary>
    /// This is a separate, smaller block with no pointer fields, so a copy by value carries all of
    /// its data.
    /// </summary>
    public struct _sIcemVTInputs
    {
        public double dDefeatureSize;
        public double dElementSize;
        public double dFeatureAngle;
        public int OrthogonalControl;
    }

    public enum eIcemErrorType
    {
        /// <summary>
        /// The values are explicit, so reordering members keeps each code's number. NoError is 0,
        /// which makes it default(eIcemErrorType) and the value of a zeroed field.
        /// </summary>
        kIcemError_NoError = 0,
        kIcemError_Generic = 1,
        kIcemError_Assert = 2,
        kIcemError_BadElements = 3,
        kIcemError_MeshIncomplete = 4,
        kIcemError_BadTopos = 5,
        kIcemError_MeshEdgeError = 6,
        kIcemError_MeshPrismFailed = 7,
        kIcemError_MeshPrismLayersMissing = 8,
        kIcemError_MeshTetraFailed = 9,
        kIcemError_MeshMultiZoneFailed = 10,
        kIcemError_MesherOutOfMemory = 11,
        kIcemError_UnhandledException = 12,
        kIcemError_MeshBFCartFailed = 13,
        kIcemError_Domain2AssemblyMesh = 14,
        kIcemError_MeshCutterFailed = 15,
        kIcemError_MergeMeshFailed = 16,
        kIcemError_MeshNoInflationElements = 17,
        kIcemError_MeshNoValidInflationSources = 18,
        kIcemError_MeshHardSizingNotRestricted = 19,
        kIcemError_Inflation_Domain2AssemblyMesh = 20
    }
}
