/*
 * Declares a COM interface through which managed code passes mesh data to a native display object:
 * node and normal coordinates as doubles, polygon and triangle indices as ints, plus visibility, a
 * colour and a nine-double triangle. Each buffer setter takes a size and a reference to one
 * element, so the native side receives that element's address.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSGStream;

namespace Melmedex.Common.Interop.AGGfx
{
    /// <summary>
    /// Being IUnknown-based, calls bind to vtable slots in declaration order, so reordering members
    /// breaks the native binding.
    /// </summary>
    [ComImport]
    [Guid("29946FFF-6BA6-4195-B7D3-902A1161DFE3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGMGE_DisplayDebugData
    {
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_nodes([In] Int32 dataSize, [In] ref Double nodes);

        [DispId(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_normals([In] Int32 dataSize, [In] ref Double normals);

        [DispId(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_polygons([In] Int32 arraySize, [In] ref Int32 indexArray);

        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_triangles([In] Int32 arraySize, [In] ref Int32 indexArray);

        [DispId(5)]
        Int32 Visibility
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [param: In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            set;
        }

        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void clearIndexList();

        [DispId(7)]
        Double[] islandtriangle
        {
            // The setter marshals the array as a pointer to its first element, and SizeConst tells
            // the marshaler to pass a fixed nine doubles.
            [param: In]
            [param: MarshalAs(UnmanagedType.LPArray, SizeConst = 9)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            set;
        }

        [DispId(8)]
        DS_Color color
        {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
            [param: In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(8)]
            set;
        }

    }


}
