/*
 * Declares a dual COM interface for a native list window. It exposes the window's controls, handle
 * and rectangles, plus a read-write active control that also has a separate VARIANT-based setter.
 * It also has two read-write boolean flags and a get-only OnControlChanged object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport]
    [Guid("668E8131-8B41-453E-87FC-B6CDFD6FBC04")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListWindow
    {
        [DispId(1)]
        IWBListControls Controls { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// The handle comes back as a pointer-sized IntPtr, unchanged by marshaling.
        /// </summary>
        [DispId(5)]
        IntPtr hWnd { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)]get; }

        [DispId(6)]
        IWBRect ClientRect { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(7)]
        IWBRect WindowRect { [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(8)]
        IWBListControl ActiveControl
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Takes a VARIANT by reference, so a value of any VARIANT-compatible type can be passed.
        /// It has no DispId, and its vtable slot lies between the ActiveControl setter and
        /// ManualFocus, so it must stay there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Let_ActiveControl([In][MarshalAs(UnmanagedType.Struct)] ref object pIndex);

        [DispId(9)]
        bool ManualFocus { [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(9)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(10)]
        bool AutoActivateControl { [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(10)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }

        [DispId(13)]
        object OnControlChanged { [DispId(13)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]get; }
    }
}
