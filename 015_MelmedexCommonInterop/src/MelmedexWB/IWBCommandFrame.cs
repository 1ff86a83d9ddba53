/*
 * Declares the COM dual interface for a command frame. It exposes visibility, the hosted control
 * as both IUnknown and IDispatch, and the native window handle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("E3BE17EE-3E03-42B2-8F2F-6B8C129C20BB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCommandFrame
    {

        /// <summary>
        /// Unlike the bool Visible on the pane interface, this one is a plain integer, so it is not
        /// marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(1)]
        int Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)] [param: In] set; }
        /// <summary>
        /// The same control is offered as an IUnknown wrapper for casting to typed interfaces and,
        /// below, as IDispatch for late-bound calls.
        /// </summary>
        [DispId(2)]
        object ControlUnknown { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
        [DispId(3)]
        object ControlDispatch { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(4)]
        IntPtr hWnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)] get; }

    }
}
