/*
 * Wraps a COM clipboard helper: IsTextAvailable reports whether text is present, SetText writes a
 * string and GetText returns one. Both strings cross the boundary as BSTRs, and a failing HRESULT
 * is thrown as an exception.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1f6e14cc-7eb2-4dd2-b035-a7a141c44753")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBClipboardHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        bool IsTextAvailable();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetText([In] [MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetText();
    }
}
