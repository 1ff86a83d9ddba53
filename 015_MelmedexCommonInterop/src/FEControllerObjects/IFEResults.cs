/*
 * Gives managed code a typed view of a native COM collection of IFEResult objects. The runtime
 * wrapper reaches the native object either through its vtable or, since the interface is dual,
 * through IDispatch using the fixed DispIds. Items are read by position or by identifier, and Add
 * and Clear change the contents.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("e13e0538-f46f-4fb0-85b6-bfcc4399bc1b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEResults
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// get_Item takes a position and get_ItemById takes an identifier; both are plain methods
        /// here, not an indexer, so C# callers call them by name.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEResult get_Item([In] int lIndex);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEResult get_ItemById([In] int lId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IFEResult pIFEResult);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFEResult GetResultObj([In] int lId);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        int GenerateUniqueId();
    }
}
