/*
 * Declares a dual COM collection of IAnsReference items. It offers a count, an append method, a
 * uint-indexed default getter, enumeration and a Clone that returns another collection.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("f08c825d-6fb4-496f-8e67-502eb42288b1")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsReferenceColl : IEnumerable {

		[DispId(1)]
		uint Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddReference([MarshalAs(UnmanagedType.Interface)] IAnsReference piReference);

		/// <summary>
		/// DispId 0 makes this read-only indexer the default member for late-bound callers.
		/// </summary>
		[DispId(0)]
		IAnsReference this[[In] uint lNum] {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the returned
		/// native enumerator as an IEnumerator, which is what lets foreach walk the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, 
			MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsReferenceColl Clone();

	}
}
