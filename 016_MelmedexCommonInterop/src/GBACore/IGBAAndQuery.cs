/*
 * Declares an IUnknown-based COM interface for a query node with two sub-queries, Left and Right,
 * and an Accept entry that takes a query visitor. Because the interface is not dual, callers reach
 * it only through the vtable, and the DispId attributes play no part in calls.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("aaa17ec7-9feb-4101-af48-ddfcd5eea20f")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAAndQuery : IGBABinaryQuery, IGBAQuery
    {
        /// <summary>
        /// Accept, Left and Right repeat IGBABinaryQuery's members in the same order because a
        /// ComImport interface's vtable is built only from the members it declares itself. Dropping
        /// or reordering them would shift every slot after the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        [DispId(1)]
        IGBAQuery Left { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        IGBAQuery Right { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
