/*
 * Wraps an unmanaged COM collection of region meshes. Every member is an extern InternalCall
 * forwarded to the object created from the class Guid. Items are reached by id, by index, or
 * through a cursor. IterReset, IterNext, IsIterValid and CurrentItem share the cursor position
 * held in the unmanaged object, so a walk resets, then checks validity before each read and
 * advance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
	[Guid("d9ac49e3-e052-48ed-81bf-f461016b9658")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _RegionMeshCollClass : IRegionMeshColl, IBaseMeshColl
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Count(out uint iNumItems);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] uint id);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IterReset();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IterNext();

		/// <summary>
		/// Validity comes back as an int out parameter, not a bool.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsIterValid(out int isValid);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IdList([MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl idList);

		/// <summary>
		/// Existence is reported through an int out parameter, like IsIterValid.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DoesIdExist([In] uint id, out int isExist);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh ItemById([In] uint id);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh CurrentItem();

		/// <summary>
		/// Takes a position, unlike ItemById, which takes a region mesh id. The two are not
		/// interchangeable.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IRegionMesh ItemAtIndex([In] uint index);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Insert([In][MarshalAs(UnmanagedType.Interface)] IRegionMesh ptrRegMesh);
	}
}
