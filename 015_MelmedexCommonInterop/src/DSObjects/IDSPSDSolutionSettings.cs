/*
 * Declares a one-method COM interface whose getMechPSDSettings returns a settings object as an
 * IDispatch pointer through a ref parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport()]
    [Guid("643cfd84-0417-43c8-94f2-c6f9b1397eab")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPSDSolutionSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMechPSDSettings([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
    }
}
