/*
 * Declares a COM collection of edges that supports counting, appending, indexed lookup and foreach
 * enumeration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("edc5d9b9-041b-48a8-9d23-20b30a5fcc1d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrEdgeColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddEdge([MarshalAs(UnmanagedType.Interface)] IABrEdge piEdge);

		/// <summary>
		/// DispId 0 makes this the default member, so late-bound clients can index the collection
		/// directly; the index is unsigned.
		/// </summary>
		[DispId(0)]
		IABrEdge this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enum identifier, and the custom marshaler wraps the native
		/// IEnumVARIANT as a managed IEnumerator so foreach works.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
}
