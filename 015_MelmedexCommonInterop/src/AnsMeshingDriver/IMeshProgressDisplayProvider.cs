/*
 * Declares a COM callback interface for reporting meshing progress. Progress is reported either
 * per part, with a topology reference id, or overall as a percentage, and each report carries a
 * BSTR message.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only vtable binding is available here, so member order, not the DispIds, decides which
    /// native method runs.
    /// </summary>
    [ComImport, Guid("266a1367-23ea-4deb-9f38-6b5cdf2a7e86"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMeshProgressDisplayProvider
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void UpdateProgressForPart([In] uint partId, [In] uint topoRefId, [In, MarshalAs(UnmanagedType.BStr)] string message);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void UpdateOverallProgres([In] int percentDone, [In, MarshalAs(UnmanagedType.BStr)] string message);
    }
}
