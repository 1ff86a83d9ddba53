/*
 * Declares an IUnknown-based COM interface with three read/write properties: an untyped object
 * reference, an unsigned assembly number and a units string marshaled as a BSTR.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("b38639fc-37a2-410e-80db-dde7724e96ae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface ICAEGeometryRep
    {
        /// <summary>
        /// The value is marshaled as a bare IUnknown and typed as object, so callers must cast it
        /// to the interface they need. That cast queries the native object and throws
        /// InvalidCastException if the interface is not supported.
        /// </summary>
        object PartManager { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IUnknown)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }

        uint ActiveAssembly { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        string Units { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
