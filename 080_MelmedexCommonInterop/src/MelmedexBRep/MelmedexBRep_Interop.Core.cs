/*
 * Declares managed views of COM interfaces for a boundary-representation model: faces and face
 * uses, enumerators over vertices and topological cells, surface evaluators and an adaptor that
 * takes function pointers, faceted curves, and face collections. Every member is bodiless, so each
 * call goes to the native object, through vtable slots in declaration order or, on dual
 * interfaces, also by DispId through late binding. An IABrFace leads to its loops, edges,
 * vertices, shells, bodies and face uses, and the collections give indexed and foreach access to
 * their items. The missing-XML-documentation warning is turned off for these public members and
 * turned back on at the end.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using System.ComponentModel.Design;



    /// <summary>
    /// IUnknown-only interface, so calls bind to vtable slots in the order Next, Skip, Reset,
    /// Clone, and the DispId values do not choose the method; reordering these members changes
    /// which native function runs.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2d52b619-4651-41d3-8b62-5d8757ac5431")]
    public interface IABrEnumVertices
    {
        /// <summary>
        /// pcFetched reports how many items the callee delivered; a success code that is not S_OK
        /// does not throw, so the caller must read pcFetched rather than wait for an exception.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Next([In] uint ulNum, [Out(), MarshalAs(UnmanagedType.Interface)] out IABrVertex piNext, out uint pcFetched);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Reset();

        /// <summary>
        /// Clone hands back a second, separate enumerator interface through the out parameter.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clone([Out(), MarshalAs(UnmanagedType.Interface)] out IABrEnumVertices pEnum);

    }

    /// <summary>
    /// Dual interface: the same members are reachable through the vtable and through IDispatch,
    /// where the DispId numbers are the contract.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("97651e9e-727c-405a-9e6b-ebfdf4b3ee3c")]
    public interface IABrFaceUse
    {
        [DispId(1)]
        IABrFace Face { [DispId(1)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(2)]
        IABrShell Shell { [DispId(2)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Next yields another IABrFaceUse, so face uses can be walked one after another from this
        /// property.
        /// </summary>
        [DispId(3)]
        IABrFaceUse Next { [DispId(3)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Returned as a raw int with no bool marshaling, so callers test it against zero.
        /// </summary>
        [DispId(6)]
        int IsOpposedToFace { [DispId(6)]get; }
    }

    /// <summary>
    /// IUnknown-only with no DispIds, so only the declaration order of these three methods ties
    /// them to native slots.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1d46b3f7-61b2-4891-bf64-5844204a7938")]
    public interface IABrFaceUtility
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CalculateCentroidPointForThisFaceCellBaseOnTesselation(out double pdCentroid);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FindPointOnAxisCloseToCentroidOfThisFaceCell(out int pbPointFound, out double ppdPointOnAxis);
        /// <summary>
        /// considerVertices is a C# optional parameter; the default of 1 is compiled into each
        /// calling site, so changing it here only affects callers once they are recompiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetNeighboringFaces([Out(), MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl faceColl, [In] int considerVertices = 1);
    }

    /// <summary>
    /// Every array argument is sized by SizeConst, so the caller supplies arrays of exactly those
    /// lengths, two for parameter pairs and three for points, normals and box corners.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e84ec190-1f31-4d5a-ad0b-3c99a5261c4e")]
    public interface IABrEvaluator
    {
        /// <summary>
        /// st carries a two-value parameter pair; the callee fills the caller-allocated
        /// three-element dPnt, which must exist and have length 3 before the call.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]  double[] dPnt);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

        /// <summary>
        /// st is marked both In and Out, so the caller's two values are sent and the array is
        /// overwritten with what the callee writes; dSurfPnt receives the three-value point.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt, [Out(), In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Length([In] double s1 , [In] double s2, out double dLen);

        /// <summary>
        /// Both corner arrays are out-only and filled by the callee, so their prior contents are
        /// not sent.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

        /// <summary>
        /// Returns raw native addresses plus Int32 sizes instead of managed arrays; the caller
        /// reads the buffers with Marshal methods using those sizes, and no marshaling copies the
        /// data.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Tessellation(out Int32 piIndexArraySize, out IntPtr piIndexArray, out Int32 piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MassProp(out double dVol);




    };

    /// <summary>
    /// COM interop does not lay out inherited interface members, so the base IABrEvaluator members
    /// are declared again, in the same order, so that this vtable begins with the same slots; the
    /// setter methods then follow.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1dc6c230-3566-42d6-8b5e-027594c0f040")]
    public interface IABrEvaluatorAdaptor : IABrEvaluator
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Position([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]  double[] dPnt);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Normal([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dNormal);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Project([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dPnt, [Out(), In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] st, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dSurfPnt);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Length([In] double s1 , [In] double s2, out double dLen);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Range([Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMin, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dBoxMax);

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Tessellation(out Int32 piIndexArraySize, out IntPtr piIndexArray, out Int32 piPointsSize, out IntPtr pdPoints, out IntPtr pdNormals);

        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MassProp(out double dVol);

        /// <summary>
        /// Each setter takes an Int32 by reference, so the callee receives the address of the
        /// caller's 32-bit variable rather than its value.
        /// </summary>
        [DispId(1001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetDataPtr([In] ref Int32 dataPtr);

        [DispId(1002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetPositionFuncPtr([In] ref Int32 funcPtr);

        [DispId(1003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetNormalFuncPtr([In] ref Int32 funcPtr);

        [DispId(1004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetProjectFuncPtr([In] ref Int32 funcPtr);

        [DispId(1005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetLengthFuncPtr([In] ref Int32 funcPtr);

        [DispId(1006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRangeFuncPtr([In] ref Int32 funcPtr);

        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetTessellationFuncPtr([In] ref Int32 funcPtr);

        [DispId(1008)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetMassPropFuncPtr([In] ref Int32 funcPtr);
    };

    /// <summary>
    /// Same Next, Skip, Reset, Clone pattern as the vertex enumerator, yielding IABrTopoCell items.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("468336df-3e83-4178-8d08-03c899c82a6a")]
    public interface IABrEnumTopoCells
    {
        /// <summary>
        /// As with vertices, pcFetched tells how many cells came back, since a short fetch returns
        /// success without throwing.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Next([In] uint ulNum, [Out(), MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piCell, out uint pcFetched);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Skip([In] uint ulNum);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Reset();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clone([Out(), MarshalAs(UnmanagedType.Interface)] out IABrEnumTopoCells ppiEnumCells);
    }

    /// <summary>
    /// The four methods form two pairs: a count query followed by a data fetch, and a set and get
    /// of one int flag.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("ae9fb798-2d7a-4c0d-80a1-f386228f38cd")]
    public interface IABrFacetedCurve
    {
        /// <summary>
        /// The two counts returned here are the values passed back as the first two arguments of
        /// GetFacetedCurveData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetFacetedCurveInfo(out int numVertices, out int numTopoIds);

        /// <summary>
        /// pNumTopoIds receives a topology-id count from the callee, separate from the numTopoIds
        /// value passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetFacetedCurveData([In] int numVertices, [In] int numTopoIds, out double pVertices, out double pTangents, out UInt32 pTopoIds, out int pNumTopoIds);

        /// <summary>
        /// The flag is an int, not a bool, and GetProjectToUnderlyingGeometry reads back the same
        /// setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetProjectToUnderlyingGeometry([In] int bVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetProjectToUnderlyingGeometry(out int pbVal);
    }

    /// <summary>
    /// Dual counterpart for late-bound callers, exposing counts as UInt32 properties and point
    /// evaluation as a method.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("8f124b46-ad2b-4166-a8de-05009754f65d")]
    public interface IABrFacetedCurveAuto
    {
        [DispId(1)]
        UInt32 NumberOfVertices { [DispId(1)]get; }

        [DispId(2)]
        UInt32 NumberOfTopoIds { [DispId(2)]get; }

        /// <summary>
        /// Takes one parameter value and returns the result as an IAnsXYZ interface.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        IAnsXYZ Evaluate([In] double dParamVal);
    };

    /// <summary>
    /// Collection with a UInt32 Count, an indexer at DispId 0 so late-bound callers see it as the
    /// default member, and an enumerator for foreach.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("aa0ac00b-0d6d-428f-b944-86f99a535ad8")]
    public interface IABrFaceColl : IEnumerable
    {
        [DispId(1)]
        UInt32 Count { [DispId(1)]get; }

        /// <summary>
        /// AddFace is the only mutator shown here; IABrFaceUseColl exposes no counterpart.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void AddFace([MarshalAs(UnmanagedType.Interface)]IABrFace piFace);

        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrFace this[[In] uint lNum]{ [DispId(0)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// DISPID_NEWENUM plus EnumeratorToEnumVariantMarshaler wraps the native enumerator as an
        /// IEnumerator, and new hides IEnumerable.GetEnumerator so foreach uses this marshaled
        /// version.
        /// </summary>
        [DispId(DISPID.DISPID_NEWENUM)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
    }

    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("08e5c499-e526-4ab7-9a5b-5cd908569247")]
    public interface IABrFaceUseColl : IEnumerable
    {
        [DispId(1)]
        UInt32 Count { [DispId(1)]get; }

        /// <summary>
        /// The index is a uint, so a negative index cannot be passed.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrFaceUse this[[In] uint lNum]{ [DispId(0)][MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(DISPID.DISPID_NEWENUM)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// DispIds are not in ascending order here (22 sits between 41 and 42), but vtable slots follow
    /// declaration order, so new members go at the end and existing ones keep their place.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("1eb0c895-9701-4ffe-9332-2cc3471deb4e")]
    public interface IABrFace
    {
        [DispId(1)]
        UInt32 Id { [DispId(1)]get; }

        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrLoopColl Loops { [DispId(2)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrEdgeColl Edges { [DispId(3)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrVertexColl Vertices { [DispId(4)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrShell Shell { [DispId(5)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Body returns one IABrSurfaceBody, while Bodies at DispId 32 returns a collection.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrSurfaceBody Body { [DispId(6)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(7)]
        Int32 IsParamReversed { [DispId(7)]get; }

        [DispId(8)]
        eABrSurfaceType SurfaceType { [DispId(8)]get; }

        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrSurface Surface { [DispId(9)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBoundingBox RangeBox { [DispId(10)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// piExp is typed as object and marshaled as a bare IUnknown, so any COM object can be
        /// passed and the callee decides what it accepts.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ExportAsBody([In, MarshalAs(UnmanagedType.IUnknown)]object piExp);

        [DispId(32)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrSurfaceBodyColl Bodies { [DispId(32)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Declared as a method with two Int32 arguments rather than a property; both integers are
        /// forwarded to the callee without any check here.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrVertexColl get_HardPoints([In]Int32 iType1, [In]Int32 iType2);

        [DispId(34)]
        Double Area { [DispId(34)]get; }

        [DispId(35)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrShellColl Shells { [DispId(35)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(36)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrFaceUseColl FaceUses { [DispId(36)][return: MarshalAs(UnmanagedType.Interface)]get; }

        [DispId(41)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsXYZ Centroid { [DispId(41)][return: MarshalAs(UnmanagedType.Interface)]get; }

        /// <summary>
        /// Marshaled as IDispatch and typed object, so callers cast the result or use late binding
        /// to reach its members.
        /// </summary>
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object MomentsOfInertia { [DispId(22)][return: MarshalAs(UnmanagedType.IDispatch)]get; }

        /// <summary>
        /// Returns an int instead of a bool, while IsEqual below returns bool.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int HasTessellation();

        /// <summary>
        /// The bool return uses default bool marshaling, a four-byte value that is non-zero for
        /// true, and dTolerance is forwarded as given.
        /// </summary>
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IABrFace piOther, [In]double dTolerance);

        /// <summary>
        /// Returns the count as UInt32, like Id and the collection counts.
        /// </summary>
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        UInt32 GetNumberOfFacetNodes();
    }
}
#pragma warning restore 1591
