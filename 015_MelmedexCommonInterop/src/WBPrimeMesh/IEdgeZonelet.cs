/*
 * Declares an IUnknown-based COM interface for an edge zonelet, along with the EdgeType enum it
 * reports. The interface is called only through its vtable, so declaration order must match the
 * native layout. Each getter fills a ref argument supplied by the caller: the edge type, shared
 * float vertices and shared int line indices.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsSharedArrays;



namespace Melmedex.Common.Interop.WBPrimeMesh
{
	public enum EdgeType : int
	{
		enumNone,
		enumEdgeType_XJUNCTION,
		enumEdgeType_TJUNCTION,
		enumEdgeType_INTERIOR,
		enumEdgeType_MANIFOLD,
		enumEdgeType_BOUNDARY,
	}

	[Guid("DFBDEE6B-D719-49E8-B11A-AD8A974E08EB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport()]
	public interface IEdgeZonelet
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEdgeType(ref EdgeType edgeType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getVertices([MarshalAs(UnmanagedType.Interface)] ref ISharedFloatArray vertices);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLineIndices([MarshalAs(UnmanagedType.Interface)] ref ISharedIntArray lineIndices);
	}
}
