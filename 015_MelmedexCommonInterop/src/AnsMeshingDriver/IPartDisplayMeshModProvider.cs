/*
 * Declares an IUnknown-only COM interface that receives mesh edits for a part display: deleted
 * node and element ids, newly created nodes with their coordinates, and the node connectivity of
 * single elements. Reset and Finish carry no mesh data, and Finish passes a MessageSeverity.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.VelmeLia;

namespace Melmedex.Common.Interop.AnsMeshingDriver;

/// <summary>
/// Without IDispatch, the DispIds are never used to dispatch calls, and only declaration order
/// binds these methods to the native vtable.
/// </summary>
[ComImport]
[Guid("8a7b148c-ba5b-4d0a-ba27-7bf5642d18b3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPartDisplayMeshModProvider
{
	[DispId(1)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Reset();

	[DispId(2)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void Finish(MessageSeverity iMsgState);

	[DispId(3)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetNodeIdsDeleted([In] int numNodeIds, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] nodeIds);

	/// <summary>
	/// SizeParamIndex = 0 ties both arrays to numElementIds, so refIds is expected to hold one
	/// entry for each element id.
	/// </summary>
	[DispId(4)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetElementIdsDeleted([In] int numElementIds, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] elementIds, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] refIds);

	/// <summary>
	/// The coordinate array is sized by its own count, sizeOfCoordsArray at index 2, and not by
	/// numNodeIds.
	/// </summary>
	[DispId(5)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetNodeIdsCreated([In] int numNodeIds, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] int[] nodeIds, [In] int sizeOfCoordsArray, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] double[] nodeCoords);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void SetElementConnectivity([In] int elementId, [In] _eElementType elementType, [In] int numNodes, [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] int[] nodeIds, [In] uint refId);
}
