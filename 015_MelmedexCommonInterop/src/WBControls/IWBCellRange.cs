/*
 * Exposes a block of cells through a COM dual interface as four read-only bounds: the lowest and
 * highest row and column. Each bound is reached through its own getter, with DispIds numbered from
 * 1.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("0c58172a-a0d1-4e70-9d9d-6d7bd6fc89ec")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCellRange
    {
        /// <summary>
        /// Only getters are declared, so a range cannot be resized through this interface.
        /// </summary>
        [DispId(1)]
        int MinimumRow
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        int MinimumColumn
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int MaximumRow
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        int MaximumColumn
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
