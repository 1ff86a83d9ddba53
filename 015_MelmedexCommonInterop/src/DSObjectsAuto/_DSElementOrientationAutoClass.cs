/*
 * Wraps a creatable COM object for element orientation, so managed code can create it with new and
 * call it through IDSElementOrientationAuto. Every member is extern with InternalCall, so no logic
 * runs in managed code and each call is forwarded by the runtime to the COM object. The DispId on
 * each member ties it to its dispatch slot for late-bound callers. Strings cross as BSTRs and
 * object-typed members as IDispatch pointers. SolveElementOrientations and CleanOrientationMaps
 * take no geometry arguments, so whatever they work on must already be set through the properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// With ComImport and this Guid, new creates the COM class by its CLSID. ClassInterfaceType.None
  /// means no class interface is generated, so callers reach the members through
  /// IDSElementOrientationAuto.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("7164FF60-7AFE-46C5-9899-EA00EC5D3D62")]
  [ClassInterface(ClassInterfaceType.None)]
  public class _DSElementOrientationAutoClass : IDSElementOrientationAuto
  {
    /// <summary>
    /// The getter and setter repeat the property's DispId, so property get and property put map to
    /// the same dispatch member. The string is marshalled as a BSTR in both directions.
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

    /// <summary>
    /// Read-only here: with no setter, the id can only be read through this class.
    /// </summary>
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

    /// <summary>
    /// Parent and Children come back as IDispatch objects, so C# callers must cast them to a known
    /// interface or use dynamic to reach their members.
    /// </summary>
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
    /// State can only be read, with no setter, so it cannot be changed through this class.
    /// </summary>
    [DispId(7)]
    public virtual extern DSObjectTypes.eObjectState State
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Body, surface and edge follow one pattern: a define-by mode (DispIds 10 to 12), a write-only
    /// geometry (13 to 15) and a component id (16 to 18).
    /// </summary>
    [DispId(10)]
    public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
    {
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(11)]
    public virtual extern DSObjectTypes.DSGeometryDefineByType SurfaceDefineBy
    {
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(12)]
    public virtual extern DSObjectTypes.DSGeometryDefineByType EdgeDefineBy
    {
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(12)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    /// <summary>
    /// Setter only: the geometry goes in as an IDispatch pointer and cannot be read back through
    /// this class.
    /// </summary>
    [DispId(13)]
    public virtual extern object BodyGeometry
    {
      [DispId(13)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.IDispatch)] set;
    }

    [DispId(14)]
    public virtual extern object SurfaceGeometry
    {
      [DispId(14)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.IDispatch)] set;
    }

    [DispId(15)]
    public virtual extern object EdgeGeometry
    {
      [DispId(15)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.IDispatch)] set;
    }

    [DispId(16)]
    public virtual extern int BodyComponentId
    {
      [DispId(16)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(16)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(17)]
    public virtual extern int SurfaceComponentId
    {
      [DispId(17)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(17)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(18)]
    public virtual extern int EdgeComponentId
    {
      [DispId(18)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(18)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    /// <summary>
    /// The surface axis and the edge axis are stored separately, so changing one leaves the other
    /// as it was.
    /// </summary>
    [DispId(19)]
    public virtual extern DSObjectTypes.DSElementOrientationAxis AxisSurfaceOrientation
    {
      [DispId(19)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(19)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(20)]
    public virtual extern DSObjectTypes.DSElementOrientationAxis AxisEdgeOrientation
    {
      [DispId(20)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(20)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(21)]
    public virtual extern bool Suppressed
    {
      [DispId(21)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(21)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    [DispId(22)]
    public virtual extern DSObjectTypes.DSElementOrientationGuide Guide
    {
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }

    /// <summary>
    /// The progress object is marshalled as a plain COM interface rather than IDispatch. The bool
    /// result is whatever the COM call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool SolveElementOrientations([In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsProgress piProgress);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CleanOrientationMaps();

    [DispId(26)]
    public virtual extern object Images
    {
      [DispId(26)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Returns the newly added image as an IDispatch object; the Images collection is read through
    /// DispId 26.
    /// </summary>
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddImage();

    [DispId(28)]
    public virtual extern object Comments
    {
      [DispId(28)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddComment();

    [DispId(30)]
    public virtual extern object Figures
    {
      [DispId(30)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddFigure();

    /// <summary>
    /// Written as a get_ method because this property takes an argument, and C# cannot declare
    /// named properties with parameters. Dispatch ids 10003 to 10005 are the tag members that the
    /// condition class uses too.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// Unlike the int component ids, this id is an unsigned 32-bit value.
    /// </summary>
    [DispId(32)]
    public virtual extern uint CoordinateSystemId
    {
      [DispId(32)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [DispId(32)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In] set;
    }
  }
}
