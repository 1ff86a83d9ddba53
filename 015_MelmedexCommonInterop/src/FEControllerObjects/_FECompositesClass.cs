/*
 * Declares a COM-imported collection class whose extern members the runtime forwards to the COM
 * object created from the Guid. Lookups return IFEComposite interface pointers, and queries such
 * as get_AllEqualTo and Grouped return further IFEComposites collections. Add, Clear, Remove and
 * RemoveById change the collection held by the COM object, not any managed state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.FEControllerObjects 
{
	[Guid("bfa920d9-ccda-4bf1-8464-467e90a9a9fa")]
	[ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
	public class _FECompositesClass : IFEComposites
	{
		/// <summary>
		/// The returned collection arrives as a COM interface pointer and is wrapped in a runtime
		/// callable wrapper.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEComposites get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

		[DispId(2)]
		public extern virtual int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(3)]
		public extern virtual IFEComposites Grouped { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

		/// <summary>
		/// get_Item and Remove take a value named lIndex, while get_ItemById, GetCompositeObj and
		/// RemoveById take an lId. The managed side does no translation between the two.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEComposite get_Item([In] int lIndex);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEComposite get_ItemById([In] int lId);

		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Add([In, MarshalAs(UnmanagedType.Interface)] IFEComposite pIFEComposite);

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Clear();

		[DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEComposite GetCompositeObj([In] int lId);

		[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Remove([In] int lIndex);

		[DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void RemoveById([In] int lId);
	}
}
