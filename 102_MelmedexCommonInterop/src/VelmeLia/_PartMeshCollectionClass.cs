/*
 * Gives managed code a COM-created collection of IPartMesh objects. Count, get_Item, Add and Clear
 * are all extern calls that the runtime sends to the COM object through IPartMeshCollection,
 * matched by DispId 1 to 4.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("84B2DB16-6BCC-459C-AA32-AF81F5804358"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _PartMeshCollectionClass : IPartMeshCollection
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPartMesh get_Item([In] int lNum);

		/// <summary>
		/// The MarshalAs attribute passes piMesh to the COM object as an interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IPartMesh piMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Clear();
	}
}
