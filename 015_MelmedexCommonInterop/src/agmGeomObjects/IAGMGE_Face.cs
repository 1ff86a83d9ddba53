/*
 * Declares a COM face interface, reached through IUnknown, that reports ids, edges, vertices and
 * flags. Most results come through out or ref parameters and caller-supplied fixed-size arrays.
 * Declaration order sets the vtable slots.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("4D3E1BF3-5CB4-433F-9C68-9816408D3196")]
	public interface IAGMGE_Face
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTombStone(out int val);
        /// <summary>
        /// The caller passes an sbyte buffer; SizeConst sets its marshaled size at 1024 elements,
        /// and [Out] copies the filled bytes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getFullId([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] fLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEdges(out int nEdges);
        /// <summary>
        /// Hidden from IntelliSense but still declared, because removing it would shift every later
        /// vtable slot.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdges3d(int all);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdge3d([In] int index, [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Edge3d ppEdge3d);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsGP([In, Out] ref uint val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getId([In, Out] ref int val);
        /// <summary>
        /// pt is a caller-allocated array of three doubles that the callee fills, and vertGP goes
        /// in and may be overwritten; getVertexTagInfo uses the same layout with an ansGeomTag
        /// struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexInfo([In] int index, [In, Out] ref uint vertGP, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getVertexTagInfo([In] int index, [In, Out] ref agmTypes.ansGeomTag vertGP, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pt);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDSRefId([In, Out] ref uint val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getHidden([In, Out] ref int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBrepType(out int val);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Vertex getVertex([In] int index);
	}
}
