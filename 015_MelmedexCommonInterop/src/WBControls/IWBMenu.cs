/*
 * Declares a dual COM interface for a native menu. Type, Caption and MenuItems are read-only;
 * Enable, Visible, ImageList and CommandContainer are read-write; and there are two TrackPopupMenu
 * calls. Every member carries a DispId for IDispatch callers, while declaration order fixes the
 * vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport]
    [Guid("E381DA44-07C5-48B7-891F-DE0B19C4ED94")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBMenu
    {
        [DispId(1)]
        MenuItemType Type { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)]get; }

        [DispId(2)]
        string Caption { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(3)]
        bool Enable { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(4)]
        IWBMenuItems MenuItems { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(5)]
        IWBImageList ImageList { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(6)]
        ICommandContainer CommandContainer { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Both coordinates are marshaled as VARIANTs, so any VARIANT-compatible value can be
        /// passed; for example, a boxed int becomes a VT_I4.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TrackPopupMenu([In, MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In, MarshalAs(UnmanagedType.Struct)] object i_vntYPos);

        /// <summary>
        /// Takes the same VARIANT coordinates as TrackPopupMenu, but returns a 32-bit integer from
        /// the native call instead of void.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int TrackPopupMenu2([In, MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In, MarshalAs(UnmanagedType.Struct)] object i_vntYPos);

        [DispId(9)]
        bool Visible { [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    }
}
