/*
 * Declares the write side of the data-grid event arguments as an IUnknown-only COM interface. Its
 * three set-only properties mirror the getters of IWBDataGridCtrlEventArgs, and each passes a COM
 * interface pointer in.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being IUnknown-only, this interface has no IDispatch support, so late-bound callers cannot
    /// reach these setters.
    /// </summary>
    [ComImport, Guid("d2e04ada-c2b4-4b80-84d8-b79ddd09f01c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBDataGridCtrlEventArgsIUO
    {
        IWBCell Cell { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        IWBCancelHelper CancelHelper { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        IWBDataGridCtrlSortHelper DataGridCtrlSortHelper { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
