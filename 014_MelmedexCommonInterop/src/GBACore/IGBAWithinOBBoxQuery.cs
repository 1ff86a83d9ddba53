/*
 * Declares an unmanaged COM query interface that holds one IGBAOBBox and is walked by a visitor
 * through Accept.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The order of the attributes has no effect; the Guid alone identifies the interface.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("612b72aa-cb4b-40b4-9743-3c93d5407217")]
    public interface IGBAWithinOBBoxQuery : IGBAQuery
    {
        /// <summary>
        /// Repeated from IGBAQuery so that its slot stays first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Accept([In, MarshalAs(UnmanagedType.Interface)] IGBAQueryVisitor pQueryVisitor);

        [DispId(1)]
        IGBAOBBox OBBox { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}
