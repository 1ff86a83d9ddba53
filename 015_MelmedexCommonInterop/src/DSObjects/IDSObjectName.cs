/*
 * Declares a COM interface for reading and writing an object's name and cell id as BSTR strings,
 * plus a read-only display name. The ref string getters marshal the caller's value in, then
 * replace the caller's string with the one the native side returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("6428e3b0-7ffd-4f0b-be14-0eb4296025b7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectName
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setName([MarshalAs(UnmanagedType.BStr)] string bsName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCellId([MarshalAs(UnmanagedType.BStr)] ref string bsCellId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCellId([MarshalAs(UnmanagedType.BStr)] string bsCellId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDisplayName([MarshalAs(UnmanagedType.BStr)] ref string bsObjDisplayName);
    }
}
