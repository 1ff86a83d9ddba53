/*
 * Declares two dual COM interfaces for start-page error reporting: a handler whose read-only
 * OnWarning value crosses as an IDispatch pointer, and an event-argument object whose read-only
 * Message crosses as a BSTR.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport()]
    [Guid("966310D9-B7E4-4690-86BF-66641FD9EBDC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBStartPageErrorHandler
    {
        /// <summary>
        /// Both members use dispatch id 1, which is allowed because the ids belong to different
        /// interfaces.
        /// </summary>
        [DispId(1)]
        object OnWarning
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }

    [ComImport()]
    [Guid("775BB55F-676F-4734-B7EC-827A4338493D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBStartPageErrorHandlerEventArgs
    {
        [DispId(1)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
