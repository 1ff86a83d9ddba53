/*
 * Describes one user class with two BSTR-marshalled strings and a short CanDelete flag.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects;

public struct UserClassStruct
{
    [MarshalAs(UnmanagedType.BStr)]

    public string name;
    [MarshalAs(UnmanagedType.BStr)]

    public string icon;

    public short CanDelete;
};
