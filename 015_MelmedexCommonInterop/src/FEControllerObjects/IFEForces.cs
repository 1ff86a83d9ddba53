/*
 * Declares the COM dual interface for a native collection of IFEForce objects. Entries are reached
 * by position or by Id, and an int Set property can be read and written. Add, Clear, Remove and
 * RemoveById change the collection on the native side, so a position is only valid until the next
 * change.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("62a5a1c2-e631-441b-96a3-73b1003552e1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEForces
{
  [DispId(1)]
  int Count
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
  }

  [DispId(2)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  IFEForce get_Item([In] int lIndex);

  [DispId(3)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  IFEForce get_ItemById([In] int lId);

  /// <summary>
  /// Set is a property name as it stands here; its value is an int that is read and written on the
  /// COM object.
  /// </summary>
  [DispId(4)]
  int Set
  {
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(4)]
    [param: In]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Add([In, MarshalAs(UnmanagedType.Interface)] IFEForce pIFEForce);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Clear();

  /// <summary>
  /// Unlike get_ItemById, this method returns the force through an out interface pointer rather
  /// than as a return value, though both take an Id.
  /// </summary>
  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void GetForceObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEForce ppIFEForce);

  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Remove([In] int lIndex);

  [DispId(9)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void RemoveById([In] int lId);
}
