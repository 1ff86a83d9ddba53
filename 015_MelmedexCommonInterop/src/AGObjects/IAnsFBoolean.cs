/*
 * Declares a COM dual interface for a boolean feature object. Managed code can use it to read and
 * set the feature's name, operation and flags, query its counts and status, and walk its children.
 * Early-bound calls bind each member by its declaration position, and IDispatch calls bind it by
 * its DispId, so both the order and the ids must stay as they are. The runtime forwards every call
 * to the underlying COM object, and this interface holds no state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
  [ComImport]
  [Guid("4d4a93e6-a782-44f7-8403-51d399f9bdd3")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsFBoolean
  {
    [DispId(1)]
    string Name
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(1)]
      [param: MarshalAs(UnmanagedType.BStr), In]
      [MethodImpl(MethodImplOptions.InternalCall)]
      set;
    }

    /// <summary>
    /// Typed as the ansBooleanType enum, so the COM side receives the enum's underlying integer
    /// value.
    /// </summary>
    [DispId(2)]
    agmTypes.ansBooleanType Operation
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [param: In]
      set;
    }

    [DispId(3)]
    int NumTargets
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      get;
    }

    [DispId(4)]
    int NumBodies
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(4)]
      get;
    }

    /// <summary>
    /// Preserve and BoolIntersect are plain ints, so any integer is accepted here and no enum
    /// restricts the value.
    /// </summary>
    [DispId(5)]
    int Preserve
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [param: In]
      set;
    }

    [DispId(6)]
    int BoolIntersect
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(6)]
      [param: In]
      set;
    }

    [DispId(7)]
    agmTypes.ansFeatureState State
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(7)]
      get;
    }

    [DispId(8)]
    int NumChildren
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(8)]
      get;
    }

    /// <summary>
    /// These status queries return raw ints rather than bool, and marshaling does no conversion, so
    /// the caller has to interpret the value itself.
    /// </summary>
    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int IsGenerated();

    [DispId(102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int FeatureType();

    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int ModelState();

    [DispId(104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isDeleteable();

    [DispId(105)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressible();

    [DispId(106)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isSuppressed();

    [DispId(107)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getChange();

    [DispId(108)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    void setChange ([In] int change);

    [DispId (109)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    int IsActive ();

    [DispId (110)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isEditable();

    /// <summary>
    /// The ref string is marked In, so the marshaler passes the BSTR to the callee only and does
    /// not copy any change back.
    /// </summary>
    [DispId (111)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    int isApplyCancel ([In, MarshalAs (UnmanagedType.BStr)] ref string propname);

    [DispId (112)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

    [DispId (113)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    int probGeomPresent ();

    [DispId (114)]
    [MethodImpl (MethodImplOptions.InternalCall)]
    [return: MarshalAs (UnmanagedType.BStr)]
    string GetIcon ();

    [DispId(115)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ProcessSelection([In] int listSel);

    /// <summary>
    /// Returned as an IDispatch-marshaled object, so the caller must cast it to a concrete
    /// interface or use late binding.
    /// </summary>
    [DispId(116)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object Child([In] int index);
  }
}
