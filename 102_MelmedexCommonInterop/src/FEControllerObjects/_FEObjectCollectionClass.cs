/*
 * Wraps the native FEObjectCollection, whose items cross as raw IUnknown, so its signatures accept
 * any COM object. get_Item therefore returns an untyped wrapper that callers must cast to the
 * expected interface, which performs QueryInterface. Add, Remove, get_Find, Clear,
 * CopyContentsFrom and Count are each forwarded to COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Represents a class wrapping the FEObjectCollection coclass.
	/// </summary>
	[Guid("829bfc3a-5e2a-4508-86ba-f00c873b2c42")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEObjectCollectionClass : IFEObjectCollection
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object get_Item([In] int lIndex);
		/// <summary>
		/// Add and Remove take object marshalled as IUnknown, so any COM object, or a managed
		/// object through a callable wrapper, can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern void Add([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown);
		/// <summary>
		/// The source is typed IFEObjectCollection, so another instance of this class can serve as
		/// the source.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void CopyContentsFrom([In, MarshalAs(UnmanagedType.Interface)] IFEObjectCollection pIFEObjectCollection);
		/// <summary>
		/// The result comes back through ref bool rather than a return value, for example bool
		/// found = false; c.get_Find(obj, ref found); by default the bool crosses as VARIANT_BOOL.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void get_Find([In, MarshalAs(UnmanagedType.IUnknown)] object pIUnknown, ref bool pFlag);

		// Properties
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
	}
}
