/*
 * Declares a COM-imported coclass for a collection of region meshes. Its methods have no managed
 * bodies: the runtime forwards each call to the COM object created from the Guid below. Items are
 * reached by id, by position, or through a cursor that IterReset, IterNext and IsIterValid move
 * and test, with CurrentItem reading the item at the cursor. Most results come back through out
 * parameters, and flags use int rather than bool.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// Constructing this class with new creates the COM object from this class id.
	/// ClassInterfaceType.None means clients reach it only through the listed interfaces.
	/// </summary>
	[Guid("d9ac49e3-e052-48ed-81bf-f461016b9658")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _RegionMeshCollClass : IRegionMeshColl, IBaseMeshColl, IBaseInfoColl
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Count(out uint iNumItems);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Remove([In] uint id);

		/// <summary>
		/// The explicit IBaseInfoColl member and the public Clear below share DispId 3, so
		/// interface and dispatch callers reach the same member; the cursor methods follow the same
		/// pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		extern void IBaseInfoColl.Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		extern void IBaseInfoColl.IterReset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void IterReset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		extern void IBaseInfoColl.IterNext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void IterNext();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		extern void IBaseInfoColl.IsIterValid(out int isValid);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void IsIterValid(out int isValid);

		/// <summary>
		/// This overload has no DispId and differs from the next one only in the collection type of
		/// its out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl idList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void DoesIdExist([In] uint id, out int isExist);

		/// <summary>
		/// ItemById, CurrentItem and ItemAtIndex all return the mesh marshaled as a COM interface
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh ItemById([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh CurrentItem();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh ItemAtIndex([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void Insert([In] [MarshalAs(UnmanagedType.Interface)] IRegionMesh ptrRegMesh);

		/// <summary>
		/// These 64-bit forms sit alongside the uint out-parameter Count and Remove, and have no
		/// DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern ulong Count();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] ulong id);
	}
}
