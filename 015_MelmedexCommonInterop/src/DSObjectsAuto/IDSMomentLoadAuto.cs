/*
 * Declares a dual COM interface that the runtime binds to an existing COM object by its GUID. It
 * exposes an identifier, a writable name, an integer class code, and parent and child objects as
 * properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// With ComImport the CLR never implements this interface itself: casting a COM object to it
    /// queries that object for this GUID. Early-bound calls use vtable slots in declaration order,
    /// and late-bound calls use the DispIds.
    /// </summary>
    [ComImport()]
    [Guid("aef14045-399b-4c37-bf08-7f8c991c022f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMomentLoadAuto {
        [DispId(1)]
        object ID { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(2)]
        object Name { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In()] [param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(3)]
        int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
    }
}
