/*
 * Gives .NET code a typed handle on a COM dual interface for a projection feature, so callers can
 * read and set its properties and call its operations through a runtime-callable wrapper. Each
 * call goes to the COM object either by vtable slot or by DispId over IDispatch, and strings cross
 * the boundary as BSTRs.
 */
namespace Melmedex.Common.Interop.AGObjects
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.agmTypes;

  /// <summary>
  /// ComImport and this Guid bind the interface to the COM type, and vtable calls follow
  /// declaration order, so reordering members would call the wrong COM slots.
  /// </summary>
  [ComImport]
  [Guid("892002dc-2997-4468-bc14-5d966e9c0e25")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsFProjection
  {
    /// <summary>
    /// Name is converted to and from a native BSTR on every get and set.
    /// </summary>
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

    [DispId(2)]
    agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }

    [DispId(3)]
    int NumChildren { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

    [DispId(4)]
    agmTypes.ansProjectionOption ProjectionOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

    [DispId(5)]
    int NumVertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

    [DispId(6)]
    int NumEdges { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

    [DispId(7)]
    int TargetObject { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

    /// <summary>
    /// DirVector is read-only here as a string, while PutDirVector below takes an int, so writing
    /// it goes through that method with a different type.
    /// </summary>
    [DispId(8)]
    string DirVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(9)]
    agmTypes.melvirenYN SplitOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }

    [DispId(10)]
    agmTypes.melvirenYN ExtendOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }

    /// <summary>
    /// These methods return raw int codes, not bool, so callers must compare the values themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(101)]
    int IsGenerated();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(102)]
    int FeatureType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(103)]
    int ModelState();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(104)]
    int isDeleteable();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(105)]
    int isSuppressible();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(106)]
    int isSuppressed();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    int getChange();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    void setChange([In] int change);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    int IsActive();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    int isEditable();

    /// <summary>
    /// propname is passed by reference but marked In, so the marshaler sends the string to COM and
    /// does not copy changes back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    int isApplyCancel([MarshalAs(UnmanagedType.BStr), In] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    int probGeomPresent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIcon();

    /// <summary>
    /// Child returns the object marshaled as IDispatch for the given index, and NumChildren reports
    /// how many children there are.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object Child([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    void ProcessSelection([In] int selProp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    void PutDirVector(int i);
  }
}
