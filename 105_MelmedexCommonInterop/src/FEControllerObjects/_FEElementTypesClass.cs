/*
 * Wraps a COM collection of element types that can be reached by index or by id, with add, remove,
 * clear and bulk-copy calls. All members are extern.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("3076c8b1-47b1-4bf6-bc03-0fa17eb07b44")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementTypesClass : IFEElementTypes
	{
		[DispId(1)]
		public virtual extern int Count { [DispId(1)] get; }

		[DispId(2)]
		public virtual extern int get_IndexOf([In][MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);

		/// <summary>
		/// get_Item takes a position, while get_ItemById and GetElementTypeObj below take an id.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEElementType get_Item([In] int lIndex);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEElementType get_ItemById([In] int lId);

		[DispId(5)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);

		[DispId(6)]
		public virtual extern void Clear();

		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEElementType GetElementTypeObj([In] int lId);

		/// <summary>
		/// Remove works by position and RemoveById by id, mirroring the two lookup styles.
		/// </summary>
		[DispId(8)]
		public virtual extern void Remove([In] int lIndex);

		[DispId(9)]
		public virtual extern void RemoveById([In] int lId);

		/// <summary>
		/// typeIn is passed by reference and typeOut as an out argument, so callers must supply a
		/// variable for each.
		/// </summary>
		[DispId(10)]
		public virtual extern void CopyContentsFrom([In][MarshalAs(UnmanagedType.Interface)] IFEElementTypes pIFEElementTypes, [In] ref int typeIn, out int typeOut);
	}
}
