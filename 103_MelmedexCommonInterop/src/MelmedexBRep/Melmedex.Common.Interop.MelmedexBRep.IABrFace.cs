/*
 * Declares a dual COM interface for one face of a boundary representation. It exposes the face's
 * topology (loops, edges, vertices, owning shell and body, face uses), its surface and bounding
 * box, and measured quantities such as area, centroid and moments of inertia. Being
 * InterfaceIsDual, it can be called through the vtable, where member order fixes the slot. It can
 * also be late-bound through IDispatch, where the DispId values are used instead.
 */
using Melmedex.Common.Interop.MelmedexBRepTypes;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("1d0e1bf2-107d-4185-8b68-2f13a1df4364")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IABrFace
{
    [System.Runtime.InteropServices.DispId(1)]
    uint Id { get; }

    [System.Runtime.InteropServices.DispId(2)]
    IABrLoopColl Loops { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(3)]
    IABrEdgeColl Edges { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(4)]
    IABrVertexColl Vertices { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(5)]
    IABrShell Shell { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(6)]
    IABrSurfaceBody Body { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Declared as int rather than bool, so no VARIANT_BOOL conversion is applied to this flag.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    int IsParamReversed { get; }

    [System.Runtime.InteropServices.DispId(8)]
    eABrSurfaceType SurfaceType { get; }

    [System.Runtime.InteropServices.DispId(9)]
    IABrSurface Surface { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(10)]
    IAnsBoundingBox RangeBox { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(31)]
    void ExportAsBody([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piExp);

    [System.Runtime.InteropServices.DispId(32)]
    IABrSurfaceBodyColl Bodies { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(33)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IABrVertexColl get_HardPoints([System.Runtime.InteropServices.In()] int iType1, [System.Runtime.InteropServices.In()] int iType2);

    [System.Runtime.InteropServices.DispId(34)]
    double Area { get; }

    [System.Runtime.InteropServices.DispId(35)]
    IABrShellColl Shells { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(36)]
    IABrFaceUseColl FaceUses { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    [System.Runtime.InteropServices.DispId(41)]
    IAnsXYZ Centroid { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// DispId 22 sits out of numeric order; vtable calls depend only on the declaration position,
    /// while late-bound calls use the DispId.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    object MomentsOfInertia { [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

    [System.Runtime.InteropServices.DispId(42)]
    int HasTessellation();

    /// <summary>
    /// Returns bool, which COM interop marshals as VARIANT_BOOL by default, unlike the int flags
    /// elsewhere on this interface; dTolerance is passed by value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(43)]
    bool IsEqual([System.Runtime.InteropServices.In()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IABrFace piOther, [System.Runtime.InteropServices.In()] double dTolerance);

    [System.Runtime.InteropServices.DispId(44)]
    uint GetNumberOfFacetNodes();
}
