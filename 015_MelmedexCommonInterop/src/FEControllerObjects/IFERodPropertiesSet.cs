/*
 * Wraps a native COM collection of IFERodProperties objects, read by position, by identifier or
 * through GetRodPropertiesObj, and changed with Add and Clear. It can also return derived sets:
 * get_AllEqualTo takes one properties object and returns a set, and Grouped returns another set.
 * Both arrive as fresh COM interface pointers that the runtime wraps for managed use.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("af3d3e3d-8b2c-4c0d-a43b-eb307f32fd8c"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFERodPropertiesSet
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFERodPropertiesSet get_AllEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
        [DispId(2)]
        int Count { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        IFERodPropertiesSet Grouped { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// get_IndexOf maps an item back to its position, the reverse of get_Item; the native side
        /// decides what it returns for an item that is not in the set.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFERodProperties get_Item([In] int lIndex);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFERodProperties get_ItemById([In] int lId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFERodProperties pIFERodProperties);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFERodProperties GetRodPropertiesObj([In] int lId);
    }
}
