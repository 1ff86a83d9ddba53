/*
 * Declares a single-method COM callback interface that answers, for an integer id and a string
 * key, whether something is visible.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("a7480bbc-227b-4942-8480-b9d2e02c9583")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBRibbonListenerExternal

    {
        /// <summary>
        /// Returns VARIANT_BOOL; both arguments are input only.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsVisible([In] int nId, [In] [MarshalAs(UnmanagedType.BStr)] string bstrKey);
    }
}
