/*
 * Gives managed code a typed view of a native COM object that holds visualization data for a
 * results model, along with the enums and structs passed to and from that native side. The
 * interface is an IUnknown-based ComImport declaration, so each call goes straight to a native
 * vtable slot chosen by the method's position in the declaration. Moving, adding or removing a
 * method shifts every later slot. Enum numbers, struct field order and array sizes must likewise
 * match what the native code expects. No managed logic is added here.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// The DSCaeModels component has the ItfDSCaeModels interface where it maintains visualization data for a results model
    /// </summary>
    [Guid("cdc59ba0-9f7d-4bcb-bf5f-588aa6f48215")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface ItfDSCaeModels
    {
        // Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        void attachTool([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool, [In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.WBGfxPostCore.IPostAssyResult pRes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void detachTool([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool, [In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.WBGfxPostCore.IPostAssyResult pRes);

        /// <summary>
        /// The tool comes back as an out COM reference, which the runtime wraps in a runtime
        /// callable wrapper that the caller then holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTool([In] global::Melmedex.Common.Interop.DSMeshTools.MESHTOOLTYPE toolType, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void drawProbe([In] uint protoID, [In, MarshalAs(UnmanagedType.IUnknown)] object gfxStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint get_maxProtoID();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_protoMesh([In] uint protoID, [MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBGfxPostCore.IDSPostMeshPart pProtoMesh);

        /// <summary>
        /// xyzList is a raw address passed by value, so any data goes into memory the caller owns
        /// and must keep allocated for the call. Only numNodes comes back as a managed out value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_nodalCoordinates([In] uint protoID, [Out] nint xyzList, out int numNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseVertexNormals(out int useVertexNormals);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlotStyle(out int plotStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPrincipalVectorsDisplayed(out int principalVectorsDisplayed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectorScaleFactor(out double vectorScaleFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeLineWeight(out int edgeLineWeight);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectorDisplayStyle(out int vectorDisplayStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getResultStyle(out int resultStyle);

        /// <summary>
        /// The model is marshaled as plain IUnknown and typed as object. Callers must cast it to
        /// the interface they expect, and a failed QueryInterface surfaces as InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_model([In] int modelType, [MarshalAs(UnmanagedType.IUnknown)] out object pIDrawObjectsContainer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_postMeshCore([MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBGfxPostCore.IDSPostMeshCore pMeshCore);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_plugInNodes([In] uint protoID, [Out] nint protoNodes, out int numNodes);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_plugInResults([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object pIDSProtoData, out int numResults);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_dataProbe([MarshalAs(UnmanagedType.Interface)] out global::Melmedex.Common.Interop.WBGfxPostCore.IDSProbeData pProbe);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_Tsl([MarshalAs(UnmanagedType.IUnknown)] out object pTsl);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void get_plugInElementCentroids([In] uint protoID, [Out] nint protoElems, out int numElems);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void get_meshIDs([In] uint protoID, [MarshalAs(UnmanagedType.IDispatch)] out object pDispMeshIDs);

        /// <summary>
        /// A double array is blittable, so the runtime pins it and passes a pointer. Values written
        /// by the native side appear directly in the caller's array. SizeConst does not allocate
        /// anything, so the caller must supply an array of at least six elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBoundingBox([MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] double[] minMaxBox);

        /// <summary>
        /// Unlike the out getters, these ref parameters also carry the caller's value into the
        /// call. ival must therefore be assigned first, and whatever the native side writes back
        /// replaces it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScaleVectorsInPixels(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConstantSizeVectors(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniformVectorGrid(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPercentUniformVectorGrid(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVector3DDisplay(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVectorsOrContours(ref int ival);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUniformGridDivisions(out int cUniformGridDivisions);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSliceStyle(out int sliceStyle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void clearMeshPart([In] uint protoID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAdditionalExteriorFaces([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object ppIDSParamFaceContainer);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getErodedDisplayFlag(out int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPseudoShapeVisiblity(out int pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void cleanUpPart([In] uint protoID);
    }


    /// <summary>
    /// Members take implicit values counting up from zero, so enumWBEdgeDisplay is 0 and
    /// enumWBMaximumFaceAngle is 16. Inserting or reordering a member shifts every later number.
    /// </summary>
    public enum WBInfoType
    {
        enumWBEdgeDisplay,
        enumWBDeformedScale,
        enumWBNoIsoSurfaceDisplay,
        enumWBNoSliceDisplay,
        enumWBDeformationDirtyFlag,
        enumWBIndependentMesh,
        enumWBErodedDisplay,
        enumWBErodedNodeDisplay,
        enumWBEdgeAngle,
        enumWBResultScopedToElements,
        enumWBHasDeformations,
        enumWBTypeDisplayOverRide,
        enumWBCappedStyleOverRide,
        enumWBCappedValueOverRide,
        enumWBContourStyleOverRide,
        enumWBUseDeformedEdgeForSliceIso,
        enumWBMaximumFaceAngle
    }

    public enum WBPostPartResInfoType
    {
        enumWBWindingPart,
        enumWBPartMeshEdgeColor
    }

    /// <summary>
    /// Implicit numbering runs from enumWBModeNumber at 0 to enumWBComplexFreqRatio at 4, so member
    /// order is part of the value each name carries.
    /// </summary>
    public enum WBResultInfoType
    {
        enumWBModeNumber,
        enumWBPhaseAngle,
        enumWBResultTime,
        enumWBInitialResultValue,
        enumWBComplexFreqRatio
    }


    /// <summary>
    /// Its only member is set explicitly to 16 rather than taking the position-based value of 0.
    /// </summary>
    public enum WBPostCoreConstants
    {
        enumWBWireframeExtended = 16
    }

    /// <summary>
    /// Numbering starts at 1, so default(ResultPeakOptions) is 0, which matches no named member. A
    /// zeroed field therefore holds an unnamed value.
    /// </summary>
    public enum ResultPeakOptions
    {
        eResultSurfacePeakMax = 1,
        eResultSurfacePeakMin = 2,
        eResultVolumePeakMax = 3,
        eResultVolumePeakMin = 4
    }

    /// <summary>
    /// A C# struct without a StructLayout attribute is laid out sequentially, so declaration order
    /// here is the native field order. The embedded arrays make the struct non-blittable, so it is
    /// copied rather than pinned when marshaled.
    /// </summary>
    public struct MSPickData_
    {
        public int partID;
        public int elemID;
        public int elemType;
        public int auxInfo;
        public int originalNodeID;
        public int reserved;
        /// <summary>
        /// default(MSPickData_) leaves position, nodes and iArrReserved null. SizeConst fixes the
        /// inline space the marshaler uses regardless of the managed array's length: three doubles
        /// here, 128 ints in nodes and four ints in iArrReserved.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] position;
        public int cNodes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public int[] nodes;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[] iArrReserved;
    }

    /// <summary>
    /// The same sequential layout applies here: val, nodeIdx, nodeId and protoId are followed by
    /// three inline doubles in xyz, which is null in a default instance.
    /// </summary>
    public struct NodalResultPeak
    {
        public double val;
        public int nodeIdx;
        public int nodeId;
        public int protoId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] xyz;
    }

    /// <summary>
    /// The explicit values 1 and 2 sit beside -1 for ePseudoShapeAllDefault. No member has the
    /// value 0, so a zeroed value matches none of them.
    /// </summary>
    public enum PseudoShapeVisibility
    {
        ePseudoShapeSpring = 1,
        ePseudoShapeBeamConnection = 2,
        ePseudoShapeAllDefault = -1
    }
}
