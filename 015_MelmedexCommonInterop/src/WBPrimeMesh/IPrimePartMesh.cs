/*
 * Declares the COM interface for a part mesh, the middle level between IPrimeAssemblyMesh and
 * IPrimeBodyMesh. It counts its body meshes and returns one by id or the id collection. It also
 * offers the same node and face index and info queries as a body mesh, here at part scope.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.HydraMesh;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("0BC66ECC-6139-472B-81F8-F68510828245")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPrimePartMesh
	{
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

		/// <summary>
		/// GetBodyMesh takes an id rather than a position, so the values from GetBodyMeshIdList are
		/// the ones to pass to it, while this count only sizes the set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumBodyMesh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimeBodyMesh GetBodyMesh([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsUINTColl GetBodyMeshIdList();

		/// <summary>
		/// The ByRef variants add a uint reference id argument, while the plain forms take no
		/// argument and return the unfiltered list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeNodeIdList GetNodeIndexList();

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeNodeIdList GetNodeIndexListByRef([In] uint iRefId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		NodeInfo GetNodeInfo([In] uint iNodeIndex, [In] NodeInfoEnum eNodeInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		INodeInfoColl GetNodeInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pNodeIndexList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeFaceIdList GetFaceIndexList();

		[MethodImpl(MethodImplOptions.InternalCall)]
		PrimeFaceIdList GetFaceIndexListByRef([In] uint iRefId);

		/// <summary>
		/// A single face info lookup pairs one face index with one ElementInfoEnum selector.
		/// GetFaceInfoColl batches lookups over an index collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		FaceElementInfo GetFaceInfo([In] uint iFaceIndex, [In] ElementInfoEnum eElemInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFaceElemInfoColl GetFaceInfoColl([In][MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pFaceIndexList);
	}
}
