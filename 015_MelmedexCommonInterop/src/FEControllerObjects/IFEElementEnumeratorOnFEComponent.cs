/*
 * Declares the COM dual interface for an element walk bound to an IFEComponent: Init binds the
 * component, then the Reset and Next members inherited from IFEElementEnumerator drive the walk.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("27b44ce0-19a6-43dd-b35c-4f2ea4195b67"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementEnumeratorOnFEComponent : IFEElementEnumerator
{
  /// <summary>
  /// A ComImport interface does not reuse its base interface's vtable slots, so Reset and Next are
  /// redeclared with new, first and in base order, keeping their slots ahead of Init.
  /// </summary>
  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  new void Reset();

  [DispId(2)]
  new IFEElement Next
  {
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
  }

  [DispId(3)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void Init([MarshalAs(UnmanagedType.Interface)] IFEComponent pComponent);
}
