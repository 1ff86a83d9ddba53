/*
 * Wraps the native FENodeCollection, holding IFENode objects with lookup by position or by ID,
 * plus Add, Clear and Count, each forwarded to COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Represents a class wrapping the FENodeCollection coclass.
	/// </summary>
	[Guid("f3089ba8-2853-416a-b7aa-73a1c1459229")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FENodeCollectionClass : IFENodeCollection
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFENode get_Item([In] int lNum);
		/// <summary>
		/// These get_ methods are plain C# methods, not an indexer, so callers write get_Item(i) or
		/// get_ItemById(id).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFENode get_ItemById([In] int _BIDL_NAME_0000);
		/// <summary>
		/// Any object implementing IFENode can be added, such as a _FENodeClass instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IFENode pVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Clear();

		// Properties
		[DispId(1)]
		public virtual extern int Count
		{
			// Count is read-only; the collection changes only through Add and Clear.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
	}
}
