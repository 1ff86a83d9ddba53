/*
 * Defines a dual COM interface that holds two cells and a 16-bit SortedValue, which is the only
 * member here that a caller can write.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3147c64d-0ea1-4fc2-a8c4-4a65f91f0aba"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDataGridCtrlSortHelper
    {
        /// <summary>
        /// DispIds 1 to 3 are the identifiers that late-bound callers use. The getter and setter of
        /// SortedValue share id 3 because they form one property.
        /// </summary>
        [DispId(1)]
        IWBCell Cell1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IWBCell Cell2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        short SortedValue { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
    }
}
