/*
 * Declares the managed view of a COM interface for condensed geometry. It returns solution
 * settings as an IDispatch object, reads a transparency flag, calculates an automatic interface
 * for one condensed part id, and updates, locks or lists condensed parts. Flags cross as single
 * signed bytes, and id lists travel as list wrapper interface pointers.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSCondensedGeometry'
  /// </summary>
  [Guid("1B0EE7C2-DBAA-432B-8014-63C52CB1D677")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSCondensedGeometry
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getSolutionSettings([MarshalAs(UnmanagedType.IDispatch)] [In, Out] ref object pDisp);

    /// <summary>
    /// The flag is one signed byte passed in and out, not a bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getTransparencyEnabled([MarshalAs(UnmanagedType.I1)] [In, Out] ref sbyte pbTransparencyEnabled);

    /// <summary>
    /// The part id goes in by value, and the byte flag comes back telling whether a new interface
    /// was added.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void calculateAutoInterface([MarshalAs(UnmanagedType.U4)] [In] uint idCondensedPart,
                                [MarshalAs(UnmanagedType.I1)] [In, Out] ref sbyte pbAddedNewInterface);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void updateCondensedPartState();

    /// <summary>
    /// Takes a list of ids passed in as an interface pointer; no value is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void lockMeshAttributesForSpecifiedCondensedParts(
      [MarshalAs(UnmanagedType.Interface)] [In] idlDSLibrary.IDSListWrapper dsidList);

    /// <summary>
    /// Whatever ids are found can only come back through the list object, and the byte flag is
    /// passed in to narrow the selection.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getAllCondensedPartIdsWithDamping(
      [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper cpIdList,
      [MarshalAs(UnmanagedType.I1)] [In] sbyte bDampingRatioOnly);
  }
}
