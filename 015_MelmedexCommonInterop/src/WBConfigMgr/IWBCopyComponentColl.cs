/*
 * Declares the COM collection of IWBCopyComponent items, which callers read by uint index or walk
 * with foreach, and change through Add, RemoveComponent, RemoveIndex and Clear.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBCopyComponentColl.
	/// </summary>
	[ComImport]
	[Guid("1971CC7B-015E-465F-84B1-D7D9FF595326")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBCopyComponentColl : System.Collections.IEnumerable
	{
        /// <summary>
        /// DISPID_NEWENUM; the custom marshaler wraps the object's IEnumVARIANT as a .NET
        /// IEnumerator, which is what lets foreach run over this interface.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

        [DispId(1)]
		uint Count
		{
            [DispId(1)]
			get;
		}

        [DispId(0)]
		IWBCopyComponent this[[In] uint lNum]
		{
            [DispId(0)]
			get;
		}

        [DispId(2)]
		void Add(IWBCopyComponent dNewVal);

        [DispId(3)]
		void RemoveComponent(IWBCopyComponent piComponent);

        [DispId(4)]
		void Clear();

        [DispId(5)]
		void RemoveIndex(uint idx);
	}
}
