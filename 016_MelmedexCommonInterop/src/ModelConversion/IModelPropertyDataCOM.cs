/*
 * COM interface for a single named data value attached to a model property.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("1920711a-5d01-4b1a-b1a7-ec97ca0b8a41")]
public interface IModelPropertyDataCOM
{
    string Name
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    /// <summary>
    /// UnmanagedType.Struct on an object marshals it as a VARIANT, so only values that convert to a
    /// VARIANT, such as numbers, strings or COM objects, can be stored here or read back.
    /// </summary>
    object Value
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)] get;

        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.Struct)]
        [param: In] set;
    }

}
