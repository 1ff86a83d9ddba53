/*
 * Declares the managed view of a COM dual interface for a label group. Alongside the identity,
 * hierarchy and tag members shared with the other engineering-model interfaces, it lists the
 * group's labels, creates new ones and carries a suppression flag and a model context string. The
 * runtime supplies every member as an interop stub, so each call forwards to the native object
 * with BSTR strings and IDispatch object references. Objects returned by get_Labels and AddLabel
 * arrive untyped and must be cast or called late-bound.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// This Guid identifies the native group interface. Members must stay in the order shown, since
  /// ComImport maps them to vtable slots one after another.
  /// </summary>
  [Guid("d9539229-c7e9-4c25-bce6-d4002186f04f")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IDSEngineeringModelLabelGroupAuto
  {
    [DispId(1)]
    string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    [DispId(2)]
    int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(3)]
    int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(4)]
    object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(5)]
    object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(7)]
    Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// get_Tag and set_Tag both use DispId 10006 as the getter and setter of one indexed property.
    /// Their index is a uint, the same type as TagCount.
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

    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    [DispId(10002)]
    uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// get_Labels takes one bool, marshalled as VARIANT_BOOL, that decides whether suppressed
    /// labels are ignored. Its result is an IDispatch object rather than a typed collection.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_Labels([In] bool bIgnoreSuppressed);

    /// <summary>
    /// AddLabel takes no arguments and returns the new object as IDispatch. Callers set its
    /// properties afterwards through whatever interface they cast it to.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddLabel();

    /// <summary>
    /// LabelStatistics is read-only and comes back as a bare int.
    /// </summary>
    [DispId(12)]
    int LabelStatistics { [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(13)]
    bool Suppressed { [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [param: In] [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }

    /// <summary>
    /// ModelContextString is a read-write BSTR property with DispId 14, the highest DispId in this
    /// group's own members.
    /// </summary>
    [DispId(14)]
    string ModelContextString { [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
  }
}
