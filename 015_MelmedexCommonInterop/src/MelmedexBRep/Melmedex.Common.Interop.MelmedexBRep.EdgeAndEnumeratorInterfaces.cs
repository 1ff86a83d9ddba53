/*
 * Declares managed views of unmanaged boundary-representation objects so that .NET code can call
 * them through COM interop: edge uses, edges, their collections, and enumerators over BReps, edge
 * uses, edges, face uses, faces, loops, oriented cells, shells and surface bodies. No member has a
 * managed body; the runtime forwards every call to the native object, and a failing HRESULT comes
 * back as an exception. Navigation runs from an edge to its vertices, uses, faces and bodies, and
 * from an edge use to its edge, loop and neighbouring uses. The collections hand their COM
 * enumerator over as an IEnumerator so foreach works, while the enumerator interfaces follow the
 * Next, Skip, Reset and Clone pattern.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Melmedex.Common.Interop.MelmedexBRepTypes;

  /// <summary>
  /// This is a dual interface, so member order fixes the vtable slots for early-bound calls and the
  /// DispId values serve late-bound callers. Reordering members or changing an id breaks calls into
  /// the native object.
  /// </summary>
  [ComImport]
  [Guid("93360c6a-8c86-4acf-a8a3-b70d4015fd3c")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeUse
  {
    /// <summary>
    /// Each getter returns a reference to a related object. MarshalAs Interface passes it as a
    /// pointer of the declared interface type rather than as a VARIANT.
    /// </summary>
    [DispId(1)]
    IABrEdge Edge
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(2)]
    IABrLoop Loop
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// Partner, Next and Previous all return the same interface type, so code can step from one use
    /// to another without going back through the edge.
    /// </summary>
    [DispId(3)]
    IABrEdgeUse Partner
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(4)]
    IABrEdgeUse Next
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(5)]
    IABrEdgeUse Previous
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// This is declared as int rather than bool, so the raw native value reaches the caller
    /// unchanged and reading it as a flag is left to the caller.
    /// </summary>
    [DispId(6)]
    int IsOpposedToEdge
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(7)]
    int IsParamReversed
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// The result is a collection interface, so callers iterate it rather than expecting a single
    /// owning body.
    /// </summary>
    [DispId(8)]
    IABrSurfaceBodyColl OwnerBodies
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(8)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

  }

  /// <summary>
  /// This dual interface describes one edge. The ids jump from 11 to 21 and must be kept as
  /// declared, because late-bound callers bind by id and vtable callers bind by declaration order.
  /// </summary>
  [ComImport]
  [Guid("32ffc0d5-cf10-40b1-820f-0715d61ee6b4")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdge
  {
    /// <summary>
    /// Id is unsigned, so casting it to int needs a check for values above int.MaxValue.
    /// </summary>
    [DispId(1)]
    uint Id
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(2)]
    IABrVertex StartVertex
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(3)]
    IABrVertex EndVertex
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(4)]
    IABrEdgeUseColl EdgeUses
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(5)]
    IABrFaceColl Faces
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// This uses the same int form as IsOpposedToEdge on the edge use and is read separately from
    /// the edge use's own IsParamReversed.
    /// </summary>
    [DispId(6)]
    int IsParamReversed
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(7)]
    eABrCurveType CurveType
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(8)]
    IABrCurve Curve
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(8)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// RangeBox and Centroid use types from the AnsCoreObjects interop namespace. They are written
    /// fully qualified because only MelmedexBRepTypes is imported.
    /// </summary>
    [DispId(9)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox RangeBox
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(9)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(10)]
    IABrSurfaceBodyColl Bodies
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(10)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(11)]
    double Length
    {
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(21)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Centroid
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(21)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// This is marshaled as IDispatch and typed object, so it has no members at compile time, and
    /// callers need late binding such as dynamic or reflection to read it.
    /// </summary>
    [DispId(22)]
    object MomentsOfInertia
    {
      [return: MarshalAs(UnmanagedType.IDispatch)]
      [DispId(22)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// The getter and setter share DispId 23, which COM tells apart as property get and property
    /// put.
    /// </summary>
    [DispId(23)]
    double Tolerance
    {
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
      [param: In]
      [DispId(23)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      set;
    }

    /// <summary>
    /// Both bounds come back through out parameters from one native call, so the minimum and
    /// maximum are read together.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void GetParamExtents(out double pMinParam, out double pMaxParam);

    /// <summary>
    /// This is a method returning int, not a bool property, so the raw native value is passed
    /// through as is.
    /// </summary>
    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    int HasTessellation();

    /// <summary>
    /// In a COM interface the bool return is marshaled by default as VARIANT_BOOL and converted to
    /// a managed bool. The comparison tolerance is an explicit argument, separate from the
    /// Tolerance property.
    /// </summary>
    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    bool IsEqual(
      [In]
      [MarshalAs(UnmanagedType.Interface)]
      IABrEdge piOther,
      [In]
      double dTolerance);

    /// <summary>
    /// This is an explicit get_ method because a C# property other than an indexer cannot take an
    /// argument. The traversal type selects which vertex is reported, while StartVertex takes no
    /// argument.
    /// </summary>
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IABrVertex get_StartVertex2([In] AnsBRepTraversalType traversalType);

    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IABrVertex get_EndVertex2([In] AnsBRepTraversalType traversalType);

    /// <summary>
    /// piExp is marshaled as a raw IUnknown, so any object is accepted at compile time and any type
    /// check happens only on the native side.
    /// </summary>
    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void ExportAsBody(
      [In]
      [MarshalAs(UnmanagedType.IUnknown)]
      object piExp);

    /// <summary>
    /// SizeConst = 3 makes the marshaler copy exactly three doubles from the native buffer into a
    /// new managed array, so the native side must supply at least three values.
    /// </summary>
    [DispId(30)]
    double[] StartTangent
    {
      [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
      [DispId(30)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(31)]
    double[] EndTangent
    {
      [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
      [DispId(31)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// The count comes back as uint, so the caller never sees a negative value and must handle zero
    /// as a normal result.
    /// </summary>
    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    uint GetNumberOfFacetNodes();
  }

  /// <summary>
  /// This collection interface also derives from IEnumerable so foreach can iterate it.
  /// </summary>
  [ComImport]
  [Guid("9d601d22-5877-4c84-87e9-0ad4be2bd83f")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// This is the only member in this file that changes a collection. IABrEdgeUseColl has no
    /// counterpart, so these declarations give read-only access to edge-use collections.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void AddEdge(
      [MarshalAs(UnmanagedType.Interface)]
      IABrEdge piEdge);

    /// <summary>
    /// DispId 0 makes this the default member, so late-bound callers can index the collection
    /// directly. The index is a uint, so negative values cannot be passed, and any check of the
    /// upper bound happens in native code.
    /// </summary>
    [DispId(0)]
    IABrEdge this[
      [In]
      uint lNum]
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    /// <summary>
    /// DispId -4 is the standard _NewEnum id. The custom marshaler wraps the returned IEnumVARIANT
    /// as a managed IEnumerator, and new hides IEnumerable.GetEnumerator so foreach binds to this
    /// COM slot. The marshaler type string names a full assembly identity, so it must match exactly
    /// to load.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new System.Collections.IEnumerator GetEnumerator();
  }

  /// <summary>
  /// This is the counterpart of IABrEdgeColl for edge uses: Count, the indexer and the enumerator
  /// have the same ids and marshaling, but there is no add method.
  /// </summary>
  [ComImport]
  [Guid("47ade08e-9530-4359-8152-4a1229f42172")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdgeUseColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(0)]
    IABrEdgeUse this[
      [In]
      uint lNum]
    {
      [return: MarshalAs(UnmanagedType.Interface)]
      [DispId(0)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
      get;
    }

    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    new System.Collections.IEnumerator GetEnumerator();
  }

  /// <summary>
  /// This interface derives only from IUnknown, so unlike the dual interfaces above it has no
  /// IDispatch and is called only through the vtable in declaration order. Its DispId attributes
  /// play no part in that binding.
  /// </summary>
  [ComImport]
  [Guid("43d7a3bf-6d95-4641-b321-464b5f91daf8")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumBReps
  {
    /// <summary>
    /// This is the standard COM enumerator step. The out parameter holds a single object, and
    /// pcFetched reports how many items were fetched, so a fetched count of 0 marks the end of the
    /// sequence.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrBRep piBRep,
      out uint pcFetched);

    /// <summary>
    /// Skip advances past ulNum items without returning them.
    /// </summary>
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    /// <summary>
    /// Reset returns to the start, so the sequence can be read again after reaching its end.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    /// <summary>
    /// Clone produces a second enumerator over the same sequence, so two positions can be tracked
    /// separately.
    /// </summary>
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumBReps ppiEnumBReps);
  }

  /// <summary>
  /// This has the same Next, Skip, Reset and Clone shape as IABrEnumBReps, here over edge uses;
  /// only the element type and the out parameter names differ.
  /// </summary>
  [ComImport]
  [Guid("753b1327-7de0-4427-8aec-b99672d917ce")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumEdgeUses
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEdgeUse piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumEdgeUses pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over edges, with Next returning one IABrEdge per call.
  /// </summary>
  [ComImport]
  [Guid("b9ce5f35-9a6d-4de4-ae13-34ee824b0da2")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumEdges
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEdge piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumEdges pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over face uses.
  /// </summary>
  [ComImport]
  [Guid("c99acc37-d17b-4d2f-8be0-3b8c4c2c72b5")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumFaceUses
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrFaceUse piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumFaceUses pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over faces.
  /// </summary>
  [ComImport]
  [Guid("9f380dd3-d240-42ea-9a6d-60be97309a1d")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumFaces
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrFace piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumFaces pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over loops.
  /// </summary>
  [ComImport]
  [Guid("4a381c74-7b04-4c1a-aca6-0616b04ef20a")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumLoops
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrLoop piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumLoops pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over oriented cells; its Clone out parameter is named like
  /// the BRep enumerator's rather than pEnum.
  /// </summary>
  [ComImport]
  [Guid("6e6cada5-da39-4634-bdd8-98fe4643870f")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumOrientedCells
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrOrientedCell piCell,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumOrientedCells ppiEnumCells);
  }

  /// <summary>
  /// This is the same enumerator shape over shells.
  /// </summary>
  [ComImport]
  [Guid("95b23978-8f3e-4e05-a7ce-e44c19f7b3e0")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumShells
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrShell piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumShells pEnum);
  }

  /// <summary>
  /// This is the same enumerator shape over surface bodies.
  /// </summary>
  [ComImport]
  [Guid("f67315de-3b60-4f39-8301-9417f1f3380b")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IABrEnumSurfaceBodies
  {
    /// <summary>
    /// PreserveSig is not set on any of these enumerators, so Next throws on a failing HRESULT. A
    /// success code that signals the end never reaches the caller, so the end of the sequence must
    /// be read from pcFetched.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Next(
      [In]
      uint ulNum,
      [MarshalAs(UnmanagedType.Interface)]
      out IABrSurfaceBody piNext,
      out uint pcFetched);

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Skip(
      [In]
      uint ulNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Reset();

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Clone(
      [MarshalAs(UnmanagedType.Interface)]
      out IABrEnumSurfaceBodies pEnum);
  }
}
