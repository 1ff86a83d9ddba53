/*
 * Declares the shared vocabulary of a mapping interop layer: plain enumerations for settings,
 * shapes, variables and states, bit-valued enumerations for filters, mesh-data masks, errors and
 * warnings, two dual COM interfaces for UV-mapping and volume-fraction settings, and a marshalable
 * struct. There is no logic here; callers pass these types to and from COM methods, as the two
 * interfaces do with MappingMeshType, collections and coordinate-system objects. Enum values
 * travel as their underlying integers, so renumbering any member changes what the other side
 * receives.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MappingWrapper
{
    /// <summary>
    /// Members take implicit values counting from zero, so WeightUndefined is 0,
    /// RadialBasisFunctions 1 and Quaternion 10; default(WeightingType) is WeightUndefined.
    /// </summary>
    public enum WeightingType
    {
        WeightUndefined,
        RadialBasisFunctions,
        ClosestPoint,
        ShapeFunctions,
        Triangulation,
        WeightedAverage,
        KrigingFunction,
        UVMapping,
        VolumeFraction,
        Assignment,
        Quaternion
    }

    /// <summary>
    /// Values are distinct powers of two, so several filters combine with bitwise OR, for example
    /// POINTCLOUD_ALGORITHM | GGI_ALGORITHM is 9. No member has the value 16. Without [Flags],
    /// ToString on a combined value yields the number rather than member names.
    /// </summary>
    public enum MappingAlgorithmFilters
    {
        POINTCLOUD_ALGORITHM = 1,
        BUCKETSURFACE_ALGORITHM = 2,
        BUCKETVOLUME_ALGORITHM = 4,
        GGI_ALGORITHM = 8,
        GRAPHICS_CONTROLS = 32,
        NAMEDSELECTION_CONTROLS_NODAL = 64,
        KRIGING_ALGORITHM = 128,
        RIGID_TRANSFORMATIONS = 256,
        NODE_IDS = 512,
        LEGEND_SOURCE = 1024,
        BUCKET_TOLERANCE_CONTROLS = 2048,
        THICKNESS_FACTOR_CONTROLS = 4096,
        SHAPE_FUNCTION_ONLY = 8192,
        NO_UV_MAPPING = 16384,
        LEGEND_CONTROLS = 32768,
        NO_KRIGING = 65536,
        NAMEDSELECTION_CONTROLS_ELEMENTAL = 131072,
        SURFACE_GEOMETRY_ONLY = 262144,
        VOLUME_GEOMETRY_ONLY = 524288,
        NO_MAPPING_CONTROLS = 1048576,
    }

    /// <summary>
    /// Numbering is implicit (PointCloud 1, BucketSurface 2, GGI 3, BucketVolume 4, UV 5), so these
    /// values do not line up with the filter bits above, where BUCKETVOLUME_ALGORITHM is 4 but
    /// GGI_ALGORITHM is 8; convert between the two enums by name, not by casting.
    /// </summary>
    public enum MappingAlgorithm
    {
        CannotDetermine,
        PointCloud,
        BucketSurface,
        GGI,
        BucketVolume,
        UV,
    }

    /// <summary>
    /// ProgramControlled is 0 and therefore the default value.
    /// </summary>
    public enum LegendRangeType
    {
        LegendRangeProgramControlled,
        LegendRangeManual
    }

    public enum MappingMeshDimension
    {
        None,
        OneD,
        TwoD,
        ThreeD,
        TwoHalfD
    }

    /// <summary>
    /// Unknown is set explicitly to -1, so a zero-initialised field reads as MappingElementPoint
    /// rather than as unknown.
    /// </summary>
    public enum MappingElementShape
    {
        MappingElementUnknown = -1,
        MappingElementPoint = 0,
        MappingElementLine = 1,
        MappingElementTriangle = 2,
        MappingElementQuadrilateral = 3,
        MappingElementTetrahedra = 4,
        MappingElementPyramid = 5,
        MappingElementWedge = 6,
        MappingElementHexahedra = 7,
        MappingElementLayerHexahedra = 8,
        MappingElementLayerWedge = 9,
        MappingElementTee = 10
    }

    /// <summary>
    /// MappingInitializeAll is 0x3, the OR of the mesh bit 0x1 and the variables bit 0x2, so
    /// testing (value &amp; MappingInitializeMesh) != 0 is true for both Mesh and All.
    /// </summary>
    public enum MappingInitializationType
    {
        MappingInitializeMesh = 0x1,
        MappingInitializeVariables = 0x2,
        MappingInitializeAll = 0x3
    }

    /// <summary>
    /// Unknown is pinned at 0 and the rest count up from it, so Temperature is 1, Pressure 6 and
    /// ElementOrientation 18.
    /// </summary>
    public enum MappingVariableType
    {
        MappingTransferUnknown = 0,
        MappingTransferTemperature,
        MappingTransferConvectionCoefficient,
        MappingTransferHeatGeneration,
        MappingTransferHeatFlux,
        MappingTransferForceDensity,
        MappingTransferPressure,
        MappingTransferDisplacements,
        MappingTransferThickness,
        MappingTransferHeatRate,
        MappingTransferForce,
        MappingTransferVelocity,
        MappingTransferRotation,
        MappingTransferDisplacementAndRotation,
        MappingTransferStress,
        MappingTransferStrain,
        MappingTransferMetalFraction,
        MappingTransferMaterialField,
        MappingTransferElementOrientation
    }

    public enum MappingMetaVariableType
    {
        MappingWavePeriods = 0,
        MappingWaveDirections
    }

    /// <summary>
    /// With [Flags], combinations print as member names: 0x3 prints MeshDataNodesAndElements
    /// because a member matches exactly, while 0x5 prints "MeshDataNodes, MeshDataNodeIds".
    /// MeshDataNodeAndElementIds (0xc) is NodeIds | ElementIds.
    /// </summary>
    [Flags]
    public enum MappingMeshData
    {
        MeshDataUndefined = 0,
        MeshDataNodes = 0x1,
        MeshDataElements = 0x2,
        MeshDataNodesAndElements = 0x3,
        MeshDataNodeIds = 0x4,
        MeshDataElementIds = 0x8,
        MeshDataNodeAndElementIds = 0xc
    }

    public enum MappingThicknessType
    {
        ThickNone = 0,
        NodalType,
        ElementalType,
        ElementNodalType
    }

    /// <summary>
    /// Ignore is 0 and therefore the default value.
    /// </summary>
    public enum MappingOutsideOption
    {
        Ignore = 0,
        WeightedAvg,
        Projection,
        NearestNode
    }

    /// <summary>
    /// AlwaysClosestPoint is -1, so the implicit members follow as UseClosestPoint 0 and
    /// ZeroIfOutside 1; a default value means UseClosestPoint.
    /// </summary>
    public enum MappingkOut
    {
        AlwaysClosestPoint = -1,
        UseClosestPoint,
        ZeroIfOutside
    }

    public enum RigidBodyTransformationType
    {
        TransformationOriginAndEulerAngles = 0,
        TransformationCoordinateSystem
    }

    public enum OnOffType
    {
        Off = 0,
        On
    }

    /// <summary>
    /// NodalDataType is 0 and therefore the default value.
    /// </summary>
    public enum MappingDataType
    {
        NodalDataType = 0,
        ElementalDataType,
        ElementNodalDataType,
        ElementFaceDataType
    }

    public enum MappingControlType
    {
        MappingControlUndefined = 0,
        MappingProgramControlled,
        MappingManualControlled
    }

    public enum VolumeFractionInterpolationType
    {
        Nondirectional = 0,
        Directional
    }

    /// <summary>
    /// Each code is its own bit from 0x1 to 0x20000, so one integer can carry several failures, for
    /// example MappingFailed | FileDoesNotExist is 0x5; test each with (code &amp; flag) != 0. No
    /// member is 0, so a zero value names no error.
    /// </summary>
    public enum MapErrorCodes
    {
        MappingFailed = 0x1,
        InterpolationFailed = 0x2,
        FileDoesNotExist = 0x4,
        CDBMixedElementTypes = 0x8,
        ErrorOpeningFile = 0x10,
        VariableSizeError = 0x20,
        UnsupportedVariableType = 0x40,
        UnsupportedElementType = 0x80,
        UndefinedSourceNode = 0x100,
        SourceSurfaceNoShells = 0x200,
        TargetSurfaceNoShells = 0x400,
        FileContainsDuplicateNodes = 0x800,
        NoElementsForShapeFunction = 0x1000,
        UndefinedSourceTopology = 0x2000,
        CustomErrorMessage = 0x4000,
        InconsistentUnits = 0x8000,
        ECADDataReadFailed = 0x10000,
        MeshSizeError = 0x20000
    }

    /// <summary>
    /// Same bit scheme as the error codes, one bit per warning from 0x1 to 0x40; several warnings
    /// OR together into one value.
    /// </summary>
    public enum MapWarningCodes
    {
        SomeNodesNotMapped = 0x1,
        SomeNodesFoundOutside = 0x2,
        MaximumDistanceGrowth = 0x4,
        ExtrapolatedOutsideLimit = 0x8,
        CDBHasShellsAndSolids = 0x10,
        CustomWarningMessage = 0x20,
        CDBHasNoElements = 0x40
    }

    public enum MappingMeshType
    {
        Source,
        Target
    }

    public enum MappingInterpolationType
    {
        ProfilePreserving,
        Conservative
    }

    public enum MappingTopologyType
    {
        TopologyUndefined = 0,
        MappingTopologyPoint,
        MappingTopologyEdge,
        MappingTopologySurface,
        MappingTopologyVolume
    }

    public enum MappingGeometryType
    {
        Volumetric,
        Surface
    }

    public enum MappingToleranceKey
    {
        RelativeGap,
        AbsoluteGap
    }

    public enum MappingKrigingCorrFuncType
    {
        CorrFuncNone,
        CorrFuncExp,
        CorrFuncGauss,
        CorrFuncLin,
        CorrFuncSpherical,
        CorrFuncCubic,
        CorrFuncMultiQuadratic,
        CorrFuncThinPlateSpine
    }

    public enum MappingKrigingPolynomType
    {
        PolyNone,
        PolyConst,
        PolyLinear,
        PolyPureQuad,
        PolyCrossQuad
    }

    public enum MappingValidationType
    {
        MappingValidationUndefined = 0,
        ReverseMappingValidation,
        CompareToDistanceBasedAverage,
        SourceValueOverlayValidation,
        UndefinedPoints
    }

    public enum MappingValidationDisplayOption
    {
        DisplayScaledSphere = 0,
        DisplayColoredSphere,
        DisplayBoxes,
        DisplayColoredPoints,
        DisplayColoredDiamonds,
        DisplayIsolines,
        DisplayContours
    }

    public enum MappingIsolineTypes
    {
        IsolineSolid = 0,
        IsolineDashed
    }

    public enum MappingIsolineThicknessTypes
    {
        IsolineSingle = 0,
        IsolineDouble,
        IsolineTriple
    }

    public enum MappingValidationOutputType
    {
        AbsoluteDifference = 0,
        RelativeDifference
    }

    public enum MapComponentType
    {
        NodeComponent = 0,
        ElementComponent,
        ElementFaceComponent
    }

    public enum MappingMethod
    {
        PointPoint = 0,
        PointElement,
        ElementElement
    }

    /// <summary>
    /// The runtime binds this interface to a native COM object through the GUID, and every member
    /// is an InternalCall stub routed to that object. For a ComImport interface, vtable slots
    /// follow declaration order, so members must not be reordered, inserted or removed.
    /// </summary>
    [ComImport]
    [Guid("fd1cfc98-f3c9-4c16-a59c-a8ab83f8ed7c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IUVMapping
    {
        string UVNamedSelection {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get;}

        int UVSourceCoordinateSystem {[MethodImpl(MethodImplOptions.InternalCall)]get;}

        int UVTargetCoordinateSystem {[MethodImpl(MethodImplOptions.InternalCall)]get;}

        /// <summary>
        /// Looks up a node id per mesh side and alignment role; PutUVAlignmentNode below writes the
        /// same pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetUVAlignmentNode([In] MappingMeshType meshType, [In] AlignmentNodeType nodeType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutUVAlignmentNode([In] MappingMeshType meshType, [In] AlignmentNodeType nodeType, [In] int nodeId);

        /// <summary>
        /// Passed as IDispatch, so the value set must be a COM object that exposes IDispatch; the
        /// getter hands back a runtime-callable wrapper typed as object.
        /// </summary>
        object SourceCoordinateSystem {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]get;[MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)]set;}

        object TargetCoordinateSystem {[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]get;[MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.IDispatch)]set;}

        bool UVAutomaticSourceAlignment {[MethodImpl(MethodImplOptions.InternalCall)]get;}

        bool UVAutomaticTargetAlignment {[MethodImpl(MethodImplOptions.InternalCall)]get;}
    }

    /// <summary>
    /// Like IUVMapping, this is bound by GUID, and its slot order must stay as declared.
    /// </summary>
    [ComImport]
    [Guid("86f7dfc2-342a-4db4-927b-51effced8382")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVolumeFraction
    {
        /// <summary>
        /// Returns two separate string collections through out parameters, a main list and an
        /// auxiliary one; PutVariableNames takes them in the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVariableNames([MarshalAs(UnmanagedType.Interface)]out IAnsBSTRColl ppColl, [MarshalAs(UnmanagedType.Interface), Out]out IAnsBSTRColl ppAuxillaryColl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutVariableNames([In, MarshalAs(UnmanagedType.Interface)]IAnsBSTRColl pColl, [In, MarshalAs(UnmanagedType.Interface)]IAnsBSTRColl pAuxillaryColl);
        
        /// <summary>
        /// Read and written as a BSTR, so a managed string crosses the boundary in both directions.
        /// </summary>
        string OutputFile { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
    }

    /// <summary>
    /// Structs default to sequential layout, so field order sets the order used when the struct is
    /// marshaled; bsName goes across as a BSTR rather than a char pointer.
    /// </summary>
    public struct ViaInfo
    {
        [MarshalAs(UnmanagedType.BStr)]
        public string bsName;
        public int iStart;
        public int iEnd;
        public double dDiameter;
    }
}
