/*
 * Declares the dual COM interface of a native collection of IFEBarProperties objects. Items can be
 * read by position or by Id, located, added, removed and cleared. Position-based members
 * (get_Item, get_IndexOf, Remove) and Id-based members (get_ItemById, GetBarPropertiesObj,
 * RemoveById) are separate, so an Id must not be passed where an index is expected. get_AllEqualTo
 * and Grouped return further sets through this same interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects;

[Guid("9a56281f-f6a6-4008-bc33-472b6e3e0622")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEBarPropertiesSet
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFEBarPropertiesSet get_AllEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

    /// <summary>
    /// Count is read-only, so the size of the set changes through calls such as Add, Clear, Remove
    /// and RemoveById.
    /// </summary>
    [DispId(2)]
    int Count
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFEBarProperties get_Item([In] int lIndex);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFEBarProperties get_ItemById([In] int lId);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_IndexOf([In][MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

    [DispId(6)]
    IFEBarPropertiesSet Grouped
    {
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In][MarshalAs(UnmanagedType.Interface)] IFEBarProperties pIFEBarProperties);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IFEBarProperties GetBarPropertiesObj([In] int lId);

    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Remove([In] int lIndex);

    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveById([In] int lId);
}
