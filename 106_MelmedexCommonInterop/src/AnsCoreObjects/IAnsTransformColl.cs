/*
 * Holds IAnsTransform objects in an unmanaged collection with Count, a uint-indexed default item,
 * AddTransform, RemoveAt, Clear and foreach enumeration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("9d8e469d-8ed7-4dcf-93da-4710e698bd5f")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IAnsTransformColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The DispIds here run 1, 2, 0, -4, 10, 7 and are not contiguous. Late-bound callers bind
		/// by these numbers, so they must not be renumbered.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddTransform([MarshalAs(UnmanagedType.Interface)] IAnsTransform piReference);

		[DispId(0)]
		IAnsTransform this[[In] uint lNum]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The custom marshaler turns the COM enumerator into an IEnumerator, and each item arrives
		/// as an object to cast to IAnsTransform.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void RemoveAt([In] uint ulItemIdx);
	}
}
