/*
 * Describes the dual-interface collection of IPmParameter objects, with Count, a uint indexer,
 * foreach support, Add, Remove, Clear, and lookup by name through get_Parameter.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
    using System.Runtime.InteropServices;
	using System.Collections;

	[ComImport, Guid("2EF2A3C8-E343-47ec-8B4E-1970B1AA0F48"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmParameterColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[DispId(1)]get;
		}

		[DispId(-00000000)]
		IPmParameter this[[In]uint lNum]
		{
			[DispId(-00000000)][return: MarshalAs(UnmanagedType.Interface)]get;
		}
		
		/// <summary>
		/// EnumeratorToEnumVariantMarshaler adapts the native IEnumVARIANT to IEnumerator, letting
		/// foreach walk the parameters.
		/// </summary>
		[DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		
		[DispId(2)]
		void Add([In, MarshalAs(UnmanagedType.Interface)]IPmParameter piParam);
		
		[DispId(3)]
		void Remove([In, MarshalAs(UnmanagedType.Interface)]IPmParameter piParam);

		[DispId(4)]
		void Clear();

		/// <summary>
		/// get_Parameter is declared as an ordinary method, not a property, so the name lookup is
		/// called directly.
		/// </summary>
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmParameter get_Parameter([In, MarshalAs(UnmanagedType.BStr)]string bsName);
	}
}	
