/*
 * COM interface for one model property: a numeric Id, a Name and a read-only collection of named
 * data values reached through DataColl.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("997cb7da-3645-4ef2-a689-73163388a676")]
public interface IModelPropertyCOM
{
    int Id
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In] set;
    }

    /// <summary>
    /// Name travels as a BSTR in both directions, and the marshaler converts between the native
    /// string and a managed string.
    /// </summary>
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    IModelPropertyDataCollCOM DataColl
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)] get;
    }

}
