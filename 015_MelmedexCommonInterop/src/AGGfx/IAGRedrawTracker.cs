/*
 * Declares a dual COM interface through which managed code gives native code a graphics service
 * and requests redraws by RedrawType flags.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Dual means members are reached both by vtable order and by DispId through IDispatch, so both
    /// must stay matched with the native definition.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("8175fae5-1229-43db-a03a-731c2897af9a")]
    [ComImport]
    public interface IAGRedrawTracker
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void Redraw([In] Melmedex.Common.Interop.AGGfx.RedrawType redrawType);
        [DispId(2)]
        IAGGfxService GraphicsController { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reset();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ForceRedraw(Melmedex.Common.Interop.AGGfx.RedrawType redrawType);
    }
}
