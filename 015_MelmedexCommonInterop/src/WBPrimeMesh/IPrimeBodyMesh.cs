/*
 * Declares the COM interface for one body's mesh, the level below a part mesh. It exposes a
 * settable uint WBId and lists of node and face indices, whole or narrowed by a uint reference id.
 * It then reads one item's info by index and selector enum, or a batch of infos from an index
 * collection. The node and face methods mirror those of IPrimePartMesh.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("EF5B3DC3-678B-4054-BA64-D7E5324C0B26")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPrimeBodyMesh
	{
		/// <summary>
		/// Getter and setter share DispId 1, as the two accessors of one COM property.
		/// </summary>
		[DispId(1)]
		uint WBId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeNodeIdList GetNodeIndexList();

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeNodeIdList GetNodeIndexListByRef([In] uint iRefId);

		/// <summary>
		/// Each call returns one NodeInfo for one index and selector. GetNodeInfoColl takes a whole
		/// index collection, so many nodes need only one call across the boundary.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeInfo GetNodeInfo([In] uint iNodeIndex, [In] NodeInfoEnum eNodeInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INodeInfoColl GetNodeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIndexList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeFaceIdList GetFaceIndexList();

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeFaceIdList GetFaceIndexListByRef([In] uint iRefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo GetFaceInfo([In] uint iFaceIndex, [In] ElementInfoEnum eElemInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetFaceInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIndexList);
	}
}
