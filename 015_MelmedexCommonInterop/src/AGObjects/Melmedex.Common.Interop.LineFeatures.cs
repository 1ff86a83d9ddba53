/*
 * Declares three COM dual interfaces through which managed code reaches line feature objects held
 * by an unmanaged host, each bound to its native interface by its Guid. A ComImport interface maps
 * onto the native vtable in declaration order, so members here must stay in the native order,
 * while late-bound callers reach the same members through their DispId values. Strings cross as
 * BSTRs and child objects come back as IDispatch pointers that callers cast to a concrete
 * interface. All three share name, operation, state, change and child members, and each adds its
 * own counts and selection calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
  /// <summary>
  /// The Guid must equal the native interface's IID, because casting a COM object to this interface
  /// queries for that IID, and a mismatch makes the cast throw InvalidCastException.
  /// </summary>
  [Guid("5BA25D92-F63F-473D-9C35-5B0E2543DCDC")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsFLineEd
  {
    /// <summary>
    /// The getter and setter share DispId 1, so late-bound callers tell them apart by property get
    /// versus put, and the value is marshaled as a BSTR in both directions.
    /// </summary>
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(2)]
    int NumEdges { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

    [DispId(3)]
    int NumFaces { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

    [DispId(4)]
    valteFenType Operation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [param: In] set; }

    [DispId(5)]
    int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

    [DispId(6)]
    ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

    [DispId(7)]
    int NumJoints { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }

    [DispId(8)]
    int NumExpired { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }

    /// <summary>
    /// These queries return a plain int with no boolean marshaling, so the native value reaches the
    /// caller unchanged and its meaning is left to the caller.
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

    /// <summary>
    /// getChange and setChange read and write through two methods rather than one property, so they
    /// need separate DispIds, 107 and 108.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(107)]
    int getChange();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(108)]
    void setChange([In] int change);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(109)]
    int IsActive();

    /// <summary>
    /// Unlike the other two interfaces, this ProcessSelection takes an int argument, so code
    /// written against all three feature kinds cannot call it in one uniform way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    void ProcessSelection(int selProp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    int isEditable();

    /// <summary>
    /// The name is passed by reference as a BSTR but marked In, so the marshaler copies it only
    /// toward the native side and the caller's string is not updated on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    int probGeomPresent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(115)]
    string GetIcon();

    /// <summary>
    /// The result is typed object because it is marshaled as IDispatch; casting it to a specific
    /// interface performs a QueryInterface that fails if the child does not implement it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(116)]
    object Child([In] int index);
  }

    /// <summary>
    /// Carries the same shared members as IAnsFLineEd but reports only NumSegments in place of
    /// edge, face, joint and expired counts, so its DispIds shift: Operation is 3 here but 4 in
    /// IAnsFLineEd.
    /// </summary>
    [Guid("F803BE3B-833F-4626-8C27-44CCEC83C5AE")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsFLinePt
  {
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    [DispId(2)]
    int NumSegments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

    [DispId(3)]
    valteFenType Operation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }

    [DispId(4)]
    int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }

    [DispId(5)]
    ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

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

    /// <summary>
    /// Selection here is split across SetSelectionMode, ProcessSelection and CancelSelection, and
    /// none of them passes selection data across the boundary.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(110)]
    void SetSelectionMode([In] int mode);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    void ProcessSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    void CancelSelection();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    void Preview();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    int isEditable();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    /// <summary>
    /// The two points are marshaled as raw IUnknown pointers and the other four arguments as
    /// VARIANTs, because UnmanagedType.Struct on an object parameter means VARIANT, so any boxed
    /// VARIANT-compatible value can be passed for i, x, y and z.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(117)]
    void AddSegment([In][MarshalAs(UnmanagedType.IUnknown)] object point1, [In][MarshalAs(UnmanagedType.IUnknown)] object point2, [In][MarshalAs(UnmanagedType.Struct)] object i, [In][MarshalAs(UnmanagedType.Struct)] object x, [In][MarshalAs(UnmanagedType.Struct)] object y, [In][MarshalAs(UnmanagedType.Struct)] object z);

    /// <summary>
    /// GetNumBodies pairs with GetBody just as GetNumEdges pairs with GetEdge, giving a count and
    /// an indexed accessor.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(118)]
    int GetNumBodies();

    /// <summary>
    /// Unlike Child, this returns a typed interface pointer, so the caller gets an IAnsBody
    /// directly with no cast.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(119)]
    IAnsBody GetBody([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(120)]
    int GetNumEdges();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(121)]
    IAnsEdge3d GetEdge([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(122)]
    int probGeomPresent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(123)]
    string GetIcon();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(124)]
    object Child([In] int index);
  }

    /// <summary>
    /// Here Child has DispId 111 and is declared before isEditable, so from that point the vtable
    /// slot order differs from the other two interfaces even where member names match.
    /// </summary>
    [Guid("7221C588-F25C-4C1B-BB38-D9B16E81FD9F")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsFLineSk
  {
    [DispId(1)]
    string Name { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: MarshalAs(UnmanagedType.BStr), In] set; }

    /// <summary>
    /// BaseObject exposes only a getter, so the property is read-only from managed code and has no
    /// put entry under DispId 2.
    /// </summary>
    [DispId(2)]
    string BaseObject { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] get; }

    [DispId(3)]
    valteFenType Operation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [param: In] set; }

    [DispId(4)]
    int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }

    [DispId(5)]
    ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }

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
    void ProcessSelection();

    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(111)]
    object Child([In] int index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(112)]
    int isEditable();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    int probGeomPresent();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(116)]
    string GetIcon();
  }
}
