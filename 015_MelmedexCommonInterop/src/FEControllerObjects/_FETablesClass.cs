/*
 * Declares a creatable COM collection of IFETable objects, offering lookup by position or id, add,
 * clear and removal by id, all forwarded by the runtime to the COM object. Ids link most of the
 * calls: get_ItemById, GetTableObj and RemoveById each take an id, and GenerateUniqueId returns
 * one from the COM object. Every member carries a dispatch id for late-bound callers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("fad60ede-0c01-4009-9b95-9def2c1413ee")]
	[ComImport]
	public class _FETablesClass : IFETables
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern IFETable get_Item([In] int lIndex);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern IFETable get_ItemById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFETable pIFETable);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFETable GetTableObj([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern int GenerateUniqueId();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void RemoveById([In] int lId);

		/// <summary>
		/// OnModified has only a getter. Its value is marshalled as an IDispatch pointer typed as
		/// object, so callers work with its members through late binding.
		/// </summary>
		[DispId(9)]
		public virtual extern object OnModified
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(9)]
			get;
		}
	}
}
