/*
 * Declares the managed view of a COM component interface, letting .NET code read a component's
 * scoping and solver flag and hand geometry selections and a solution-info id to the native
 * object. Members map to vtable slots in declaration order, and every list argument travels as an
 * interface pointer to a list wrapper object.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSComponent'
  /// </summary>
  [Guid("2E94C926-D1C2-48E1-A66F-1A6CFB0DF53A")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSComponent
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getScopedPrototypeList(
      [MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper dsidList,
      [MarshalAs(UnmanagedType.I1)] [In] sbyte returnZeroIfNoScoped);

    /// <summary>
    /// This interface has its own vtable, so this getScopedType takes only the scoping kind, with
    /// no item count as in the result interface's method of the same name.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getScopedType([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSScopingType type);

    /// <summary>
    /// The flag crosses as a single signed byte, in and out, rather than as a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSendToSolver([MarshalAs(UnmanagedType.I1)] [In, Out] ref sbyte pVal);

    /// <summary>
    /// This method and SetGeometrySelection take the same kind of list, a full topology id list,
    /// passed in as an interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void relinkGeometry([MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper fullTopoIdList);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void SetGeometrySelection([MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper fullTopoIdList);

    /// <summary>
    /// The id is passed by value as an unsigned 32-bit integer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSolutionInfoId([MarshalAs(UnmanagedType.U4)] [In] uint idVal);
  }
}
