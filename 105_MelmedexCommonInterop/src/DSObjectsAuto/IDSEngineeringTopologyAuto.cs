/*
 * Declares the managed view of a COM object covering an engineering topology: name, identity and
 * tree links, tags, comments, figures and images, plus mesh, scaffold and repair settings and
 * commands. Every member is an InternalCall stub, so the runtime forwards each call to the native
 * object and no managed body runs. Collections and newly added items come back as IDispatch
 * references typed as object, so callers use them late-bound or cast them to other interop
 * interfaces. Settings can be read one at a time through properties or in groups through the
 * Get...Params methods.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// As a dual interface its members can be reached through the vtable or by DispId through
    /// IDispatch. For a ComImport interface the declaration order fixes the vtable slots, so
    /// members must not be reordered, inserted in the middle or removed, even where DispIds look
    /// out of sequence.
    /// </summary>
    [ComImport, Guid("9FA3FF11-6A7C-2D73-BD8E-BDD3FF49AB7B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSEngineeringTopologyAuto
    {
        /// <summary>
        /// BStr on both accessors marshals the string as a COM BSTR in each direction. The property
        /// and both accessors carry the same DispId.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

        /// <summary>
        /// Typed as object because the marshaler hands back the IDispatch pointer as a runtime
        /// callable wrapper. The caller must cast it or use late binding to reach its members.
        /// </summary>
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(6)]
        object Parameters { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum comes from the DSObjectTypes namespace and crosses the boundary as its
        /// underlying integer value.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(11)]
        object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(13)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// DispId 8 is declared here, after 13, because the position in this list follows the
        /// native vtable rather than the DispId numbering. Moving it would shift every later slot.
        /// </summary>
        [DispId(8)]
        object ParameterSet { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(14)]
        object Images { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        /// <summary>
        /// Hex and decimal ids mix in this block: 10006 is 0x2716, the same id set_Tag uses. For
        /// late-bound callers the two methods therefore act as the halves of one indexed Tag
        /// property. The index is unsigned, so an int must be cast before it is passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)] [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use 0x2713, 0x2714, 0x2715 and 0x2712.
        /// Those are 10003, 10004, 10005 and 10002, all in the same range as the Tag pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// With no MarshalAs, the bool result uses the COM interop default for interface members, a
        /// VARIANT_BOOL. The same holds for UseCurvature and UseProximity.
        /// </summary>
        [DispId(0x2715), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        /// <summary>
        /// The property carries 10002 in decimal and its getter 0x2712 in hex; both are the same
        /// number.
        /// </summary>
        [DispId(10002)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The selection argument goes out as an IDispatch reference and the result comes back as
        /// IDispatch too.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddEngineeringConnection([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(0x11)]
        double ScaffoldConstantSize { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x12)]
        double ScaffoldAbsoluteDistanceTol { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] [param: In] set; }

        [DispId(0x16)]
        string MshFilePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x17)]
        int HiddenParts { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }

        /// <summary>
        /// These commands take no arguments and return void, so any input must already be held by
        /// the native object. Without PreserveSig, a failing HRESULT reaches the caller as an
        /// exception thrown by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        void DeleteEntities();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void MergeEntities();
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        void MeshEntities();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void UndoDelete();
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteMesh();
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        void Scaffold();
        [DispId(30)]
        int GenerateMeshType { [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void ImportCADModel();
        [DispId(0x25)]
        int Nodes { [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x26)]
        int Elements { [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x27)]
        double ScaffoldConnectionSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] [param: In] set; }

        [DispId(0x2d)]
        string MergeFacesBySelection { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x2c)]
        double ThinFaceWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [param: In] set; }

        [DispId(0x2b)]
        int MeshMetric { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// MeshMetricMin, Max, Average and STDV are read-only. Of this group only MeshMetric, an
        /// int, can be set.
        /// </summary>
        [DispId(0x2e)]
        double MeshMetricMin { [DispId(0x2e), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x2f)]
        double MeshMetricMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] get; }

        [DispId(0x30)]
        double MeshMetricAverage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)] get; }

        [DispId(0x31)]
        double MeshMetricSTDV { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)] get; }

        /// <summary>
        /// Unlike the other collection getters, this one returns a typed interface pointer
        /// (MarshalAs Interface). The caller therefore receives IAnsBSTRColl directly, without a
        /// cast.
        /// </summary>
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl GetMergeFacesSelectionsByName();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void CommitPrimeMesh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        void ChangeTool([In] int val);
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        void ToolComplete();
        [DispId(0x38)]
        string ToolName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x39)]
        double SharpAngle { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [param: In] set; }

        [DispId(0x3a)]
        double PinchFacesTol { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x3e)]
        bool UseCurvature { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] [param: In] set; }

        [DispId(0x3f)]
        double CurvatureMinSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x40)]
        double CurvatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x41)]
        bool UseProximity { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x42)]
        double ProximityMinSize { [DispId(0x42), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)] [param: In] set; }

        [DispId(0x43)]
        int ProximityNumCellsGap { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)] [param: In] set; }

        [DispId(0x44)]
        int ProximitySources { [DispId(0x44), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)] [param: In] set; }

        [DispId(0x45)]
        double GrowthRate { [DispId(0x45), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)] [param: In] set; }

        /// <summary>
        /// Fills eleven out parameters in one cross-boundary call instead of one call per property.
        /// The native side writes them, and they are named like GrowthRate, UseCurvature,
        /// ProximityMinSize, ProximityNumCellsGap and the other mesh properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        void GetMeshParams(out double constSize, out int meshType, out double growthRate, out bool useCurvature, out double curvatureMinSize, out double curvatureAngle, out bool useProximity, out double proximityMinSize, out int proximityNumCells, out int proximitySources, out double absDistTol);
        /// <summary>
        /// Three doubles in one call, named like ScaffoldAbsoluteDistanceTol,
        /// ScaffoldConnectionSize and CoplanarAngleTol.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        void GetConnectParams(out double absoluteDistTol, out double connectionSize, out double coplanarAngleTol);
        /// <summary>
        /// Three doubles in one call, named like ThinFaceWidth, SharpAngle and PinchFacesTol.
        /// </summary>
        [DispId(0x48), MethodImpl(MethodImplOptions.InternalCall)]
        void GetRepairParams(out double thinFaceWidth, out double sharpAngle, out double pinchFacesTol);
        [DispId(0x49)]
        double CoplanarAngleTol { [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
