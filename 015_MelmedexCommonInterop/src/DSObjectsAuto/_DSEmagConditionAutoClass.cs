/*
 * Wraps a creatable COM object for an electromagnetic condition, so managed code can create it
 * with new and drive it through IDSEmagConditionAuto. Every member is an extern InternalCall stub,
 * so the runtime forwards each call to the COM object and no managed logic runs. Scalar settings
 * (type, uniform heat, environment, environment time) are matched by index-taking accessors, and
 * entries are added, deleted and counted through separate members. Tags are handled the same way:
 * an indexed get/set pair, a count, and add/remove/check calls. Unit and parameter-name lookups
 * take a dispatch id from this same class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// ComImport with this Guid makes new create the COM class by CLSID. ClassInterfaceType.None
  /// leaves IDSEmagConditionAuto as the only way to reach the members.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("39AAF174-42B4-49AE-B083-0D3B926571F7")]
  [ClassInterface(ClassInterfaceType.None)]
  public class _DSEmagConditionAutoClass : IDSEmagConditionAuto
  {
    /// <summary>
    /// Both accessors share DispId 1, and the value crosses as a BSTR.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }

    [DispId(2)]
    public virtual extern int ID
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(3)]
    public virtual extern int Class
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [DispId(4)]
    public virtual extern object Parent
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(5)]
    public virtual extern object Children
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Read-only here; the state cannot be set through this class.
    /// </summary>
    [DispId(7)]
    public virtual extern DSObjectTypes.eObjectState State
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Each of DispIds 10 to 13 has an indexed counterpart, DispIds 38 to 41, further down that
    /// takes an index argument.
    /// </summary>
    [DispId(10)]
    public virtual extern DSObjectTypes.DSEmagConditionType EmagConditionType
    {
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(11)]
    public virtual extern double UniformHeat
    {
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(12)]
    public virtual extern uint EmagEnvironment
    {
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(13)]
    public virtual extern double EmagEnvironmentTime
    {
      [DispId(13)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(13)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(20)]
    public virtual extern bool Suppressed
    {
      [DispId(20)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(20)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    /// <summary>
    /// Comments and Figures are read as IDispatch collections, and items are added through
    /// AddComment (51) and AddFigure (50).
    /// </summary>
    [DispId(21)]
    public virtual extern object Comments
    {
      [DispId(21)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(22)]
    public virtual extern object Figures
    {
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Read-only count returned as uint. Entries change only through AddSequenceEntry and
    /// DeleteSequenceEntry.
    /// </summary>
    [DispId(30)]
    public virtual extern uint NumSequenceEntries
    {
      [DispId(30)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// DispId 8 lies below the other property ids, but dispatch ids only need to be unique per
    /// member, not ordered.
    /// </summary>
    [DispId(8)]
    public virtual extern object ParameterSet
    {
      [DispId(8)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Takes an int value and returns nothing, so a caller learns the new count only by reading
    /// NumSequenceEntries again.
    /// </summary>
    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddSequenceEntry([In] int newVal);

    [DispId(51)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddComment();

    [DispId(50)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddFigure();

    [DispId(23)]
    public virtual extern object Images
    {
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddImage();

    /// <summary>
    /// The argument is a dispatch id such as those declared here. For example, passing 11 asks
    /// about UniformHeat and passing 13 asks about EmagEnvironmentTime. The COM object computes the
    /// result.
    /// </summary>
    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_UnitTypeByDispid([In] int dispid);

    [DispId(37)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_UnitStringByDispid([In] int dispid);

    [DispId(54)]
    public virtual extern object EmagConditionData
    {
      [DispId(54)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Has the same shape as AddSequenceEntry, an int argument and no result. Which values are
    /// accepted is decided by the COM object.
    /// </summary>
    [DispId(55)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DeleteSequenceEntry([In] int newVal);

    /// <summary>
    /// The get_ and set_ methods share DispId 38 because together they form one property indexed by
    /// iIndexVal. C# cannot declare named indexed properties, so the accessors appear as methods.
    /// For example, set_UniformHeatByIndex(0, 5.0) puts 5.0 to dispatch id 39 at index 0.
    /// </summary>
    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern DSObjectTypes.DSEmagConditionType get_EmagConditionTypeByIndex([In] int iIndexVal);

    [DispId(38)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_EmagConditionTypeByIndex([In] int iIndexVal, [In] DSObjectTypes.DSEmagConditionType newVal);

    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double get_UniformHeatByIndex([In] int iIndexVal);

    [DispId(39)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_UniformHeatByIndex([In] int iIndexVal, [In] double newVal);

    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint get_EmagEnvironmentByIndex([In] int iIndexVal);

    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_EmagEnvironmentByIndex([In] int iIndexVal, [In] uint newVal);

    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double get_EmagEnvironmentTimeByIndex([In] int iIndexVal);

    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_EmagEnvironmentTimeByIndex([In] int iIndexVal, [In] double newVal);

    /// <summary>
    /// Like the unit lookups, this takes a dispatch id from this class and returns the name as a
    /// BSTR.
    /// </summary>
    [DispId(42)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// A tag is addressed by a uint index and read or written through DispId 10006. TagCount
    /// (10002) reports how many tags there are.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// Read-only and unsigned; its value changes through AddTag and RemoveTag rather than through a
    /// setter.
    /// </summary>
    [DispId(10002)]
    public virtual extern uint TagCount
    {
      [DispId(10002)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
}
