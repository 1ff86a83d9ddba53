/*
 * Declares a COM collection of IWBCopyComponent items that managed code reads, edits and iterates
 * through a runtime-supplied wrapper, so every call crosses into the COM object. Items can be
 * fetched by index, added, removed by reference or by index, or cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("1971cc7b-015e-465f-84b1-d7d9ff595326")]
	public interface IWBCopyComponentColl : IEnumerable
	{
		/// <summary>
		/// DispId 0 makes this the default member, so late-bound callers can index the collection
		/// without naming a property.
		/// </summary>
		[DispId(0)]
		IWBCopyComponent this[[System.Runtime.InteropServices.In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Add([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IWBCopyComponent dNewVal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void RemoveComponent([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IWBCopyComponent piComponent);

		/// <summary>
		/// DispId -4 is the standard new-enum id, and the marshaler turns the returned IEnumVARIANT
		/// into an IEnumerator, so foreach works but items arrive as object and need a cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void RemoveIndex([System.Runtime.InteropServices.In] uint idx);
	}
}
