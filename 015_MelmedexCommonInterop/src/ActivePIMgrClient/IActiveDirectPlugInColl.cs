/*
 * Dual COM collection of plug-in entries with a count, a uint indexer and an enumerator. Through
 * IEnumerable it works directly with foreach, each item being an entry from the COM side.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ActivePIMgrClient
{
    [Guid("F44C8D97-2EDB-40DC-AB95-2B10D3FAF400")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IActiveDirectPlugInColl : IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes the indexer the default member for late-bound callers. The valid index
        /// range is decided by the COM object, not by this declaration.
        /// </summary>
        [DispId(0)]
        IActiveDirectPlugIn this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator ID. The custom marshaler wraps the COM
        /// IEnumVARIANT as a managed IEnumerator, and "new" replaces IEnumerable.GetEnumerator so
        /// that foreach goes through this COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }
}
