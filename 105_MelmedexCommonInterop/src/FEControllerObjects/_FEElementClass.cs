/*
 * Wraps the COM coclass for a single element, exposing read-only ID, Type and Class values,
 * read-write node and attribute objects, an Init call and per-attribute lookups. All members are
 * extern, so state lives in the COM object.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("3d19a0d9-28fd-4dc8-aa32-2d22b15e8dbd")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementClass : IFEElement
	{
		[DispId(1)]
		public virtual extern int ID { [DispId(1)] get; }

		[DispId(2)]
		public virtual extern uint Type { [DispId(2)] get; }

		/// <summary>
		/// The parameter names _BIDL_NAME_0000 and _BIDL_NAME_0001 stand as declared, so only
		/// position and type identify those arguments.
		/// </summary>
		[DispId(3)]
		public virtual extern void Init([In] int _BIDL_NAME_0000, [In] int lElemType, [In][MarshalAs(UnmanagedType.Interface)] IFEElementAttributes _BIDL_NAME_0001, [In][MarshalAs(UnmanagedType.Interface)] IFENodeCollection pVal);

		/// <summary>
		/// Both getter and setter carry MarshalAs Interface, so the node collection is passed as a
		/// COM interface pointer in each direction.
		/// </summary>
		[DispId(4)]
		public virtual extern IFENodeCollection Nodes { [DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(5)]
		public virtual extern int Class { [DispId(5)] get; }

		[DispId(6)]
		public virtual extern IFEElementAttributes Attributes { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

		/// <summary>
		/// Returns a VARIANT marshalled to object, which the caller must cast.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Attribute([In] _eAttribute eAttribute, [In][MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

		[DispId(8)]
		public virtual extern int get_AttributeId([In] _eAttribute eAttribute);
	}
}
