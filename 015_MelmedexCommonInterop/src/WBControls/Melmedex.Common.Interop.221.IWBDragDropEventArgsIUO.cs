/*
 * Declares the write side of the drag-and-drop event arguments as an IUnknown-only COM interface.
 * It has nine set-only properties with the same names, types and DispIds as IWBDragDropEventArgs.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This interface derives only from IUnknown, so the DispId attributes play no part in calls.
    /// Members are bound by vtable slot, which means their declared order must stay as it is.
    /// </summary>
    [ComImport, Guid("9c8bfcf4-6074-4534-bc6a-8a350f1ddaeb"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBDragDropEventArgsIUO
    {
        /// <summary>
        /// The data object and the helper are passed in as COM interface pointers, and the scalar
        /// values are passed by value.
        /// </summary>
        [DispId(1)]
        IWBDataObject Data { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        IWBDragDropHelper DragDrop { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3)]
        short Button { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        short Shift { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(5)]
        float X { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        [DispId(6)]
        float Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        [DispId(7)]
        short State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(8)]
        short Format { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In] set; }
        [DispId(9)]
        int Effect { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
    }
}
