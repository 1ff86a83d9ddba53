/*
 * Declares, as a COM import, the browser control's DWebBrowserEvents2 event interface, so managed
 * code can receive its navigation, download, progress, status, title and lock-icon events. Calls
 * arrive through IDispatch and are matched on each method's DispId, not on its name or declaration
 * order. The DispIds must therefore stay exactly as they are, while the methods themselves may be
 * reordered.
 */
namespace ZaltaVex.Licensing.v3
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType 2 makes this a dispatch-only interface. The Guid must match the event
    /// interface the control fires, or no events reach the sink.
    /// </summary>
    [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), TypeLibType((short) 0x1010), InterfaceType((short) 2)]
    internal interface DWebBrowserEvents2
    {
        /// <summary>
        /// Cancel is passed in and out by ref, so setting it to true in the handler stops the
        /// navigation before it starts.
        /// </summary>
        [DispId(250), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforeNavigate2([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In, MarshalAs(UnmanagedType.Struct)] ref object URL, [In, MarshalAs(UnmanagedType.Struct)] ref object Flags, [In, MarshalAs(UnmanagedType.Struct)] ref object TargetFrameName, [In, MarshalAs(UnmanagedType.Struct)] ref object PostData, [In, MarshalAs(UnmanagedType.Struct)] ref object Headers, [In, Out] ref bool Cancel);
        [DispId(105), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CommandStateChange([In] int Command, [In] bool Enable);
        [DispId(106), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DownloadBegin();
        [DispId(104), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DownloadComplete();
        [DispId(108), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ProgressChange([In] int Progress, [In] int ProgressMax);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(112)]
        void PropertyChange([In, MarshalAs(UnmanagedType.BStr)] string szProperty);
        [DispId(269), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetSecureLockIcon([In] int SecureLockIcon);
        [DispId(102), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void StatusTextChange([In, MarshalAs(UnmanagedType.BStr)] string Text);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(113)]
        void TitleChange([In, MarshalAs(UnmanagedType.BStr)] string Text);
    }
}
