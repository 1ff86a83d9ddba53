/*
 * Declares a COM sketch interface, reached through IUnknown. It fills a fixed-size id buffer,
 * hands out edges, its plane and a revolution axis as interfaces, and returns an IDispatch-typed
 * object through getXMLIUO.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("D2AFE4C6-ED05-4107-AF5D-C27A1EC6E27A")]
	public interface IAGMGE_FSketch
	{
        /// <summary>
        /// SizeConst fixes the marshaled element count at 64; the caller supplies the char array,
        /// and [Out] copies the native contents back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTreeId([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 64)] char[] ppTreeId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumEdges(out uint nEdges);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdge([In] uint index, [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Edge ppEdge);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRevolutionAxis([MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo ppEdge);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isProfileSelected();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlane([MarshalAs(UnmanagedType.Interface)] out IAGMGE_FPlane ppPlane);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getChainData([In] int chType, [In, Out] ref int nChains, out System.IntPtr nEdges);

        /// <summary>
        /// piDocDisp arrives as a late-bound object wrapping an IDispatch pointer, num goes in and
        /// may come back changed, and omitting scaleFactor sends 1.0, a default compiled into the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getXMLIUO([MarshalAs(UnmanagedType.IDispatch)] out object piDocDisp, [In, Out] ref int num, [In] double scaleFactor = 1d); 

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isCrossSection(out int flag); 
    }
}
