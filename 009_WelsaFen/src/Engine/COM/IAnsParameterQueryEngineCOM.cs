/*
 * Declares the native COM interface that reads a parameter reference's name, returned as a BSTR,
 * and its value, returned as a VARIANT converted to a managed object;
 * _WelsaFenCOMClass.CreateParameterQueryEngine hands it out.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    [ComImport]
    [Guid("937e8169-16cb-4a84-88fe-b3a0c2902844")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsParameterQueryEngineCOM
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName([MarshalAs(UnmanagedType.Interface), In] IMelvirenParameterReferenceCOM paramReference);

        [return: MarshalAs(UnmanagedType.Struct)]
        object GetValue([MarshalAs(UnmanagedType.Interface), In] IMelvirenParameterReferenceCOM paramReference);
    }
}
