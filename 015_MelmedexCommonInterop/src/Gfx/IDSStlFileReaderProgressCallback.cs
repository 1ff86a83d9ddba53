/*
 * Declares the COM callback interface passed to ReadFromFile, which receives progress as an
 * unsigned percentage and warning codes, and exposes stopRequested.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.Gfx;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("D170C199-9152-4335-97FC-CAA86B6B20B8")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSStlFileReaderProgressCallback
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    void postProgress(uint percentComplete);

    /// <summary>
    /// Typed as IntPtr, so implementers return a value the width of a pointer, not a bool.
    /// </summary>
    IntPtr stopRequested
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void postWarning(DSStlFileReaderWarningCode warningCode);
}
