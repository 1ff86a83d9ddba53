/*
 * Declares the COM dual interface for a collection of IRegionMesh objects, which can be looked up
 * by uint id, by index, or through a cursor. Most members return their results through out
 * parameters, and yes/no answers come back as int flags. IterReset, IterNext, IsIterValid and
 * CurrentItem make up the cursor API.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelvirenCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// The DispId values give each member a fixed identity for late-bound IDispatch callers, so
	/// renumbering them breaks those callers.
	/// </summary>
	[ComImport]
	[Guid("72c92eb3-2651-4686-9313-8de620c0d2f3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IRegionMeshColl : IBaseMeshColl
	{
		#region Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Count(out uint iNumItems);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Remove([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void IterReset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void IterNext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void IsIterValid(out int isValid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void IdList([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl idList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void DoesIdExist([In] uint id, out int isExist);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMesh ItemById([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMesh CurrentItem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IRegionMesh ItemAtIndex([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void Insert([In, MarshalAs(UnmanagedType.Interface)] IRegionMesh ptrRegMesh);
		#endregion
	}
}
