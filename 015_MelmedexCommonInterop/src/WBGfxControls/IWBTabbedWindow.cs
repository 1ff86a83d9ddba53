/*
 * Declares the dual COM interface for a tabbed window that names tabs by string. It exposes its
 * controls collection, a click call, host, font, refresh, active tab, window handle, rectangles,
 * per-tab rectangle and a tab-click event object. Controls yields IWBTabbedControls, whose members
 * are also keyed by name.
 */
namespace Melmedex.Common.Interop.WBGfxControls
{
    using Melmedex.Common.Interop.WBControls;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;

    [ComImport, Guid("5CB95BB8-55C9-4BD2-9824-289048A2E636"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBTabbedWindow
    {
        [DispId(1)]
        IWBTabbedControls Controls { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Click takes the tab name as a BSTR. The parameter has no [In], so the default direction
        /// for a by-value string applies.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Click([MarshalAs(UnmanagedType.BStr)] string bsTabName);

        [DispId(3)]
        object Host { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(4)]
        object Font { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// ActiveTab here is a tab name string, unlike IWBTabWindow.ActiveTab, which is an IWBTab
        /// object.
        /// </summary>
        [DispId(6)]
        string ActiveTab { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(8)]
        IWBRect ClientRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(9)]
        IWBRect WindowRect { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// get_TabRect is declared as a method, not a property. It takes the tab index as a VARIANT
        /// by reference and returns an IWBRect.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IWBRect get_TabRect([In, MarshalAs(UnmanagedType.Struct)] ref object pvntTabIndex);

        /// <summary>
        /// OnTabClick is a read-only IDispatch object for late-bound access.
        /// </summary>
        [DispId(11)]
        object OnTabClick { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
