/*
 * Describes a COM edge object that can be called early bound through its vtable or late bound by
 * DispId. From an edge a caller reaches its topology: vertices, edge uses, faces and bodies. It
 * also exposes geometry: curve type and curve, parameter range, tangents and bounding box.
 * Measured values include length, centroid, moments and tolerance. Every getter and method maps to
 * a native call, and a failing HRESULT surfaces as an exception.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// For a dual interface, declaration order fixes the vtable slots used by early-bound calls,
  /// while the DispIds serve late-bound IDispatch callers, so both must stay in step with the
  /// native definition.
  /// </summary>
  [Guid("8ba9f0ba-7264-4f63-856f-28325ec845a6")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrEdge
  {
    [DispId(1)]
    uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(2)]
    IABrVertex StartVertex { [return: MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(3)]
    IABrVertex EndVertex { [return: MarshalAs(UnmanagedType.Interface)] [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(4)]
    IABrEdgeUseColl EdgeUses { [return: MarshalAs(UnmanagedType.Interface)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(5)]
    IABrFaceColl Faces { [return: MarshalAs(UnmanagedType.Interface)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// An int flag rather than a bool, so callers test it against zero.
    /// </summary>
    [DispId(6)]
    int IsParamReversed { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(7)]
    Melmedex.Common.Interop.MelmedexBRepTypes.eABrCurveType CurveType { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(8)]
    IABrCurve Curve { [return: MarshalAs(UnmanagedType.Interface)] [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(9)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox RangeBox { [return: MarshalAs(UnmanagedType.Interface)] [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(10)]
    IABrSurfaceBodyColl Bodies { [return: MarshalAs(UnmanagedType.Interface)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(11)]
    double Length { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(21)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Centroid { [return: MarshalAs(UnmanagedType.Interface)] [DispId(21), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Marshaled as IDispatch, so the value arrives as a late-bound object whose members this
    /// interface does not fix.
    /// </summary>
    [DispId(22)]
    object MomentsOfInertia { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(23)]
    double Tolerance { [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; [DispId(23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    /// <summary>
    /// Writes the minimum and maximum of the edge's parameter range into the two out arguments.
    /// </summary>
    [DispId(24)]
    void GetParamExtents(out double pMinParam, out double pMaxParam);
    [DispId(25)]
    int HasTessellation();
    /// <summary>
    /// The bool return uses the default four-byte Win32 BOOL marshaling, and dTolerance is handed
    /// to the native comparison.
    /// </summary>
    [DispId(26)]
    bool IsEqual(
        [param: In, MarshalAs(UnmanagedType.Interface)] IABrEdge piOther,
        [param: In] double dTolerance);
    /// <summary>
    /// Unlike StartVertex, this takes a traversal type, so the vertex returned can depend on the
    /// traversal chosen.
    /// </summary>
    [DispId(27)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IABrVertex get_StartVertex2([param: In] MelmedexBRepTypes.AnsBRepTraversalType traversalType);
    [DispId(28)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IABrVertex get_EndVertex2([param: In] MelmedexBRepTypes.AnsBRepTraversalType traversalType);
    /// <summary>
    /// piExp is typed as a plain IUnknown, so the signature does not restrict which COM object is
    /// passed.
    /// </summary>
    [DispId(29)]
    void ExportAsBody([param: In, MarshalAs(UnmanagedType.IUnknown)] object piExp);
    /// <summary>
    /// Marshaled as a fixed array of three doubles, one per coordinate component.
    /// </summary>
    [DispId(30)]
    double[] StartTangent { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(31)]
    double[] EndTangent { [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] [DispId(31), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

    [DispId(32)]
    uint GetNumberOfFacetNodes();
  }
}
