using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    /// <summary>
    /// Members are laid out in DispId order and define the vtable order of this dual interface.
    /// Reordering or inserting members breaks binding to the native object.
    /// </summary>
    [ComImport]
    [Guid("083D61CC-86D3-4546-8091-6FC4B71CB39A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFaceUse
    {
        //
        // Summary:
        //     Returns the corresponding face
        [DispId(1)]
        IABrFace Face
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns the corresponding shell
        [DispId(2)]
        IABrShell Shell
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns the next faceuse in the coll
        [DispId(3)]
        IABrFaceUse Next
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Double returns 0 if face and faceuse are along the same direction else 1
        [DispId(6)]
        int IsOpposedToFace
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
    }

    [ComImport]
    [Guid("4AAB9BD0-65DD-4DE6-B5BF-26185C258967")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFaceUseColl : IEnumerable
    {
        //
        // Summary:
        //     double returns the count
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     Double returns the indexed element
        [DispId(0)]
        IABrFaceUse this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     The enumerator
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// This interface is IUnknown-based, so calls bind by vtable position only. Keep the
    /// declaration order exactly as it is.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("3C3F0C37-ED11-4F2E-AAA7-A507EE5CB606")]
    public interface IABrFaceUtility
    {
        //
        // Summary:
        //     calculates the centriod. This fx is very useful in setting Green's Theorem for
        //     a face
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CalculateCentroidPointForThisFaceCellBaseOnTesselation(out double pdCentroid);

        //
        // Summary:
        //     finds a point on the symmetric (Revolved) axis that is closest the centroid of
        //     the face cell
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FindPointOnAxisCloseToCentroidOfThisFaceCell(out int pbPointFound, out double ppdPointOnAxis);

        //
        // Summary:
        //     Gets neighboring face API
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNeighboringFaces([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl faceColl, [In] int considerVertices = 1);
    }

    [ComImport]
    [Guid("89D320E9-5A43-4FD5-991A-5FE00DCBA193")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrFacetedCurve
    {
        //
        // Summary:
        //     Gets the faceted curve info for this curve where getting info is when you need
        //     to get the total memory
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedCurveInfo(out int numVertices, out int numTopoIds);

        //
        // Summary:
        //     Gets the faceted curve data for this curve
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedCurveData([In] int numVertices, [In] int numTopoIds, out double pVertices, out double pTangents, out uint pTopoIds, out int pNumTopoIds);

        /// <summary>
        /// Sets the projection flag as a COM boolean held in an int. Calling code treats nonzero as
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectToUnderlyingGeometry([In] int bVal);

        /// <summary>
        /// Reads back the flag set through SetProjectToUnderlyingGeometry, as 0 or nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProjectToUnderlyingGeometry(out int pbVal);
    }

    [ComImport]
    [Guid("5AB74D3F-7804-47B1-83DC-7C658F72CA7D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFacetedCurveAuto
    {
        //
        // Summary:
        //     returns the number of vertices
        [DispId(1)]
        uint NumberOfVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     returns the number of topoids
        [DispId(2)]
        uint NumberOfTopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        //
        // Summary:
        //     This dispmethod evaluates a point at given param value
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsXYZ Evaluate([In] double dParamVal);
    }

    [ComImport]
    [Guid("E9709271-E1F9-476B-9FC0-BF5D03614D37")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrFacetedSurface
    {
        //
        // Summary:
        //     gets the faceted surface info
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedSurfInfo(out int numIndices, out int numVertices, out int numTopoIds);

        //
        // Summary:
        //     gets the faceted surface data
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFacetedSurfData([In] int numIndices, [In] int numVertices, [In] int numTopos, out int pIndices, out double pVertices, out double pNormals, out uint pTopoIds, out int pNumTopoIds);

        /// <summary>
        /// Same int-as-boolean projection flag as on IABrFacetedCurve.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetProjectToUnderlyingGeometry([In] int bVal);

        /// <summary>
        /// Reads back the flag set through SetProjectToUnderlyingGeometry, as 0 or nonzero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetProjectToUnderlyingGeometry(out int pbVal);

        //
        // Summary:
        //     subdivides the loop in the faceted surface and subtends angle at given subdivision
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SubdiviseLoops([In] int iNumSubdivision, [In] double dAngle);
    }

    [ComImport]
    [Guid("015FEB4F-0E28-4704-B2E0-563C6C84B522")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrFacetedSurfaceAuto
    {
        //
        // Summary:
        //     returns the number of indices
        [DispId(1)]
        uint NumberOfIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     returns the number of vertices
        [DispId(2)]
        uint NumberOfVertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        //
        // Summary:
        //     returns the number of topoids
        [DispId(3)]
        uint NumberOfTopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        //
        // Summary:
        //     returns indices coll
        [DispId(4)]
        IAnsUINTColl Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     returns vertices coll
        [DispId(5)]
        IAnsDoubleColl Vertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     returns normals coll
        [DispId(6)]
        IAnsDoubleColl Normals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     returns topoids coll
        [DispId(7)]
        IAnsUINTColl TopoIds
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("298ADB8C-4278-46CD-9632-B5BC46B38A0C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrLegacy
    {
        /// <summary>
        /// The interface is IUnknown-only, so these DispIds have no effect on vtable calls. Member
        /// order defines the slots, so do not reorder members.
        /// </summary>
        [DispId(1)]
        uint LegacyImp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            set;
        }
    }

    [ComImport]
    [Guid("6C68E2C8-9383-4377-8910-D656B0031104")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrLine
    {
        /// <summary>
        /// Both arrays must be allocated by the caller with at least 3 elements each; SizeConst = 3
        /// makes the marshaler copy back exactly three doubles per array, an x, y, z triple for the
        /// root point and for the direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLineData([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pRootPt, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pDirVector);
    }

    [ComImport]
    [Guid("3653BA69-C805-485D-885B-4EA06809B4A5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLineAuto
    {
        //
        // Summary:
        //     Returns the direction of the line.
        [DispId(1)]
        IAnsXYZ Direction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns the StartPoint of the line.
        [DispId(2)]
        IAnsXYZ StartPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns the EndPoint of the line.
        [DispId(3)]
        IAnsXYZ EndPoint
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [ComImport]
    [Guid("A79462B6-DF2F-4F40-8F43-199E2E59F32D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrLoop
    {
        //
        // Summary:
        //     Returns the connected edge uses of the loop. For an outer loop, an orientation
        //     of 1 indicates that the edge is counterclockwise, and an orientation of 0 indicates
        //     that the edge is clockwise.
        [DispId(1)]
        IABrEdgeUseColl EdgeUses
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Gets all the edges in this loop
        [DispId(2)]
        IABrEdgeColl Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns the associated face
        [DispId(3)]
        IABrFace Face
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Returns a value indicating whether the loop is an outer loop
        [DispId(4)]
        int IsOuterLoop
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        //
        // Summary:
        //     classification of the loop
        [DispId(5)]
        global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrFrameClass Classification
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        //
        // Summary:
        //     Gets the degenerate vertex if any
        [DispId(6)]
        IABrVertex DegenVertex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     An alternate way to get hold of the edges in the loop, normally only the edges
        //     in the front are returned.
        [DispId(7)]
        IABrOrientedCellColl OrientedEdges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     Algorithm to order the edges in the loop so indexing is possible along with
        //     edge along two directions (the topological direction and reverse topological
        //     direction)
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        IntPtr ReOrderEdgesInLoop();
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("2BB39D58-0F8A-4059-9A8B-7D340A2C0B36")]
    public interface IABrLoopColl : IEnumerable
    {
        //
        // Summary:
        //     double returns the count
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     Double returns the indexed element
        [DispId(0)]
        IABrLoop this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     The enumerator
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("F11C246E-F3AA-47F0-947D-E688F24C7188")]
    public interface IABrOrientedCell
    {
        //
        // Summary:
        //     Cell that is oriented
        [DispId(1)]
        object Cell
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        //
        // Summary:
        //     sense associated with the cell
        [DispId(2)]
        uint Sense
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("B66FAA1E-CB07-4F0C-B5B1-7D728818E96D")]
    public interface IABrOrientedCellColl : IEnumerable
    {
        //
        // Summary:
        //     double returns the count
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        //
        // Summary:
        //     Double returns the indexed element
        [DispId(0)]
        IABrOrientedCell this[[In] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        //
        // Summary:
        //     The enumerator
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        //
        // Summary:
        //     AddCell
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void AddCell([MarshalAs(UnmanagedType.Interface)] IABrOrientedCell piCell);
    }
}
