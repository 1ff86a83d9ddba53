/*
 * Exposes four read-only IAnsDelegate properties through a dual interface, one each for drag
 * enter, drag over, drag leave and drop. Each is returned as a COM interface pointer under DispIds
 * 1 to 4.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3935c2a4-7bc8-41b2-99f9-9e8d2468ccd8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBDragDropHandler
    {
        /// <summary>
        /// Only getters exist, so a caller can fetch each IAnsDelegate but cannot replace it
        /// through this interface.
        /// </summary>
        [DispId(1)]
        IAnsDelegate OnDragEnter { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IAnsDelegate OnDragOver { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IAnsDelegate OnDragLeave { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IAnsDelegate OnDragDrop { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
