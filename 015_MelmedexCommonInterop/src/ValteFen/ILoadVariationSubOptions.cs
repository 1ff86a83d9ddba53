/*
 * Declares the COM-imported dual interface for a native collection of ILoadVariationSubOption
 * objects. Managed callers reach it either through vtable slots or through IDispatch by the listed
 * DispIds. The runtime supplies every body through InternalCall, and each element argument or
 * result is marshalled as a COM interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ValteFen
{
	[ComImport]
	[Guid("b5c5c9f9-7f59-4ed3-9679-5b94b8cf10b0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILoadVariationSubOptions : ITemplatedCollection
	{
		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Clear();

		/// <summary>
		/// Item access is a plain method taking a uint index, not a C# indexer, so callers write
		/// get_Item(i).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILoadVariationSubOption get_Item(uint Index);

		[DispId(4)]
		ILoadVariationSubOption LastItem { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][return: MarshalAs(UnmanagedType.Interface)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void Add([MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		void Remove([MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void Insert([In] uint index, [MarshalAs(UnmanagedType.Interface)] ILoadVariationSubOption pVal);
	}
}
