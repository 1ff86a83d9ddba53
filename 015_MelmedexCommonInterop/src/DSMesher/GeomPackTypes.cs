using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
    /// <summary>
    /// Each pointer field refers to native memory whose element count is given by the size field
    /// next to it; the managed struct does not own that memory.
    /// </summary>
    public struct ExteriorFacesStruct
    {
        /// unsigned int*
        public IntPtr exteriorFacesArrayTri;

        /// unsigned int
        public uint exteriorFacesTriSize;

        /// unsigned int*
        public IntPtr exteriorFacesArrayQuad;

        /// unsigned int
        public uint exteriorFacesQuadSize;

        /// unsigned int
        public uint exteriorFaceNodalNormalSizeTri;

        /// double*
        public IntPtr exteriorFaceNormalsTri;

        /// unsigned int
        public uint exteriorFaceNodalNormalSizeQuad;

        /// double*
        public IntPtr exteriorFaceNormalsQuad;

        /// unsigned int
        public uint numberOfFaceTopo;

        /// IUnknown*
        [MarshalAs(UnmanagedType.Interface)]
        public object faceTopoIdList;

        /// unsigned int*
        public IntPtr numberOfTriFacesForEachFaceTopo;

        /// unsigned int*
        public IntPtr numberOfQuadFacesForEachFaceTopo;
    }

    /// <summary>
    /// The embedded MeshProblemCoordList is laid out inline, so its layout affects this struct's
    /// size.
    /// </summary>
    public struct FailureOutput
    {
        /// IUnknown*
        [MarshalAs(UnmanagedType.Interface)]
        public object pProblemTopoIds;

        /// MeshProblemCoordList
        public MeshProblemCoordList ppProblemCoordStruct;

        /// IUnknown*
        [MarshalAs(UnmanagedType.Interface)]
        public object pIgnoredMappedMeshingTopoIds;

        /// IUnknown*
        [MarshalAs(UnmanagedType.Interface)]
        public object pIgnoredMeshMatchingTopoIds;
    }

    public struct GoCartInputs
    {
        /// int
        public int iFeatureCaptureOption;

        /// double
        public double dFeatureAngle;

        /// int
        public int iTessellationRefinementOption;

        /// double
        public double dSagTolerance;

        /// int
        public int iTGridRunMode;

        /// int
        public int iKeepSolidMesh;

        /// int
        public int iFeatureSFSources;

        /// int
        public int iIntersectionFeatureCreation;

        /// int
        public int iMorphingFrequency;
    }

    /// <summary>
    /// Each vector field holds exactly three doubles inline; arrays of any other length fail to
    /// marshal.
    /// </summary>
    public struct CrackCoordinateSystem
    {
        /// int
        public int id;

        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] center;

        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] vectorX;

        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] vectorY;

        /// double[3]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] vectorZ;
    }

    /// <summary>
    /// pCrackCoordinateSystems points to numCrackCoordinateSystems elements in native memory; the
    /// managed struct does not own that memory.
    /// </summary>
    public struct CrackCoordinateSystemList
    {
        /// unsigned int
        public uint numCrackCoordinateSystems;

        /// CrackCoordinateSystem*
        public IntPtr pCrackCoordinateSystems;
    }
}
