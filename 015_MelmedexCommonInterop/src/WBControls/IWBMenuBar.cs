/*
 * Declares a dual COM interface for a native menu bar. It exposes the caption, an IWBMenus
 * collection, an image list, the window handle as an IntPtr, and the client and window rectangles
 * as IWBRect objects. Only ImageList can be set; every other member is get-only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport]
    [Guid("B53C9CCF-2330-48DB-9900-EECC470D7496")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBMenuBar
    {
        [DispId(1)]
        string Caption { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(2)]
        IWBMenus Menus { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(3)]
        IWBImageList ImageList { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// DispIds here run one to six in declaration order, and changing either the ids or the
        /// order breaks IDispatch or vtable callers respectively.
        /// </summary>
        [DispId(4)]
        IntPtr hWnd { [DispId(4)][MethodImpl(MethodImplOptions.InternalCall)]get; }

        [DispId(5)]
        IWBRect ClientRect { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(6)]
        IWBRect WindowRect { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }
    }
}
