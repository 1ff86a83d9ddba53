/*
 * Declares the COM dual interface for one element type: an int Id and a string Name, plus one
 * linked interface for each solver format (MELMEDEX, NASTRAN, ABAQUS, STL). Every property has a
 * getter and a setter bound to one DispId. Reads and writes pass straight to the native object,
 * and get_IsEqualTo compares two element types on the native side.
 */
namespace Melmedex.Common.Interop.FEControllerObjects;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

[ComImport, Guid("88d971ef-0fe9-41d1-86aa-45b3e4541777"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IFEElementType
{
  [DispId(1)]
  int Id
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(1)]
    [param: In]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  /// <summary>
  /// Name crosses the boundary as a BSTR, so the string is marshalled on every get and set.
  /// </summary>
  [DispId(2)]
  string Name
  {
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(2)]
    [param: In, MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  /// <summary>
  /// The format properties carry interface pointers in both directions. A value set here is the COM
  /// object passed in, and a read returns whatever interface the native side holds, which may
  /// differ in type from IFEElementType.
  /// </summary>
  [DispId(3)]
  IFEANSYSElementType MELMEDEXType
  {
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(3)]
    [param: In, MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  [DispId(4)]
  IFENASTRANElementType NASTRANType
  {
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(4)]
    [param: In, MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  [DispId(5)]
  IFEABAQUSElementType ABAQUSType
  {
    [DispId(5)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(5)]
    [param: In, MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  [DispId(6)]
  IFESTLElementType STLType
  {
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    get;
    [DispId(6)]
    [param: In, MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
    set;
  }

  /// <summary>
  /// The comparison takes another IFEElementType as an interface pointer and is carried out by the
  /// COM implementation.
  /// </summary>
  [DispId(7)]
  [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
  bool get_IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IFEElementType pIFEElementType);
}
