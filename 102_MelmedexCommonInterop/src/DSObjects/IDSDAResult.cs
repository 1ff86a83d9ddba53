/*
 * Declares a COM interface, reached through IUnknown under its GUID. It has two write-only calls
 * that pass a display units integer and a single-result flag to the native object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects {


    [Guid("be70af5a-51b2-4e90-9572-fe14edc62e99")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDAResult {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void putDisplayUnits(int Units);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void putSingleResult(bool isSingleResult);
    }
}
