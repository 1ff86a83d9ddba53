using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.MelmedexBRepTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// Managed view of a kernel face; the GUID and every DispId must match the native type library,
    /// since late-bound callers dispatch by these numbers rather than by member order.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("26b7e450-36f4-4aaf-bba4-1a9135835069")]
    public interface IABrFace
    {
        [DispId(1)] // [id(0x00000001), helpstring("Retrieves the unique ID")]
        uint Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)] // [id(0x00000002), helpstring("Loops property")]
        IABrLoopColl Loops { [DispId(2)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)] // [id(0x00000003), helpstring("Edges property")]
        IABrEdgeColl Edges { [DispId(3)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)] // [id(0x00000004), helpstring("Vertices property")]
        IABrVertexColl Vertices { [DispId(4)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)] // [id(0x00000005), helpstring("Shell property")]
        IABrShell Shell { [DispId(5)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(6)] // [id(0x00000006), helpstring("Body property")]
        IABrSurfaceBody Body { [DispId(6)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Comes back as an int flag rather than a bool, so test against zero instead of comparing
        /// with true.
        /// </summary>
        [DispId(7)] // [id(0x00000007), helpstring("Parameter direction relative to the surface")]
        int IsParamReversed { [DispId(7)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)] // [id(0x00000008), helpstring("Surface type of the face.")]
        eABrSurfaceType SurfaceType { [DispId(8)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(9)] // [id(0x00000009), helpstring("Returns the underlying surface for this face.")]
        IABrSurface Surface { [DispId(9)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(10)] // [id(0x0000000A), helpstring("Obtain the minimum and maximum ranges (in the X, Y and Z directions) for this face.")]
        IAnsBoundingBox RangeBox { [DispId(10)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Takes the exporter as IUnknown, so any COM object can be passed here and the native side
        /// decides whether it accepts it.
        /// </summary>
        [DispId(31)] // [id(0x0000001F), helpstring("Exports the cells as a separate body.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportAsBody([In, MarshalAs(UnmanagedType.IUnknown)] object piExp);

        [DispId(32)] // [id(0x00000020), helpstring("Bodies property")]
        IABrSurfaceBodyColl Bodies { [DispId(32)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Exposed as a method because the property takes two arguments, which a C# property can't
        /// declare; both ints pass straight through to the native getter.
        /// </summary>
        [DispId(33)] // [id(0x00000021), helpstring("HardPoints property")]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IABrVertexColl get_HardPoints([In] int iType1, [In] int iType2);

        [DispId(34)] // [id(0x00000022), helpstring("Area property")]
        double Area { [DispId(34)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(35)] // [id(0x00000023), helpstring("Shells property")]
        IABrShellColl Shells { [DispId(35)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(36)] // [id(0x00000024), helpstring("FaceUses property")]
        IABrFaceUseColl FaceUses { [DispId(36)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(41)] // [id(0x00000029), helpstring("Obtains the coordinates (x, y and z) of the cell's centroid.")]
        IAnsXYZ Centroid { [DispId(41)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as a plain IDispatch object, so callers must cast or late-bind it to reach its
        /// members.
        /// </summary>
        [DispId(22)] // [id(0x00000016), helpstring("MomentsOfInertia property")]
        object MomentsOfInertia { [DispId(22)][return: MarshalAs(UnmanagedType.IDispatch)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returns an int, 1 or 0, not a bool; callers should test against zero.
        /// </summary>
        [DispId(42)] // [id(0x0000002A), helpstring("Returns 1 if this face has tessellation, and 0 if not.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int HasTessellation();

        /// <summary>
        /// Unlike the int flags on this face, this marshals as a bool, so the two conventions must
        /// not be mixed when adding members.
        /// </summary>
        [DispId(43)] // [id(0x0000002B), helpstring("Tests whether the passed in face has the same underlying topology as the current face.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IABrFace piOther, [In] double dTolerance);

        [DispId(44)] // [id(0x0000002C), helpstring("Returns the number of the nodes that the facets of the face have.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint GetNumberOfFacetNodes();
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// Collection indices are unsigned, so a negative index can't be passed without an explicit
    /// cast.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("cde7c5df-2f0a-4a12-bce6-a33aaa0094d4")]
    public interface IABrFaceColl : IEnumerable
    {
        [DispId(1)] // [id(0x00000001), helpstring("Gets a number of the items in the collection.")]
        uint Count { [DispId(1)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)] // [id(0x00000002), helpstring("Appends an object to the end of the collection.")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddFace([MarshalAs(UnmanagedType.Interface)] IABrFace piFace);
        
        [DispId(0)] // [id(0x00000000), helpstring("Accesses an item in the collection.")]
        IABrFace this[[In] uint lNum] { [DispId(0)][return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId -4 is the standard COM enumerator slot; the custom marshaler wraps the native
        /// IEnumVARIANT so foreach works from managed code, and removing it would break
        /// enumeration.
        /// </summary>
        [DispId(-4)]  // [id(0xFFFFFFFC), helpstring("This is an enumeration interface")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("41538331-53b2-446a-9609-2dbf943188c2")]
    public interface IABrFaceUse
    {
        [DispId(1)] // [id(0x00000001), helpstring("Face associated with the cell.")]
        IABrFace Face
        {
            [DispId(1)][return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)] // [id(0x00000002), helpstring("Shell associated with the cell.")]
        IABrShell Shell
        {
            [DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)] // [id(0x00000003), helpstring("Next property")]
        IABrFaceUse Next
        {
            [DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns 1 when the use runs opposite to its face and 0 when it matches, so test against
        /// zero.
        /// </summary>
        [DispId(6)] // [id(0x00000006), helpstring("Returns 1 if the sense of the face use is reversed with respect to the face; returns 0 if it is the same.")]
        int IsOpposedToFace
        {
            [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("432752f0-cd95-4a25-adb1-7fe35410bf86")]
    public interface IABrFaceUseColl : IEnumerable
    {
        [DispId(1)] // [id(0x00000001), helpstring("Item's count in the collection.")]
        uint Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(0)] // [id(0x00000000), helpstring("Access an item in the collection.")]
        IABrFaceUse this[[In] uint lNum]
        {
            [DispId(0)][return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Same enumerator-slot wiring as the face collection; foreach depends on the custom
        /// marshaler.
        /// </summary>
        [DispId(-4)] // [id(0xFFFFFFFC), helpstring("This is an enumeration interface")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// IUnknown-only interface: there is no dispatch, so the declaration order of these methods
    /// must match the native vtable exactly.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7342ba5c-fabe-414f-8abf-abb0a2f18d9d")]
    public interface IABrFaceUtility
    {
        /// <summary>
        /// The caller allocates the output array; the native side writes into it without knowing
        /// its length, so pass at least three doubles for a point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CalculateCentroidPointForThisFaceCellBaseOnTesselation([Out, MarshalAs(UnmanagedType.LPArray)] double[] pdCentroid);

        /// <summary>
        /// pbPointFound is an int flag; read the point array only when it is nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindPointOnAxisCloseToCentroidOfThisFaceCell(out int pbPointFound, [Out, MarshalAs(UnmanagedType.LPArray)] double[] ppdPointOnAxis);

        /// <summary>
        /// By default vertices are taken into account when finding neighbours; pass 0 to leave them
        /// out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNeighboringFaces([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl faceColl, [In] int considerVertices = 1);
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// The vtable order is fixed by the native side, so reordering these methods would call the
    /// wrong entries.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f79cb07b-4680-4cb6-a16d-a1640e45cf80")]
    public interface IABrFacetedCurve
    {
        /// <summary>
        /// Call this first; the counts it returns size the data request in GetFacetedCurveData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedCurveInfo(out int numVertices, out int numTopoIds);

        /// <summary>
        /// Each array is declared as a single out double, so only the first element crosses the
        /// boundary; pass the counts read from GetFacetedCurveInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedCurveData([In] int numVertices, [In] int numTopoIds, out double pVertices, out double pTangents, out uint pTopoIds, out int pNumTopoIds);

        /// <summary>
        /// bVal is an int flag where nonzero enables projection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectToUnderlyingGeometry([In] int bVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProjectToUnderlyingGeometry(out int pbVal);
    }
}
namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7e0d66e2-551c-48ac-8b63-0b52f830d08e")]
    public interface IABrFacetedCurveAuto
    {
        [DispId(1)] // [id(0x00000001), helpstring("Read only property for number of vertices")]
        uint NumberOfVertices
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)] // [id(0x00000002), helpstring("Read-only property for number of ids")]
        uint NumberOfTopoIds
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)] // [id(0x00000003), helpstring("Returns IAnsXYZ")]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IAnsXYZ Evaluate([In] double dParamVal);
    }
}
