/*
 * Like the scalar form, this wraps a native indexed collection, but each entry holds three doubles
 * that are read and written together. A per-entry magnitude is computed on the native side.
 * Results come back through out parameters, and index bounds are enforced only in native code,
 * with failures raised as exceptions.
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

    [Guid("dcb022cf-8ded-47d5-8501-85405fa3fb8c")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSMultiVector
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void numEntries(
            out int /* _Out_ */ num);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValue(
            [In] int /* index */ index,
            out double /* _Out_ */ v1,
            out double /* _Out_ */ v2,
            out double /* _Out_ */ v3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValue(
            [In] int /* index */ index,
            [In] double /* _In_ */ v1,
            [In] double /* _In_ */ v2,
            [In] double /* _In_ */ v3);

        /// <summary>
        /// Returns one double per entry through mag, so the caller does not supply the three
        /// components.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMagnitude(
            [In] int /* _In_ */ index,
            out double /* _Out_ */ mag);


    } // IDSMultiVector


}
#pragma warning restore 1591
