/*
 * Keeps arbitrary values as COM VARIANTs in an unmanaged collection, with indexed reading and
 * writing, Add, Insert, Modify, RemoveAt, Clear and enumeration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	[Guid("07e823c2-09fb-4596-bc9b-4fd46bd5839b")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IAnsVARIANTColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// MarshalAs Struct makes each object travel as a VARIANT. Values must therefore be types
		/// the VARIANT marshaler can convert, such as numbers, strings or COM objects.
		/// </summary>
		[DispId(0)]
		object this[[In] uint lNum]
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In][MarshalAs(UnmanagedType.Struct)] object iNewVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void RemoveAt(uint Index);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// Modify and Insert both take the index before the VARIANT value. RemoveAt omits [In],
		/// which makes no difference for a uint passed by value.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Modify([In] uint index, [In][MarshalAs(UnmanagedType.Struct)] object vntValue);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Insert([In] uint index, [In][MarshalAs(UnmanagedType.Struct)] object vntValue);
	}
}
