/*
 * Wraps a COM coclass describing one element type: an id, a name, four format-specific type
 * objects and an equality test. Each property has both getter and setter, and every member is
 * extern.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("c52173fa-6ee4-4520-9763-0b341a1f3cf4")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementTypeClass : IFEElementType
	{
		[DispId(1)]
		public virtual extern int Id { [DispId(1)] get; [DispId(1)] [param: In] set; }

		/// <summary>
		/// Name is marshalled as a BSTR in both directions.
		/// </summary>
		[DispId(2)]
		public virtual extern string Name { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// The property is named MELMEDEXType but is typed as the MELMEDEX element type interface.
		/// </summary>
		[DispId(3)]
		public virtual extern IFEANSYSElementType MELMEDEXType { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(3)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// NASTRANType, ABAQUSType and STLType each hold a separate interface object, set and read
		/// independently of the others.
		/// </summary>
		[DispId(4)]
		public virtual extern IFENASTRANElementType NASTRANType { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(5)]
		public virtual extern IFEABAQUSElementType ABAQUSType { [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(5)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(6)]
		public virtual extern IFESTLElementType STLType { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// Compares against another IFEElementType passed as an interface pointer and returns the
		/// result as bool.
		/// </summary>
		[DispId(7)]
		public virtual extern bool get_IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);
	}
}
