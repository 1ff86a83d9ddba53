/*
 * Declares an IUnknown-only COM interface whose single method takes an eDrawFace value.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSSelect
{
    [ComImport]
    [Guid("bb429d1b-e1c6-4e21-b8e4-0bb986df2380")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSELECT_DUMMY
    {
        void DUMMY_ENUM_REFERENCES(eDrawFace _BIDL_NAME_0000);
    }
}
