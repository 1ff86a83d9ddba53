/*
 * Declares a dual COM collection of uint values. It offers a count, a read-write default indexer,
 * enumeration, Add, lookup through get_FindItem, and Clear.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("185a6323-43b9-4db7-ba5c-230073a6b953")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsUINTColl : IEnumerable {

		[DispId(1)]
		uint Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this indexer the default member, and because it has both a getter and a
		/// setter, items can be replaced in place.
		/// </summary>
		[DispId(0)]
		uint this[[In] uint lNum] {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The custom marshaler exposes the native DispId -4 enumerator as a non-generic
		/// IEnumerator, so foreach receives each value as an object that must be cast back to uint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, 
			MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] uint iNewVal);


		/// <summary>
		/// get_FindItem takes a uint, despite its parameter name, and returns a uint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		uint get_FindItem([In] uint bszItem);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
	}
}
