/*
 * Declares an IUnknown-based COM interface for a box defined by two IGBAPoint corners, each
 * readable and writable. It also exposes a read-only text form of the box, returned as a BSTR.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("cc93d77c-2a4e-4354-b2d6-56c89667cc9b")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBABBox
    {
        /// <summary>
        /// The setters pass along whatever interface pointer they are given, and this declaration
        /// does not check that MinCorner stays below MaxCorner. A null value is marshaled as a null
        /// interface pointer, and the COM object decides how to handle it.
        /// </summary>
        [DispId(1)]
        IGBAPoint MinCorner { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        IGBAPoint MaxCorner { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(3)]
        string AsString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

}
