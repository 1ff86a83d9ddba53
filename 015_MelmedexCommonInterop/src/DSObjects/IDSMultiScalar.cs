/*
 * Wraps an indexed set of doubles held by native code. numEntries reports the count, and getValue
 * and setValue read or write one entry at a time. Results come back through out parameters, not
 * return values. Index bounds are not checked on the managed side; any rejection happens natively
 * and surfaces as an exception from the failing HRESULT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    #pragma warning disable 1591

    [Guid("571b4389-7f26-473c-a964-0367e03859c5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMultiScalar
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void numEntries(
            out int /* _Out_ */ num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(
            [In] int /* index */ index,
            out double /* _Out_ */ _value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValue(
            [In] int /* index */ index,
            [In] double /* value */ _value);


    } // IDSMultiScalar


}
#pragma warning restore 1591
