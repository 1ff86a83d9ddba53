/*
 * Declares a managed view of a COM mesh object so .NET code can read its node, element and face
 * collections, per-shape element counts, size values and per-shape metric statistics, either for
 * the whole mesh or limited to one topology id. Every member is an InternalCall stub with no body,
 * so the runtime routes each call to the COM object, either through the vtable or, for late-bound
 * clients, through IDispatch using the DispId. Nothing here holds state; each read goes to the COM
 * object, and the only writable member is IsDirty.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the runtime never implements this interface itself, and the GUID must match
    /// the interface id the COM server exposes, or QueryInterface for this type fails.
    /// InterfaceIsDual means both vtable and dispatch binding are in play, so the declaration order
    /// must mirror the server's vtable: inserting, removing or reordering members shifts every
    /// later slot, and early-bound calls land on the wrong method even though the DispIds still
    /// look right.
    /// </summary>
    [ComImport, Guid("d1e639fa-1cf3-4793-a570-0bb5a8c8adb6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMeshAuto
    {
        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) on an object return means the value arrives as a VARIANT
        /// and is converted to whatever managed type it holds, such as a boxed number, a string, an
        /// array or a COM object. Callers must therefore test or cast the result rather than assume
        /// a type.
        /// </summary>
        [DispId(1)]
        object ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// Nodes and the element collections below are returned as VARIANTs in the same way as ID.
        /// This declaration does not fix their contents, so a caller needs a cast to the array or
        /// object type that the server places in the VARIANT.
        /// </summary>
        [DispId(2)]
        object Nodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(3)]
        object TetElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(4)]
        object HexElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(5)]
        object PyrElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(6)]
        object WedElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(7)]
        object TriElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(8)]
        object QuadElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// Counts are plain int returns with no MarshalAs and map directly to a 32-bit COM long.
        /// NumElements is a separate server call and is not computed here from the per-shape
        /// counts.
        /// </summary>
        [DispId(9)]
        int NumNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }

        [DispId(10)]
        int NumElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

        [DispId(11)]
        int NumTetElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        int NumHexElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(13)]
        int NumPyrElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }

        [DispId(14)]
        int NumWedElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; }

        [DispId(15)]
        int NumTriElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// DispIds run consecutively from 1 but are written in a mix of decimal and hex, so 0x10 is
        /// 16 and follows 15. When adding a member, take the next number after the last one, 0x55
        /// (85), and check that the number is not already used in either notation.
        /// </summary>
        [DispId(0x10)]
        int NumQuadElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; }

        [DispId(0x11)]
        object Faces { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(0x12)]
        int NumFaces { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)] get; }

        /// <summary>
        /// Volume, Thickness and SurfaceArea are doubles passed straight through from the server,
        /// and this interface applies no units or validation to them.
        /// </summary>
        [DispId(0x13)]
        double Volume { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)] get; }

        [DispId(20)]
        double Thickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        /// <summary>
        /// MeshType is a raw int code. No enum is declared here, so its values are defined only by
        /// the COM server.
        /// </summary>
        [DispId(0x15)]
        int MeshType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        double SurfaceArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// The Min, Max, Avg and Stdev metric properties cover the whole mesh, one property per
        /// element shape. The get_ InVolume methods further down return the same statistics limited
        /// to one topoid.
        /// </summary>
        [DispId(0x17)]
        double MinMetricsForTet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; }

        [DispId(0x18)]
        double MinMetricsForHex { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }

        [DispId(0x19)]
        double MinMetricsForWed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x1a)]
        double MinMetricsForPyr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; }

        [DispId(0x1b)]
        double MinMetricsForTri { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)] get; }

        [DispId(0x1c)]
        double MinMetricsForQuad { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; }

        [DispId(0x1d)]
        double MaxMetricsForTet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; }

        [DispId(30)]
        double MaxMetricsForHex { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; }

        [DispId(0x1f)]
        double MaxMetricsForWed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f)] get; }

        [DispId(0x20)]
        double MaxMetricsForPyr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)] get; }

        [DispId(0x21)]
        double MaxMetricsForTri { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; }

        [DispId(0x22)]
        double MaxMetricsForQuad { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)] get; }

        [DispId(0x23)]
        double AvgMetricsForTet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)] get; }

        [DispId(0x24)]
        double AvgMetricsForHex { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)] get; }

        [DispId(0x25)]
        double AvgMetricsForWed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)] get; }

        [DispId(0x26)]
        double AvgMetricsForPyr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)] get; }

        [DispId(0x27)]
        double AvgMetricsForTri { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)] get; }

        [DispId(40)]
        double AvgMetricsForQuad { [MethodImpl(MethodImplOptions.InternalCall), DispId(40)] get; }

        [DispId(0x29)]
        double StdevMetricsForTet { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)] get; }

        [DispId(0x2a)]
        double StdevMetricsForHex { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)] get; }

        [DispId(0x2b)]
        double StdevMetricsForWed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] get; }

        [DispId(0x2c)]
        double StdevMetricsForPyr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; }

        [DispId(0x2d)]
        double StdevMetricsForTri { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)] get; }

        [DispId(0x2e)]
        double StdevMetricsForQuad { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)] get; }

        /// <summary>
        /// NumberOfCornerNodes (0x2f) and NumCornerNodes (0x52) are separate members with separate
        /// DispIds. This declaration does not show whether the server returns the same value for
        /// both.
        /// </summary>
        [DispId(0x2f)]
        int NumberOfCornerNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)] get; }

        /// <summary>
        /// The return is int rather than bool, and no boolean marshalling is applied, so the caller
        /// receives the raw integer exactly as the server produced it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        int DoesMeshContainVolume([In] uint topoid);
        /// <summary>
        /// The get_ prefix matches the COM accessor name of a parameterized property. C# cannot
        /// declare a named property that takes an argument, so each of these is exposed as an
        /// ordinary method. [In] marks topoid as input-only, passed by value as an unsigned 32-bit
        /// id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        double get_MinMetricsForTetInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        double get_MinMetricsForHexInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        double get_MinMetricsForWedInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        double get_MinMetricsForPyrInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        double get_MinMetricsForTriInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        double get_MinMetricsForQuadInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        double get_MaxMetricsForTetInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        double get_MaxMetricsForHexInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        double get_MaxMetricsForWedInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        double get_MaxMetricsForPyrInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        double get_MaxMetricsForTriInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        double get_MaxMetricsForQuadInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        double get_AvgMetricsForTetInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        double get_AvgMetricsForHexInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        double get_AvgMetricsForWedInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        double get_AvgMetricsForPyrInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        double get_AvgMetricsForTriInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
        double get_AvgMetricsForQuadInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        double get_StdevMetricsForTetInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        double get_StdevMetricsForHexInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        double get_StdevMetricsForWedInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(70)]
        double get_StdevMetricsForPyrInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        double get_StdevMetricsForTriInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        double get_StdevMetricsForQuadInVolume([In] uint topoid);
        /// <summary>
        /// The per-volume element counts follow the same pattern as the metric methods, with one
        /// method per shape plus get_NumElementsInVolume for the total.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x49)]
        int get_NumElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        int get_NumTetElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        int get_NumHexElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4c)]
        int get_NumPyrElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        int get_NumWedElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        int get_NumTriElementsInVolume([In] uint topoid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        int get_NumQuadElementsInVolume([In] uint topoid);

        [DispId(80)]
        int PartId { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; }

        /// <summary>
        /// CornerNodes is a VARIANT like Nodes and pairs with NumCornerNodes two DispIds later.
        /// </summary>
        [DispId(0x51)]
        object CornerNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        [DispId(0x52)]
        int NumCornerNodes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52)] get; }

        /// <summary>
        /// UnmanagedType.IUnknown hands back the COM object through its IUnknown pointer without
        /// requesting IDispatch. To call members on it, the caller must cast the result to a
        /// ComImport interface that the object implements.
        /// </summary>
        [DispId(0x53)]
        object AnsMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        /// <summary>
        /// IsDirty is the only settable member, and its getter and setter share DispId 0x54, which
        /// COM tells apart as property get and property put. The value is an int, so any integer
        /// written is passed through unchanged.
        /// </summary>
        [DispId(0x54)]
        int IsDirty { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)] set; }

        /// <summary>
        /// Unlike AnsMesh, PartMesh is marshalled as IDispatch, so the returned wrapper supports
        /// late-bound calls by name as well as casting to an interface.
        /// </summary>
        [DispId(0x55)]
        object PartMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
