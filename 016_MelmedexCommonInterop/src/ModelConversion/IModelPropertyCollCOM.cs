/*
 * COM collection of model properties that can be read by position or by property id, grown with
 * Add after an optional Reserve, and emptied with Clear.
 */
namespace Melmedex.Common.Interop.ModelConversion;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4a1c4cc3-da27-4adb-ba79-b0757eedd36e")]
public interface IModelPropertyCollCOM
{
    int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// These are plain methods rather than indexers, so callers invoke get_ItemByIndex and
    /// get_ItemById by name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM get_ItemByIndex([In]int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM get_ItemById([In]int iModelPropertyId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Reserve(int maxCount);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In][MarshalAs(UnmanagedType.Interface)] IModelPropertyCOM pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

}
