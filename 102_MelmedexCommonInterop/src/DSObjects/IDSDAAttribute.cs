/*
 * Declares a COM interface, reached through IUnknown under its GUID, that sets and reads a
 * suppressed flag. Both calls carry the flag as a one-byte signed value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("0e3ebfee-8819-40e2-a838-c5b98b18b785")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDAAttribute {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
}
