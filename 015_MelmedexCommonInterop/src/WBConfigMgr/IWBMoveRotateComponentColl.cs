/*
 * Declares the COM collection of IWBMoveRotateComponent items with a uint Count and indexer,
 * foreach support through DISPID_NEWENUM, and Add, RemoveComponent, RemoveIndex and Clear to
 * change it.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBMoveRotateComponentColl.
	/// </summary>
	[ComImport]
	[Guid("B7F397AE-6112-49BD-B463-CF90056D730B")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBMoveRotateComponentColl : System.Collections.IEnumerable
	{
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

        [DispId(1)]
		uint Count
		{
            [DispId(1)]
			get;
		}

        /// <summary>
        /// DISPID_VALUE makes this indexer the default member, so late-bound callers can index the
        /// collection directly.
        /// </summary>
        [DispId(0)]
		IWBMoveRotateComponent this[[In] uint lNum]
		{
            [DispId(0)]
			get;
		}

        [DispId(2)]
		void Add(IWBMoveRotateComponent dNewVal);

        [DispId(3)]
		void RemoveComponent(IWBMoveRotateComponent piComponent);

        [DispId(4)]
		void Clear();

        [DispId(5)]
		void RemoveIndex(uint idx);
	}
}
