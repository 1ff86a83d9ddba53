/*
 * Declares a COM interface that reports an entity's external color as a BSTR name plus red, green
 * and blue bytes, and whether one is assigned, returned as a raw 32-bit int.
 */
using System;
using System.Runtime.InteropServices;

namespace WelsaFen.Engine.COM
{

    [Guid("a03ebc55-991b-41e5-9f73-2aba7035e261")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsExtColorAttributeQueryCOM
    {
        void GetColor([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology,
                      [Out, MarshalAs(UnmanagedType.BStr)] out string name, out byte red, out byte green, out byte blue);

        int HasExtColorAssigned([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology);
    }

}
