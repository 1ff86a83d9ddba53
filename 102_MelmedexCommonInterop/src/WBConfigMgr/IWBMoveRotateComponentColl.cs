/*
 * Wraps a COM collection of IWBMoveRotateComponent items behind a dual interface. Items are read
 * by index or with foreach, added with Add, and removed with RemoveComponent, RemoveIndex or
 * Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("b7f397ae-6112-49bd-b463-cf90056d730b")]
	public interface IWBMoveRotateComponentColl : IEnumerable
	{
		[DispId(0)]
		IWBMoveRotateComponent this[[System.Runtime.InteropServices.In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Count is unsigned, so in an empty collection Count - 1 wraps to uint.MaxValue, and a
		/// uint counter running downward never fails an i &gt;= 0 test.
		/// </summary>
		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Add([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IWBMoveRotateComponent dNewVal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void RemoveComponent([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] IWBMoveRotateComponent piComponent);

		/// <summary>
		/// The custom marshaler adapts the object's IEnumVARIANT to IEnumerator, which lets the
		/// IEnumerable base work with foreach.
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
