/*
 * Declares a read-only COM dual interface for a system key assignment. It exposes an integer id,
 * the key assignment text and a description, each through a getter only.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("7f892972-95ce-428a-a593-40bdf4c3a07f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBSystemKeyAssignment

    {
        [DispId(1)]
        int Id
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returned as a BSTR and converted to a managed string by the interop layer.
        /// </summary>
        [DispId(2)]
        string KeyAssignment
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        string Description
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
