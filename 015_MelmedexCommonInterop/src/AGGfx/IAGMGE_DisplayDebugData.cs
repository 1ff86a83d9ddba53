/*
 * Declares a COM interface, bound by vtable slot, for handing native code double buffers (nodes,
 * normals), int index arrays (polygons, triangles), a visibility value, a color and a fixed
 * nine-double array.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// With an IUnknown-only interface the runtime calls members by vtable slot in declaration
    /// order, so reordering or inserting members here breaks the native binding; DispId values do
    /// not drive those calls.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("29946fff-6ba6-4195-b7d3-902a1161dfe3")]
    [ComImport]
    public interface IAGMGE_DisplayDebugData
    {
        /// <summary>
        /// The ref parameter passes the address of one double, so callers pass an array's first
        /// element and native code reads from there using dataSize.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_nodes([In] int dataSize, [In] ref double nodes);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_normals([In] int dataSize, [In] ref double normals);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void set_polygons([In] int arraySize, [In] ref int indexArray);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        void set_triangles([In] int arraySize, [In] ref int indexArray);

        [DispId(5)]
        int Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        void clearIndexList();

        /// <summary>
        /// Write-only; the setter marshals the array as a C-style pointer with a fixed length of
        /// nine doubles.
        /// </summary>
        [DispId(7)]
        double[] islandtriangle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=9)] set; }

        [DispId(8)]
        Melmedex.Common.Interop.DSGStream.DS_Color color { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] [param: In] set; }
    }
}
