/*
 * Declares a dual COM collection of IAnsTransform items. It offers a count, an append method, a
 * uint-indexed default getter, enumeration, Clear and RemoveAt by index.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[Guid("afe9323f-e235-4648-b798-04121d7268cb")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsTransformColl : IEnumerable {

		[DispId(1)]
		uint Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void AddTransform([MarshalAs(UnmanagedType.Interface)] IAnsTransform piReference);

		[DispId(0)]
		IAnsTransform this[[In] uint lNum] {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -4 and the custom marshaler turn the native enumerator into an IEnumerator, so
		/// foreach works over the items.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, 
			MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Clear (DispId 10) is declared before RemoveAt (DispId 7). The vtable follows this
		/// declaration order, not the DispIds, so the two must keep their positions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void Clear();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveAt([In] uint ulItemIdx);

	}
}
