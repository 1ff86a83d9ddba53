/*
 * Declares an IUnknown-based COM interface for objects that write themselves to an
 * IAnsMultiplatformStream and read themselves back from one. The object reports PID, Class and
 * Version through read-only properties, and LoadData takes a version number separately from the
 * stream.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelvirenCoreObjects
{
    [ComImport]
    [Guid("ca857ca3-ee73-44fc-8077-0df1896fc72f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenMultiplatformPersistence
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveData([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

        /// <summary>
        /// The caller supplies the version as an argument. All five members bind by vtable slot, so
        /// their order must match the native interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadData([In, MarshalAs(UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);

        uint PID
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        uint Class
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        uint Version
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
    }
}
