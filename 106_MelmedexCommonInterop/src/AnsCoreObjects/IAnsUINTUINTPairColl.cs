/*
 * Collects IAnsUINTUINTPair objects with Count, a read-only uint-indexed default item, Add, Clear
 * and enumeration. It has no lookup by Key, so finding a pair means walking the items.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("8264368a-ee2f-43a5-a88b-07bea70c9973")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsUINTUINTPairColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(0)]
		IAnsUINTUINTPair this[[In] uint lNum]
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The enumerator is adapted from COM IEnumVARIANT by the custom marshaler, so each item
		/// comes back as an object to cast to IAnsUINTUINTPair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Clear();
	}
}
