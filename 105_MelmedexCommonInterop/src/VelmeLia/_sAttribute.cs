/*
 * Packs an id, a BSTR description, a VARIANT data value and an int into one sequential struct for
 * interop marshaling.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia;

public struct _sAttribute
{
    public int id;

    [MarshalAs(UnmanagedType.BStr)]
    public string szDescription;

    [MarshalAs(UnmanagedType.Struct)]
    public object vData;

    public int bTransient;
}
