/*
 * Declares a dual COM collection of IActivePlugIn items with a count, a default indexer and an
 * enumerator, so managed code can index it or walk it with foreach.
 */
using System;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;

	[ComImport]
	[Guid("E00CCDE4-A16D-4E15-AAA8-5EA6850E7598"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IActivePlugInColl : IEnumerable
	{
		[DispId(1)]
		uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
		/// <summary>
		/// DispId 0 marks the default member, which late-bound callers reach when they index the
		/// object directly; the index is passed as a uint.
		/// </summary>
		[DispId(0)]
		IActivePlugIn this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// DispId -4 marks the COM new-enumerator member. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, and new hides IEnumerable.GetEnumerator so that
		/// foreach uses this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
