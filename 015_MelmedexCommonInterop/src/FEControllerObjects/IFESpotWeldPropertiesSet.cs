/*
 * Wraps a native COM collection of IFESpotWeldProperties objects, following the same pattern as
 * the other sets here. It offers a count, lookup by position or identifier, reverse lookup with
 * get_IndexOf, and Add and Clear.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("4187924b-4c17-44c2-aba9-735482991c3e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFESpotWeldPropertiesSet
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFESpotWeldProperties pIFESpotWeldProperties);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESpotWeldProperties get_Item([In] int lIndex);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESpotWeldProperties get_ItemById([In] int lId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFESpotWeldProperties pIFESpotWeldProperties);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// GetSpotWeldPropertiesObj also takes an identifier, like get_ItemById, but it is a
        /// separate native method with its own DispId, so late-bound callers cannot use one in
        /// place of the other.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFESpotWeldProperties GetSpotWeldPropertiesObj([In] int lId);
    }
}
