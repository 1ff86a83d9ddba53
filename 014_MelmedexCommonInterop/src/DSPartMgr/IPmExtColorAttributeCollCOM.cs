/*
 * Wraps a native collection of IPmExtColorAttributeCOM objects as a dual interface. It offers
 * Count, a uint indexer, mutation through Add, Remove and Clear, and a marshalled enumerator, so
 * managed code can foreach over it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[ComImport]
	[Guid("53ec0695-b1e4-4f31-b712-24129995bc89")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmExtColorAttributeCollCOM : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the default member, so late-bound clients can index the collection
		/// directly and C# exposes it as an indexer.
		/// </summary>
		[DispId(0)]
		IPmExtColorAttributeCOM this[[In] uint uiNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
  
		/// <summary>
		/// DispId -4 marks the native new-enum member. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator, and new hides the inherited IEnumerable method so
		/// foreach reaches this slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}
}
