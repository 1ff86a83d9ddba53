/*
 * COM collection of property data values shaped like the property collection, except that lookups
 * other than by position go by BSTR name instead of by id.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("22844c38-eac1-41ac-a4b5-289e4a8ba843")]
public interface IModelPropertyDataCollCOM
{
    int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Both getters return a COM interface pointer, which the runtime wraps in a managed object
    /// implementing IModelPropertyDataCOM.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] IModelPropertyDataCOM get_ItemByIndex([In]int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] IModelPropertyDataCOM get_ItemByName([In][MarshalAs(UnmanagedType.BStr)] string bsName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Reserve(int maxCount);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In][MarshalAs(UnmanagedType.Interface)] IModelPropertyDataCOM pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

}
