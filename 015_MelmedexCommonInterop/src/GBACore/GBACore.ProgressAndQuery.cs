/*
 * Declares two COM interfaces bound to fixed GUIDs and reached through IUnknown vtables, so method
 * order and signatures must match the native definitions exactly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding

namespace Melmedex.Common.Interop.GBACore
{
    /// <summary>
    /// Report takes an int percent and a string that the runtime marshals to a BSTR for the call.
    /// </summary>
    [ComImport()]
    [Guid("9ba8907a-679a-4580-9271-9d149c83bf94")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAProgress
    {
        //  Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Report(
            [In]int percent,
            [In] [MarshalAs(UnmanagedType.BStr)] string msg);
    }

    /// <summary>
    /// Accept passes the visitor across as a COM interface pointer, so the argument must implement
    /// IGBAQueryVisitor.
    /// </summary>
    [ComImport()]
    [Guid("8eb7549c-13c8-4557-88a2-65689ef7990d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGBAQuery
    {
        //  Methods:
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Accept(
            [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.GBACore.IGBAQueryVisitor pQueryVisitor);
    }
}
