/*
 * Describes the dual-interface collection of IPmNamedSelection objects, reached by Count and
 * index, by name through Find, or by foreach.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	
	[ComImport, Guid("135CBF7D-B776-4621-AABD-E127C73B4F70"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmNamedSelectionColl : IEnumerable
	{
		[DispId(1)]
		uint Count
		{
			[DispId(1)]get;
		}
		
		/// <summary>
		/// DispId zero makes the indexer the default member for late-bound callers.
		/// </summary>
		[DispId(-00000000)]
		IPmNamedSelection this[[In]uint lNum]
		{
			[DispId(-00000000)][return: MarshalAs(UnmanagedType.Interface)]get;
		}
		
		/// <summary>
		/// The custom marshaler wraps the native IEnumVARIANT in a managed IEnumerator, and new
		/// hides the IEnumerable version so that this one is called.
		/// </summary>
		[DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		
		[DispId(2)]
		void Add([In, MarshalAs(UnmanagedType.Interface)]IPmNamedSelection dNewVal);
		
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPmNamedSelection Find([In, MarshalAs(UnmanagedType.BStr)]string bsSelName);
	}
}
