/*
 * Declares the COM interface for zonelet graphics refresh and zonelet lookups. Two delegate
 * properties expose update and deletion events, and FireRefreshGraphicsEvent raises a refresh with
 * partId defaulting to -1 and drawSuppressedEdges to false. The Get*ZoneletId methods map a
 * part-scoped entity id to a zonelet id for each zonelet kind, and GetEntityId maps a zonelet id
 * back to an entity id. The connectivity methods take input id arrays and an angle, and return new
 * shared arrays through out parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("48dc5f5e-de89-4db0-bfee-b45e3daf1d9a")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRefreshIMGraphics
	{
		IAnsDelegate OnZoneletUpdate
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		IAnsDelegate OnZoneletDeletion
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The three id arrays go in by value, and the zonelet map comes back through the ref
		/// parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getZoneletInfoBatch([MarshalAs(UnmanagedType.Interface)] ISharedIntArray partIds, [MarshalAs(UnmanagedType.Interface)] ISharedIntArray zoneletIds, [MarshalAs(UnmanagedType.Interface)] ISharedIntArray zoneletTypes, [MarshalAs(UnmanagedType.Interface)] ref IZoneletMap zoneletMap);

		/// <summary>
		/// The C# compiler fills in the optional parameter defaults at each call site, so the
		/// native side always receives explicit values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void FireRefreshGraphicsEvent([In] bool isAddModifyEvent, [In] int partId = -1, [In] bool drawSuppressedEdges = false);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetEntityId([In] int partId, [In] int zoneletId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetMeshFaceZoneletId([In] int partId, [In] int entityId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetGeomFaceZoneletId([In] int partId, [In] int entityId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetGeomEdgeZoneletId([In] int partId, [In] int entityId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetMeshEdgeZoneletId([In] int partId, [In] int entityId);

		/// <summary>
		/// Returns one double for the whole array of zonelet ids, and takes no part id, unlike the
		/// connectivity methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetSurfaceAreaOfFace([In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray zoneletIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		double GetLengthOfEdge([In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray zoneletIds);

		/// <summary>
		/// Because the outputs are out parameters, the callee creates both arrays and the caller
		/// receives fresh references.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetContinuouslyConnectedFaces([In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray inputPartIds, [In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray inputZoneletIds, [In] double angle, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray outputPartIds, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray outputZoneletIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetContinuouslyConnectedEdges([In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray inputPartIds, [In][MarshalAs(UnmanagedType.Interface)] ISharedIntArray inputZoneletIds, [In] double angle, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray outputPartIds, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray outputZoneletIds);
	}
}
