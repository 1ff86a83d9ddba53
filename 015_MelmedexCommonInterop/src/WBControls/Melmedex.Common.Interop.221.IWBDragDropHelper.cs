/*
 * Holds read-write drag-and-drop settings through a dual interface: two 32-bit effect values, a
 * flag for the default cursor and a MousePointerConstants pointer.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6059cfdc-eba3-4124-b565-7c8faf478c1b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDragDropHelper
    {
        [DispId(1)]
        int DragSourceAllowedEffect { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        int DropTargetWantedEffect { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        /// <summary>
        /// By default, a bool in a COM interface marshals as VARIANT_BOOL.
        /// </summary>
        [DispId(3)]
        bool UseDefaultCursor { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        /// <summary>
        /// MousePointerConstants is an enum, so it crosses the COM boundary as its underlying
        /// integer type.
        /// </summary>
        [DispId(4)]
        MousePointerConstants MousePointer { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
    }
}
