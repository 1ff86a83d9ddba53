/*
 * Saves solver data to an IAnsMultiplatformStream and resumes it from one. Both calls take the
 * stream interface as [In], so each receives the stream object itself rather than a file name.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("96767c43-eb79-4627-a614-07b61a18bb93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISolverDatabase
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Resume([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
    }
}
