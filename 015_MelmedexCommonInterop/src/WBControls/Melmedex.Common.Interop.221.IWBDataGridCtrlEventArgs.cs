/*
 * Exposes three read-only properties through a dual COM interface, each returned as a COM
 * interface pointer: a cell, a cancel helper and a sort helper. IWBDataGridCtrlEventArgsIUO
 * declares the same three properties as setters.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Members of a ComImport interface map to vtable slots in declaration order, so reordering
    /// these properties would call the wrong native method.
    /// </summary>
    [ComImport, Guid("8653e73d-9c47-4ccc-b007-02cf0145f619"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDataGridCtrlEventArgs
    {
        IWBCell Cell { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IWBCancelHelper CancelHelper { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IWBDataGridCtrlSortHelper DataGridCtrlSortHelper { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
