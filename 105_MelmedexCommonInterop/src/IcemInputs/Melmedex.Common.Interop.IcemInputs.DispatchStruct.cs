/*
 * Declares the error report, the mesher inputs and the VT inputs exchanged with the native mesher,
 * plus the error-code enum. _sIcemError is the type returned by the LastError property of
 * _IcemWBMeshServiceClass. All three structs use sequential layout, so field order fixes the
 * native memory image.
 */
namespace Melmedex.Common.Interop.IcemInputs
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Style", "IDE1006")]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemError
    {
        /// <summary>
        /// The zero value of errNo is kIcemError_NoError, so default(_sIcemError) reads as having
        /// no error.
        /// </summary>
        public Melmedex.Common.Interop.IcemInputs.eIcemErrorType errNo;
        public int line;

        /// <summary>
        /// file and errStr each hold 1000 single-byte ANSI characters inline. Calling new
        /// string(errStr) keeps all 1000 elements, including any trailing '\0' characters.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1000)] public char[] file;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1000)] public char[] errStr;
        /// <summary>
        /// Each IntPtr list is a raw native address followed by an int size. The marshaler copies
        /// only the address, so the list has to be read separately, for example with Marshal.Copy.
        /// </summary>
        public System.IntPtr problemTopoIdList;
        public int problemTopoIdListSize;
        public System.IntPtr ignoredMappedMeshingTopoIdList;
        public int ignoredMappedMeshingTopoIdListSize;
        public System.IntPtr ignoredFreeMeshingTopoIdList;
        public int ignoredFreeMeshingTopoIdListSize;
        public System.IntPtr pCoords;
        public int numPoints;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemInputs
    {
        public double dMinElementSize;
        public double dMaxElementSize;
        /// <summary>
        /// protectedTopoIdList, bodyThicknessTopoIDs, bodyThicknesses and activeBodyIDs are raw
        /// addresses. Any memory placed behind them must stay allocated for as long as native code
        /// reads it.
        /// </summary>
        public System.IntPtr protectedTopoIdList;
        public int protectedTopoIdListSize;
        /// <summary>
        /// Option fields such as iFillSmallHoles and bStraightSideElement are ints, not bools, so
        /// native code sees exactly the 4-byte value that was written.
        /// </summary>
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
        public System.IntPtr bodyThicknessTopoIDs;
        public System.IntPtr bodyThicknesses;
        public int numActiveBodyIDs;
        public System.IntPtr activeBodyIDs;
        public int iWriteICEMCFDFiles;
        public int iSkipMeshing;
        public int iNumCPUs;
        public int iAQWA;
        public int iReuseBlocking;
    }

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public struct _sIcemVTInputs
    {
        /// <summary>
        /// Three doubles followed by an int make 28 bytes of fields, padded to 32 for 8-byte
        /// alignment.
        /// </summary>
        public double dDefeatureSize;
        public double dElementSize;
        public double dFeatureAngle;
        public int OrthogonalControl;
    }

    public enum eIcemErrorType
    {
        /// <summary>
        /// Codes run from 0 to 20 with no gaps.
        /// </summary>
        kIcemError_NoError = 0, kIcemError_Generic = 1, kIcemError_Assert = 2, kIcemError_BadElements = 3, kIcemError_MeshIncomplete = 4, kIcemError_BadTopos = 5, kIcemError_MeshEdgeError = 6, kIcemError_MeshPrismFailed = 7, kIcemError_MeshPrismLayersMissing = 8, kIcemError_MeshTetraFailed = 9, kIcemError_MeshMultiZoneFailed = 10, kIcemError_MesherOutOfMemory = 11, kIcemError_UnhandledException = 12, kIcemError_MeshBFCartFailed = 13, kIcemError_Domain2AssemblyMesh = 14, kIcemError_MeshCutterFailed = 15, kIcemError_MergeMeshFailed = 16, kIcemError_MeshNoInflationElements = 17, kIcemError_MeshNoValidInflationSources = 18, kIcemError_MeshHardSizingNotRestricted = 19, kIcemError_Inflation_Domain2AssemblyMesh = 20
    }
}
