/*
 * Declares the managed view of a COM dual interface for a mesh domain object, callable through its
 * vtable or through IDispatch by DispId. It carries the same identity, hierarchy and tag members
 * as the other engineering-model interfaces, plus two read-write settings that describe how data
 * is transferred for the domain. Because every member is an InternalCall stub, the runtime
 * marshals each call into the native object, so the managed signatures must match the native ones
 * exactly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// The Guid and the declaration order together bind this interface to the native one. Adding a
  /// member anywhere but the end would shift the vtable slot of every member below it.
  /// </summary>
  [Guid("86f3a022-9009-4459-be9e-2d94531902ec")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IDSEngineeringModelMeshDomainAuto
  {
    [DispId(1)]
    string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(2)]
    int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(3)]
    int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Parent and Children are read-only and marshalled as IDispatch, so the objects they return
    /// have no static type here.
    /// </summary>
    [DispId(4)]
    object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(5)]
    object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// One DispId, 10006, is shared by get_Tag and set_Tag, which matches how COM pairs the get and
    /// put of an indexed property. The uint index rules out negative positions.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// This tag check returns a bool marshalled as VARIANT_BOOL and takes the tag text as a BSTR.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    [DispId(10002)]
    uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// TransferDataByType is typed with a type from the DSObjectTypes namespace and has both a
    /// getter and a setter on DispId 11.
    /// </summary>
    [DispId(11)]
    Melmedex.Common.Interop.DSObjectTypes.EngineeringModelDataTransferType TransferDataByType { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// TransferDataDimension pairs with TransferDataByType as the second transfer setting and is
    /// likewise read-write, here on DispId 12.
    /// </summary>
    [DispId(12)]
    Melmedex.Common.Interop.DSObjectTypes.EngineeringModelProcessEntityDim TransferDataDimension { [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
  }
}
