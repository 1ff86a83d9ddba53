/*
 * Declares the COM dual interface for a native collection of IFEElementType objects. Entries can
 * be reached by position through get_Item or by their Id through get_ItemById and
 * GetElementTypeObj, and get_IndexOf turns an entry back into a position. Add, Clear, Remove and
 * RemoveById change the collection, so positions read before a change may no longer point at the
 * same entry.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("73bbf903-0039-412d-9ebd-793cb2c0e1a7"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementTypes
{
  [DispId(1)]
  int Count
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
  }

  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  int get_IndexOf([In, MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);

  [DispId(3)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  IFEElementType get_Item([In] int lIndex);

  /// <summary>
  /// Looks up by element type Id rather than by position. GetElementTypeObj below also takes an Id
  /// but is bound to a separate DispId and vtable slot.
  /// </summary>
  [DispId(4)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  IFEElementType get_ItemById([In] int lId);

  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Add([In, MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Clear();

  [DispId(7)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  IFEElementType GetElementTypeObj([In] int lId);

  /// <summary>
  /// Remove takes a position, as get_Item does, while RemoveById takes an Id. Passing the one kind
  /// of value where the other is expected compiles, because both are int.
  /// </summary>
  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Remove([In] int lIndex);

  [DispId(9)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void RemoveById([In] int lId);
}
