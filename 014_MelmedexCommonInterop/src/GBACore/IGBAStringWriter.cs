/*
 * Declares an unmanaged COM text writer that builds up a string with an indent level;
 * CreatePrintQueryVisitor writes through one, and AsString reads the text back.
 */
namespace Melmedex.Common.Interop.GBACore
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("89f26b56-50f7-41b4-8a6e-24bbe2554d39"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
    public interface IGBAStringWriter
    {
        /// <summary>
        /// The two indent calls change state that later writes depend on, so each increment needs a
        /// matching decrement.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IncrementIndent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DecrementIndent();
        /// <summary>
        /// Strings are sent as BSTRs, and withIndent is chosen on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Write([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WriteLine([In, MarshalAs(UnmanagedType.BStr)] string bsVal, [In] bool withIndent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string AsString();
    }
}
