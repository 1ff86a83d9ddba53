/*
 * Declares the managed view of a COM interface for a composite sampling-point result: its result
 * type, location and direction vectors, invert flag, scoping lists and step or time setters.
 * Vector values cross as a reference to the first double plus an element count. Member order fixes
 * the vtable slots independently of the result interface's similar setters.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The managed footprint of the COM interface 'IDSCompositeSamplingPointResult'
  /// </summary>
  [Guid("4A866ADD-CC1D-43D4-878F-48F820B911C7")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSCompositeSamplingPointResult
  {
    //
    // interface methods
    //

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getCompositeSamplingPointResultType([MarshalAs(UnmanagedType.I4)] [In, Out] ref DSObjectTypes.DSCompositeSamplingPointResultType pType);

    /// <summary>
    /// Only a pointer to the referenced double and the count cross the boundary. To move several
    /// values, pass a reference to the first element of an array holding at least count doubles,
    /// for example ref values[0] with count 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getLocation([MarshalAs(UnmanagedType.R8)] [In, Out] ref double locationVals, [MarshalAs(UnmanagedType.I4)] [In] int count);

    /// <summary>
    /// With no In or Out attribute, a by-reference double defaults to in and out, and the same
    /// buffer rule as getLocation applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setLocation([MarshalAs(UnmanagedType.R8)] ref double locationVals, [MarshalAs(UnmanagedType.I4)] [In] int count);

    /// <summary>
    /// Direction uses the same first-element reference and count scheme as location.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getDirection([MarshalAs(UnmanagedType.R8)] [In, Out] ref double directionVals, [MarshalAs(UnmanagedType.I4)] [In] int count);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setDirection([MarshalAs(UnmanagedType.R8)] ref double directionVals, [MarshalAs(UnmanagedType.I4)] [In] int count);

    /// <summary>
    /// Here VariantBool is stated explicitly on the by-reference bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getInvertDirection([MarshalAs(UnmanagedType.VariantBool)] [In, Out] ref bool pVal);

    /// <summary>
    /// The three list wrappers hold the scoped references, the body ids and the 3D hit points. They
    /// are passed as interface pointers, and any output can only arrive through them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void getScopingInfo(
      [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pIDSListDSReference_scopedRefs,
      [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pIDSListInt_bodyIds,
      [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pIDSListDSGePoint3d_hitPoints);

    /// <summary>
    /// These setters match names in the result interface, but their slot order is set by this
    /// declaration, so they cannot be reordered to match the other interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setTime([MarshalAs(UnmanagedType.R8)] [In] double _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setLoadStep([MarshalAs(UnmanagedType.I4)] [In] int _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setIterationNumber([MarshalAs(UnmanagedType.I4)] [In] int _value);

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void updatePostResultAsNeeded();

    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void setSubstep([MarshalAs(UnmanagedType.I4)] [In] int _value);
  }
}
