/*
 * Exposes read-only drag-and-drop event data through a dual interface. It provides the transferred
 * IWBDataObject and an IWBDragDropHelper whose effect and cursor settings are writable. It also
 * reports the mouse button, shift, position, state, format and effect values.
 * IWBDragDropEventArgsIUO declares the matching setters.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0a8053cc-c4e8-4afe-895e-2781722c214f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDragDropEventArgs
    {
        [DispId(1)]
        IWBDataObject Data { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IWBDragDropHelper DragDrop { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        short Button { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        short Shift { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        /// <summary>
        /// X and Y are single-precision floats here, while IWBDropDownEventArgs reports integer
        /// coordinates.
        /// </summary>
        [DispId(5)]
        float X { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        [DispId(6)]
        float Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        short State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        short Format { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        /// <summary>
        /// Effect is the only 32-bit integer among the scalar values, while Button, Shift, State
        /// and Format are 16-bit.
        /// </summary>
        [DispId(9)]
        int Effect { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
    }
}
