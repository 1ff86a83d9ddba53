/*
 * Reads one error's owner as an unsigned id and a dispatch id, its message text, its code enum and
 * its identifier string, each through ref parameters filled by the native object.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("08eca160-718d-4778-835c-318487a96928"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSErrorInstance
    {
        void GetErrorOwner(ref uint id, ref int dispid);
        void GetErrorMessage([MarshalAs(UnmanagedType.BStr)] ref string bsErrMsg);
        void GetErrorCode(ref DSObjectTypes.FAERRORCODE eCode);
        void GetErrorIdentifier([MarshalAs(UnmanagedType.BStr)] ref string bsErrorIdentifier);
    }
}
