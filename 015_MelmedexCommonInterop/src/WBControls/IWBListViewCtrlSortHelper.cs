/*
 * Declares the dual COM interface that IWBListViewCtrlEventArgs.SortHelper returns: two read-only
 * list items and a writable short SortedValue, so a handler can read both items and hand a value
 * back on the same object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    [ComImport]
    [Guid("9908368B-3F10-47E9-A8B9-0A799365B17B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBListViewCtrlSortHelper
    {
        [DispId(1)]
        IWBListItem ListItem1 { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        IWBListItem ListItem2 { [DispId(2)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(3)]
        short SortedValue { [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)]get; [DispId(3)][MethodImpl(MethodImplOptions.InternalCall)][param: In] set; }
    }
}
