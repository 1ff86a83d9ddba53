/*
 * Exposes a native error list as a count plus access by int index to error instances, each
 * delivered through a ref interface parameter that the call overwrites.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("775a6a08-cbff-4d86-b88a-93425414bb4d")]
    public interface IDSErrorCollection
    {
        void GetNumErrors(ref int lnumerr);
        void GetErrorInst(int iError, [MarshalAs(UnmanagedType.Interface)] ref IDSErrorInstance pErrorInstance);
    }
}
