/*
 * Declares a dual COM interface for a native tool with three parameterless drag calls, a call that
 * hands it two drawable objects, and an integer and a double read-write property. Nothing here
 * enforces the order of the drag calls.
 */
namespace Melmedex.Common.Interop.WBPostTools
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6eb05b8e-45bf-4ddd-90d4-4e4bd3440b0f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IIsoSurfaceToolItf
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void StartDragging();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Drag();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void DoneDragging();
        /// <summary>
        /// Both arguments are marshalled as IDispatch pointers, so each object must expose
        /// IDispatch, otherwise the call fails during marshalling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SetDrawables([In, MarshalAs(UnmanagedType.IDispatch)] object pDrawable, [In, MarshalAs(UnmanagedType.IDispatch)] object pDrawableDynamic);
        [DispId(7)]
        int cappedIsoSurfaceStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(8)]
        double cappedIsoSurfaceValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
    }
}
