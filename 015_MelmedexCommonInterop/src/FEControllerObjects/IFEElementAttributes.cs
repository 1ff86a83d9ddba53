/*
 * Declares the COM dual interface through which managed code reads and writes an element's
 * attribute data held by a native object. No logic runs here: every member is an InternalCall stub
 * that the runtime forwards to the COM object. Indexed values appear as get_/set_ method pairs
 * that share one DispId, and plain values appear as ordinary properties. Callers pass an
 * _eAttribute value to pick the attribute, plus an IFEModel for get_Attribute.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

/// <summary>
/// The Guid must match the IID of the native interface. InterfaceIsDual lets callers bind either
/// through IDispatch using the DispIds or through the vtable, whose slot order follows the order of
/// members declared here, so members must not be reordered or inserted.
/// </summary>
[ComImport, Guid("49fe6615-dbda-4f8e-a3b5-235a10f4d1d0"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementAttributes
{
  /// <summary>
  /// C# cannot declare a named indexed property, so DispId 1 appears as a getter method and a
  /// setter method that share the DispId.
  /// </summary>
  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  int get_IdFor([In] _eAttribute eAttribute);

  [DispId(1)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_IdFor([In] _eAttribute eAttribute, [In] int lIdForKey);

  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  double get_Line3rdNodeVector([In] int lIndex);

  [DispId(2)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_Line3rdNodeVector([In] int lIndex, [In] double dLine3rdNodeVector);

  [DispId(3)]
  int NumRBE3Weights
  {
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
  }

  [DispId(4)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  double get_RBE3Weights([In] int index);

  [DispId(4)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_RBE3Weights([In] int index, [In] double weight);

  /// <summary>
  /// Here the setter is declared before the getter, unlike the pairs above. Because vtable slots
  /// follow declaration order, swapping the two to match would bind each call to the other native
  /// method.
  /// </summary>
  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_RBE3Comps([In] int index, [In] uint comp);

  [DispId(5)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  uint get_RBE3Comps([In] int index);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_RBE3gNum([In] int index, [In] uint num);

  [DispId(6)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  uint get_RBE3gNum([In] int index);

  [DispId(7)]
  byte RBE2Data
  {
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(7)]
    [param: In]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void set_RBE1Data([In] int index, [In] byte dofCode);

  [DispId(8)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  byte get_RBE1Data([In] int index);

  [DispId(9)]
  int Shape
  {
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(9)]
    [param: In]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  /// <summary>
  /// Any range check on nSize, or on the index arguments of the methods above, happens in the COM
  /// object. A failing HRESULT it returns surfaces in the caller as a COMException.
  /// </summary>
  [DispId(10)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void InitRBE3Weights([In] int nSize);

  [DispId(11)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  void InitRBE1Data([In] int nSize);

  /// <summary>
  /// The result is marshalled from a VARIANT into object, so callers must check its runtime type
  /// before casting.
  /// </summary>
  [DispId(12)]
  [return: MarshalAs(UnmanagedType.Struct)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  object get_Attribute([In] _eAttribute eAttribute, [In, MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

  [DispId(13)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  bool get_ContainsAttribute([In] _eAttribute eAttribute);

  [DispId(14)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  bool get_ContainsAttributeId([In] _eAttribute eAttribute, [In] int id);

  /// <summary>
  /// Takes another attributes object as an interface pointer; the comparison itself runs in the COM
  /// implementation.
  /// </summary>
  [DispId(15)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  bool get_IsEqual([In, MarshalAs(UnmanagedType.Interface)] IFEElementAttributes pIFEElementAttributes);
}
