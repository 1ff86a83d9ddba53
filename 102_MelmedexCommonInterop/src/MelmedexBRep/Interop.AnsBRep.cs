/*
 * Declares the managed view of a set of COM interfaces for boundary-representation topology, so
 * .NET code can call objects implemented outside this assembly through runtime-callable wrappers.
 * A surface body exposes its shells, faces, edges and vertices as collections and reports mass
 * properties such as volume, area, centroid and inertia tensors. The collections can be counted,
 * indexed and walked with foreach. Topological cells link to uses and frames, which link back to
 * cells and onward through their Next properties, so traversal walks these references. Every
 * interface is ComImport, so the order of members in each declaration fixes its native slots and
 * must match the native interface.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// A dual interface: early-bound calls go through the vtable in declaration order, while
    /// late-bound clients use the DispId values, so both must stay in step with the native type.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("919d9d9d-c5be-4d5d-8b24-01fbe600ae1d")]
    public interface IABrSurfaceBody
    {
        [DispId(1)]
        uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(2)]
        IABrShellColl Shells { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IABrFaceColl Faces { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IABrEdgeColl Edges { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IABrVertexColl Vertices { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Kept as a raw int rather than bool, so no boolean conversion happens in marshaling and
        /// callers get whatever integer the native side returns.
        /// </summary>
        [DispId(6)]
        int IsSolid { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
        [DispId(7)]
        double Volume { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        [DispId(8)]
        eABrTopoType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        /// <summary>
        /// pulColors is passed as a pointer to its first element with a declared size of three, so
        /// callers supply a three-element uint array. The stream goes across as a bare IUnknown, so
        /// any COM object can be handed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void Draw([MarshalAs(UnmanagedType.IUnknown), In] object piGfxStream, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] uint[] pulColors, [In] uint ulFlags);
        [DispId(0x15)]
        IAnsXYZ Centroid { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A C# property cannot take an argument, so this accessor with a point parameter is a
        /// plain get_ method. The same holds for the Vertices2, Faces2 and Edges2 accessors below,
        /// which take a traversal type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTensor get_MomentsOfInertia([MarshalAs(UnmanagedType.Interface), In] IAnsXYZ piPoint);
        [DispId(0x17)]
        IAnsTensor MomentsOfInertiaPrincipalAxes { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x18)]
        IAnsDoubleColl PrincipalMomentsOfInertia { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x19)]
        double SurfaceArea { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x1a)]
        double Length { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; }
        /// <summary>
        /// The bool result uses the COM interop default for bool, VARIANT_BOOL, unlike the int
        /// returned by IsSolid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        bool IsEqual([MarshalAs(UnmanagedType.Interface), In] IABrSurfaceBody piOther, [In] double dTolerance);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrVertexColl get_Vertices2([In] AnsBRepTraversalType traversalType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrFaceColl get_Faces2([In] AnsBRepTraversalType traversalType);
        /// <summary>
        /// The decimal 30 equals 0x1E, so the three traversal accessors have dispatch ids 0x1C,
        /// 0x1D and 0x1E with no gap.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrEdgeColl get_Edges2([In] AnsBRepTraversalType traversalType);
    }

    [ComImport, Guid("710c0172-7fc1-489d-a1af-f25c2a29d692"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrSurfaceBodyColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// AddBody sits before the indexer even though its DispId is higher. Only declaration order
        /// decides the slot, so reordering these members would route every later call to the wrong
        /// native method.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void AddBody([MarshalAs(UnmanagedType.Interface)] IABrSurfaceBody piBody);
        /// <summary>
        /// DispId 0 marks the indexer as the default member, so late-bound clients can index the
        /// collection directly.
        /// </summary>
        [DispId(0)]
        IABrSurfaceBody this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is the standard new-enum id. The custom marshaler wraps the native
        /// IEnumVARIANT in an IEnumerator, and new hides IEnumerable.GetEnumerator, so foreach on
        /// this interface goes through this member.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// An IUnknown-only interface: calls bind purely by vtable order, and the DispIds play no part
    /// in dispatch.
    /// </summary>
    [ComImport, Guid("8e64af75-756a-40f3-9416-8a454611c683"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrTessellation
    {
        /// <summary>
        /// SizeParamIndex=0 makes the marshaler read the returned array's length from pulSize after
        /// the call. For example, a pulSize of 4 yields a four-element int[]. The native buffer is
        /// copied into that managed array and freed with CoTaskMemFree.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Indices([In, Out] ref uint pulSize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] out int[] ppiIndices);
        /// <summary>
        /// Points and normals both take their length from pulSize, so the two returned arrays
        /// always have the same number of elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Points([In, Out] ref uint pulSize, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] out float[] ppiPoints, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=0)] out float[] ppiNormals);
        /// <summary>
        /// Each ref parameter passes a single address, so buffers are handed over as ref array[0].
        /// The counts are the only sizes the native side receives, and normals share ulNumPoints
        /// with points.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTessellation([In] uint ulNumIndices, [In] ref int pIndices, [In] uint ulNumPoints, [In] ref float pPoints, [In] ref float pNormals);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTessellationInfo(out uint ulNumIndices, out uint ulNumPoints);
        /// <summary>
        /// Unlike Indices and Points, these arrays are allocated by the caller and carry no size
        /// attribute, so they must exist before the call. The counts from GetTessellationInfo are
        /// what this interface offers for sizing them, and both counts are passed in and read back.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTessellationData([In, Out] ref uint nIndices, [In, Out] ref uint nPtsNNorms, [Out, MarshalAs(UnmanagedType.LPArray)] int[] pIndices, [Out, MarshalAs(UnmanagedType.LPArray)] float[] pPoints, [Out, MarshalAs(UnmanagedType.LPArray)] float[] pNormals);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8d4728d6-0be2-43a5-9fbb-756040e82d7d")]
    public interface IABrTopoCell
    {
        [DispId(1)]
        uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// This is the byte count that GetRefKey expects. Read it first, then pass an array of that
        /// length together with the same size.
        /// </summary>
        [DispId(2)]
        uint RefKeySize { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void GetRefKey([In] uint ulKeySize, [MarshalAs(UnmanagedType.LPArray), Out] byte[] pKey);
        /// <summary>
        /// The size and the array travel separately, so the caller keeps them matching.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetRefKey([In] uint ulKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);
        /// <summary>
        /// Bound, Use and Frame are entry points into the linked IABrTopoUse and IABrTopoFrame
        /// chains, which lead back to cells through their Parent and Child properties.
        /// </summary>
        [DispId(5)]
        IABrTopoUse Bound { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        IABrTopoUse Use { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        IABrTopoFrame Frame { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(8)]
        int Dimension { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9)]
        eABrTopoType Type { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(10)]
        int Orientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [DispId(11)]
        IAnsBoundingBox RangeBox { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(12)]
        eABrCellStatus Status { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(13)]
        eABrCellClass CellClass { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(14)]
        IABrSurfaceBodyColl Bodies { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Despite the get_ name this returns void. The result is written into hitPnt, which the
        /// caller allocates with three elements; pnt and vec are read as three-element inputs and
        /// rad as a single float.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void get_HitDetect([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] pnt, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] vec, [In] float rad, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] hitPnt);
        /// <summary>
        /// Reads the three-element pnt and writes its result into the caller's three-element
        /// hitPnt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void get_ProjectTesselation([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] double[] pnt, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] hitPnt);

        /// <summary>
        /// The evaluator comes back through an out parameter rather than a return value;
        /// SetExternalGeomEvaluator below passes one in.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void GetExternalGeomEvaluator([MarshalAs(UnmanagedType.Interface)] out IABrEvaluator pExternalEval);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void SetExternalGeomEvaluator([In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator pExternalEval);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTopoCellUseCalssification([In] eABrUseClass eClass);
    }

    [ComImport, Guid("e8f3ad94-dc2b-43c7-aea8-5c238f9b39d6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrTopoCellColl : IEnumerable
    {
        /// <summary>
        /// Here GetEnumerator is declared first, so it takes the first slot after the IDispatch
        /// methods, unlike the body collection where it comes last. Each interface's order must
        /// match its own native layout.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParam);
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        IABrTopoCell this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// No member has a DispId: the interface is IUnknown-based, so declaration order alone maps
    /// members to native methods.
    /// </summary>
    [ComImport, Guid("7cc65b06-af5e-4c94-9ef1-91e7e8714e61"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrTopoCellIUO
    {
        /// <summary>
        /// The vertex-list and box arguments are single float references, so buffers are passed as
        /// ref array[0]. Their lengths are not carried in the signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProximityTest([In, MarshalAs(UnmanagedType.Interface)] IABrTopoCellIUO piOther, [In] uint ulFlags, [In] double dDistMax, [In] double dDistMin, [In] ref float pThisVertexList, [In] ref float pThisBox, [In] ref float pOtherVertexList, [In] ref float pOtherBox);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVertexList(out uint pVertList);
        /// <summary>
        /// The mark flag travels as a raw int in both directions, so SetIsMarked and GetIsMarked
        /// exchange it without boolean conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIsMarked([In] int bIsMarked);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetIsMarked(out int pbIsMarked);
        /// <summary>
        /// dMin and dMax are caller-allocated three-element arrays that the native side fills.
        /// IABrTopoCell.RangeBox returns an IAnsBoundingBox object instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRangeBox([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dMax);
    }

    /// <summary>
    /// Each use ties a Parent cell to a Child cell within a Frame. Loops over bounds or uses are
    /// written by repeatedly reading NextBound, NextBoundInFrame or NextUse.
    /// </summary>
    [ComImport, Guid("0a4467e5-6c8d-4813-b5ef-f6042d0952fa"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrTopoUse
    {
        [DispId(1)]
        IABrTopoCell Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IABrTopoCell Child { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IABrTopoFrame Frame { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        IABrTopoUse NextBound { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        IABrTopoUse NextBoundInFrame { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(6)]
        IABrTopoUse NextUse { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(7)]
        int Orientation { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(8)]
        eABrUseClass Classification { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(9)]
        eABrUseType Type { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// A frame hangs off a parent cell, exposes its first bounding use through Bound, and chains to
    /// further frames through NextFrame.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("906d58c1-ed12-429f-b342-8e052a6d958a")]
    public interface IABrTopoFrame
    {
        [DispId(1)]
        IABrTopoCell Parent { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        IABrTopoUse Bound { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IABrTopoFrame NextFrame { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(4)]
        eABrFrameClass Classification { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
