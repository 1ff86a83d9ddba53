/*
 * Declares the COM dual interface for an element walk bound to an IFEModel. Init binds the model,
 * and two attribute lists, one of included and one of excluded entries, each keyed by an
 * _eAttribute class and an int id, are edited through the add, remove and clear members. Reset and
 * Next are redeclared from IFEElementEnumerator.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("d6fcd532-07e4-4bbc-86cf-30a8667ded6e"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementEnumeratorOnFEModel : IFEElementEnumerator
{
  /// <summary>
  /// Redeclared with new in base order so that the vtable slots of Reset and Next stay ahead of the
  /// members added below.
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
  void Init([MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

  /// <summary>
  /// The attClass and attId parameters carry no [In] attribute, but as value types they are still
  /// passed in only. How the included and excluded lists combine is decided by the COM object.
  /// </summary>
  [DispId(4)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void AddToIncludedAttributes(_eAttribute attClass, int attId);

  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void RemoveFromIncludedAttributes(_eAttribute attClass, int attId);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void ClearAllIncludedAttributes();

  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void AddToExcludedAttributes(_eAttribute attClass, int attId);

  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void RemoveFromExcludedAttributes(_eAttribute attClass, int attId);

  [DispId(9)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void ClearAllExcludedAttributes();
}
