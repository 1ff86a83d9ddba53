/*
 * An IUnknown-only COM interface in which the two property getters and the method each take a
 * vtable slot in declaration order. Reordering its members breaks the binding.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    [Guid("81871E33-B81A-4AC6-A064-AC75FC5E0357"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IAIPViewGStreamItf
    {
        /// <summary>
        /// Both getters return the native object marshaled as IDispatch, so it is usable through
        /// late binding.
        /// </summary>
        object View { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        object CurrentDocument { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddGraphicsNodeIdToActiveResult([In] int id);
    }
}
