/*
 * Wraps the collection of preference groups as a COM dual interface; it counts, indexes,
 * enumerates, creates and empties groups, with each call forwarded to the COM object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Preferences
{
    [ComImport,
    Guid("2182393c-5a37-4378-aa04-8f733a8ea0c6"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBPreferencesGroups : IEnumerable
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 makes Item the default member. The index is passed as a VARIANT by reference,
        /// so the COM object decides which index types it accepts.
        /// </summary>
        [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPreferencesGroup Item([In, MarshalAs(UnmanagedType.Struct)] ref object i_pvntIndex);

        /// <summary>
        /// DispId -4 is the standard new-enumerator ID. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so that foreach works.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBPreferencesGroup Add();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}
