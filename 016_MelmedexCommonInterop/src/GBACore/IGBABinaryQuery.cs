/*
 * Declares the IUnknown-based COM interface for query nodes that combine two sub-queries. Left and
 * Right hold IGBAQuery pointers, so nodes can nest into a tree, and Accept passes a visitor to the
 * node.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("93060b70-76a7-4ea4-a8ed-ccd3e3b08368")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBABinaryQuery : IGBAQuery
    {
        /// <summary>
        /// Accept comes first in the vtable, followed by the get and set accessors of Left and then
        /// those of Right. IGBAAndQuery copies this exact order, so any change here must be
        /// mirrored there.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);
        [DispId(1)]
        IGBAQuery Left { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: MarshalAs(UnmanagedType.Interface), In] set; }
        [DispId(2)]
        IGBAQuery Right { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: MarshalAs(UnmanagedType.Interface), In] set; }
    }
}
