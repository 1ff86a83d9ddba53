/*
 * Declares the dual COM interface for a tab window, with its tabs, host, font, window handle,
 * client and window rectangles, active tab, focus and activation flags, tab height and two
 * event-source objects. IWBRect comes from the WBControls namespace, hence its using directive.
 * Tabs yields IWBTabs, and ActiveTab yields IWBTab, whose Controls lead on to IWBTabControls.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using Melmedex.Common.Interop.WBControls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("78E7EDA3-6BC2-43D3-9D7C-CC9DD1FD812B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTabWindow
    {
        [DispId(1)]
        IWBTabs Tabs { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Host is read and written as IDispatch, so the value must support IDispatch for
        /// marshalling.
        /// </summary>
        [DispId(2)]
        object Host { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(3)]
        object Font { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Refresh();

        /// <summary>
        /// hWnd is returned as a raw pointer-sized value with no ownership transfer shown.
        /// </summary>
        [DispId(5)]
        IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(7)]
        IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(8)]
        IWBTab ActiveTab { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Like IWBTab.Let_ActiveControl, this has no DispId and selects by a VARIANT passed by
        /// reference instead of by an IWBTab.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Let_ActiveTab([In, MarshalAs(UnmanagedType.Struct)] ref object pTab);

        [DispId(9)]
        bool ManualFocus { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

        [DispId(10)]
        bool AutoActivateTab { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

        /// <summary>
        /// TabHeight is write-only, so the current height can't be read back through this
        /// interface.
        /// </summary>
        [DispId(11)]
        int TabHeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [param: In] set; }

        /// <summary>
        /// OnTabChanged and OnTabControlChanged are read-only IDispatch objects, so callers reach
        /// their members by late binding.
        /// </summary>
        [DispId(12)]
        object OnTabChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(13)]
        object OnTabControlChanged { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
