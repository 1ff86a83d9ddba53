#pragma warning disable 1591

namespace Melmedex.Common.Interop.MelmedexBRep
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Calls on this interface go only through the vtable. No method uses PreserveSig, so the
    /// runtime treats each native return as an HRESULT and raises a failing HRESULT as an
    /// exception. Int or double results, such as from GetIsHighlyAccurate, come from the native
    /// out-and-retval parameter.
    /// </summary>
    [Guid("d00d191c-79d6-4fd4-8054-a33aa602855e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport()]
    public interface IABrSurface
    {
        /// <summary>
        /// The GUID comes back by value through the out parameter, so no caller buffer is needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSurfaceType([Out] out System.Guid pIID);
        
        /// <summary>
        /// Both arrays are allocated by the caller and must hold at least three doubles. SizeConst
        /// fixes the marshaled length at three, so the native side fills exactly three values in
        /// each array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRangeBox([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pMinPoint,
                         [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pMaxPoint);
        
        /// <summary>
        /// This follows the same caller-allocated pattern as GetRangeBox, but each array receives
        /// two values instead of three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetParamRangeRect([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pMinParm,
                               [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pMaxParm);
        
        /// <summary>
        /// This is a batch call. nPoints tells the native side how many entries to process, and the
        /// arrays declare no marshaling size. The caller must therefore allocate every input and
        /// output array large enough for nPoints entries. The width of each entry is fixed by the
        /// native side, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetParamAtPoint([In] uint nPoints, [In] double[] pPoints, [In] double[] pGuessParams,
                             [Out] double[] pMaxDeviations, [Out] double[] pParams, [Out] int[] pFlags);
        
        /// <summary>
        /// This uses the same batch convention as GetParamAtPoint. nParams counts the entries, and
        /// pPoints must be preallocated because an [Out] array is filled in place rather than
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPointAtParam([In] uint nParams, [In] double[] pParams, [Out] double[] pPoints);
        
        /// <summary>
        /// Normals are written into the caller's pNormals array in the same batch form, with
        /// nParams giving the entry count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNormal([In] uint nParams, [In] double[] pParams, [Out] double[] pNormals);
        
        /// <summary>
        /// Unlike the array-based batch calls, these parameters are single doubles passed by
        /// reference, so the native side receives a pointer to one managed double for each. Each
        /// out parameter likewise receives one double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTangents([In] uint nParams, [In] ref double pParams, [Out] out double pUTangents,
                         [Out] out double pVTangents);
        
        /// <summary>
        /// This uses the same by-reference single-double form as GetTangents, with three outputs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCurvatures([In] uint nParams, [In] ref double pParams, [Out] out double pMaxTangents,
                           [Out] out double pMaxCurvatures, [Out] out double pMinCurvatures);
        
        /// <summary>
        /// This uses the same by-reference single-double form as GetTangents, with seven separate
        /// out doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDerivatives([In] uint nParams, [In] ref double pParams, [Out] out double pUPartials,
                            [Out] out double pVPartials, [Out] out double pUUPartials, [Out] out double pUVPartials,
                            [Out] out double pVVPartials, [Out] out double pUUUPartials, [Out] out double pVVVPartials);
        
        /// <summary>
        /// The result comes back as one signed byte through pIsOnFace rather than as a Boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsParamOnFace([In] uint nParams, [In] ref double pParams, [Out] out sbyte pIsOnFace);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetArea([Out] out double pArea);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetContinuity([Out] out uint nLevel);
        
        /// <summary>
        /// This method mixes caller-allocated arrays with out counts. pPeriodicityU, pPeriodicityV,
        /// pSingularityU and pSingularityV must each be preallocated with at least two doubles.
        /// pnEndSingularityU and pnEndSingularityV come back as plain uints with no buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetParamAnomaly([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pPeriodicityU,
                             [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] pPeriodicityV,
                             [Out] out uint pnEndSingularityU,
                             [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]
                             double[] pSingularityU, [Out] out uint pnEndSingularityV,
                             [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)]
                             double[] pSingularityV);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetGeometryForm([Out] out uint pForm);
        
        /// <summary>
        /// The getter and setter use int rather than bool, so the value crosses the boundary as a
        /// 32-bit integer with no Boolean conversion. IsLengthParameterized and GetIsFlat return
        /// the same int form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIsHighlyAccurate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIsHighlyAccurate([In] int newVal);
        
        /// <summary>
        /// This returns a double through the native retval, whereas GetSHighCurvatures further down
        /// writes a single double through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double NumberOfSHighCurvatures();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsLengthParameterized();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        double NumberOfTHighCurvatures();
        
        /// <summary>
        /// The tolerance is an input only. This is a plain method rather than a C# property, so the
        /// value cannot be read back through this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProjectionTol([In] double newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LengthOfIsoline([In] int dir, [In] double parm1, [In] double parm2, [In] double parmconst,
                             [Out] out double length);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSHighCurvatures([Out] out double sHighs);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTHighCurvatures([Out] out double tHighs);
        
        /// <summary>
        /// pPoint must be a caller-allocated array of at least three doubles, which the native side
        /// fills in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPointOnSurface([Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pPoint);
        
        /// <summary>
        /// This is the point-based counterpart of GetNormal and uses the same batch convention,
        /// with nPoints as the entry count for both pPoints and pNormals.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetNormalAtPoint([In] uint nPoints, [In] double[] pPoints, [Out] double[] pNormals);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIsFlat();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UseGeneralCaseForCornerDerivatives([In] int newVal);
    }

    /// <summary>
    /// Early-bound calls use the vtable in declaration order, and late-bound callers reach the same
    /// members through the DispIds. Both the order and the DispId values must therefore stay in
    /// step with the native type.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("81461ee8-c658-429b-a043-42c86a60eb0f")]
    [ComImport]
    public interface IABrSurfaceBody
    {
        [DispId(1)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// Each collection property returns a native interface pointer marshaled as a COM
        /// interface, so the caller receives a runtime-callable wrapper around the native
        /// collection.
        /// </summary>
        [DispId(2)]
        IABrShellColl Shells
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        IABrFaceColl Faces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        IABrEdgeColl Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        IABrVertexColl Vertices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// IsSolid carries a 32-bit integer rather than a Boolean, unlike IsEqual further down,
        /// which returns bool.
        /// </summary>
        [DispId(6)]
        int IsSolid
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            get;
        }

        [DispId(7)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
        }

        /// <summary>
        /// The enum is defined in the MelmedexBRepTypes namespace and crosses the boundary as its
        /// underlying integer value.
        /// </summary>
        [DispId(8)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
        }
        
        /// <summary>
        /// The DispIds jump from 8 to 21 here. They only need to match the native dispatch table,
        /// not be contiguous.
        /// </summary>
        [DispId(21)]
        IAnsXYZ Centroid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(21)]
            get;
        }

        /// <summary>
        /// Because this value takes an argument, it is declared as a method with a get_ name rather
        /// than as a C# property. piPoint is passed as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(22)]
        IAnsTensor get_MomentsOfInertia([In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ piPoint);
        
        [DispId(23)]
        IAnsTensor MomentsOfInertiaPrincipalAxes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        IAnsDoubleColl PrincipalMomentsOfInertia
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        double SurfaceArea
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
        }

        [DispId(26)]
        double Length
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
            get;
        }

        /// <summary>
        /// In COM interop a bool return marshals as a VARIANT_BOOL by default, so this result is
        /// converted, unlike the raw int flags such as IsSolid. dTolerance is passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        bool IsEqual([In] [MarshalAs(UnmanagedType.Interface)] IABrSurfaceBody piOther, [In] double dTolerance);
        
        /// <summary>
        /// Each of the methods ending in 2 takes a traversal-type enum, which is why it is declared
        /// as a method. Each returns the same collection interface as the matching parameterless
        /// Vertices, Faces or Edges property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrVertexColl get_Vertices2(
                                     [In] Melmedex.Common.Interop.MelmedexBRepTypes.AnsBRepTraversalType traversalType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrFaceColl get_Faces2([In] Melmedex.Common.Interop.MelmedexBRepTypes.AnsBRepTraversalType traversalType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IABrEdgeColl get_Edges2([In] Melmedex.Common.Interop.MelmedexBRepTypes.AnsBRepTraversalType traversalType);
        
        /// <summary>
        /// This range box comes back as an IAnsBoundingBox object, whereas IABrSurface.GetRangeBox
        /// fills two caller-allocated arrays.
        /// </summary>
        [DispId(31)]
        IAnsBoundingBox RangeBox
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(31)]
            get;
        }
    }

    /// <summary>
    /// This dual collection also implements IEnumerable, so C# foreach works over it through the
    /// enumerator declared below.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("aa754e31-cb00-4536-9a71-daed1e2750fa")]
    [ComImport]
    public interface IABrSurfaceBodyColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }
        
        /// <summary>
        /// AddBody marshals piBody as a COM interface pointer and returns nothing. A failure
        /// therefore surfaces only as an exception raised from the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddBody([MarshalAs(UnmanagedType.Interface)] IABrSurfaceBody piBody);
        
        /// <summary>
        /// DispId 0 marks the indexer as the default member, so late-bound callers can index the
        /// collection directly. lNum is an unsigned index whose base is set by the native
        /// collection.
        /// </summary>
        [DispId(0)]
        IABrSurfaceBody this[[In] uint lNum]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the native
        /// IEnumVARIANT as a System.Collections.IEnumerator. The new modifier hides the inherited
        /// IEnumerable.GetEnumerator, so foreach on this interface binds to this COM-backed
        /// version.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Like IABrSurface, this interface is IUnknown-only, so the DispIds on its methods play no
    /// part in calls made through the vtable.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7501b356-794e-44b4-bcc4-8bf9aec75201")]
    [ComImport]
    public interface IABrTessellation
    {
        /// <summary>
        /// pulSize is in-out, and SizeParamIndex = 0 ties the returned array's length to its value
        /// after the call. The native side allocates the buffer, and the marshaler builds a managed
        /// int[] of that length and frees the native memory. For example, if pulSize comes back as
        /// 36, ppiIndices has 36 elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Indices([In] [Out] ref uint pulSize,
                     [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out int[] ppiIndices);
        
        /// <summary>
        /// Both arrays take their length from the same pulSize, so ppiPoints and ppiNormals always
        /// come back with equal element counts. For example, if pulSize is returned as 30, each
        /// array holds 30 floats.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Points([In] [Out] ref uint pulSize,
                    [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out float[] ppiPoints,
                    [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] out float[] ppiNormals);
        
        /// <summary>
        /// pIndices, pPoints and pNormals are each passed by reference to a single location, so the
        /// native side gets a pointer to that one int or float. The counts ulNumIndices and
        /// ulNumPoints travel separately by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetTessellation([In] uint ulNumIndices, [In] ref int pIndices, [In] uint ulNumPoints,
                             [In] ref float pPoints, [In] ref float pNormals);
        
        /// <summary>
        /// This reports the index and point counts without copying any data, which lets a caller
        /// size the arrays for GetTessellationData before calling it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void GetTessellationInfo([Out] out uint ulNumIndices, [Out] out uint ulNumPoints);
        
        /// <summary>
        /// Here the caller owns the buffers. The arrays carry no size attribute, so they must
        /// already be allocated. The counts nIndices and nPtsNNorms are passed in and may come back
        /// changed. pPoints and pNormals share the single nPtsNNorms count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void GetTessellationData([In] [Out] ref uint nIndices, [In] [Out] ref uint nPtsNNorms,
                                 [Out] [MarshalAs(UnmanagedType.LPArray)] int[] pIndices,
                                 [Out] [MarshalAs(UnmanagedType.LPArray)] float[] pPoints,
                                 [Out] [MarshalAs(UnmanagedType.LPArray)] float[] pNormals);
    }

    /// <summary>
    /// The DispIds on this dual interface start at 1, skip 2 to 4 and later jump to 103. Each must
    /// match the native dispatch table, while the member order fixes the vtable slots.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("ecf0e284-1c26-46c6-be00-7ec0315ee7ef"), ComImport]
    public interface IABrTopoCell
    {
        [DispId(1)]
        uint Id
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [DispId(5)]
        IABrTopoUse Bound
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
        }

        [DispId(6)]
        IABrTopoUse Use
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        IABrTopoFrame Frame
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(7)]
            get;
        }

        [DispId(8)]
        int Dimension
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
            get;
        }

        [DispId(9)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
            get;
        }

        [DispId(10)]
        int Orientation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
        }

        [DispId(11)]
        IAnsBoundingBox RangeBox
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(11)]
            get;
        }

        [DispId(12)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrCellStatus Status
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }

        [DispId(13)]
        Melmedex.Common.Interop.MelmedexBRepTypes.eABrCellClass CellClass
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
        }

        [DispId(14)]
        IABrSurfaceBodyColl Bodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(14)]
            get;
        }

        /// <summary>
        /// This is a void method despite its get_ name. pnt and vec are input arrays of three
        /// doubles, and rad crosses as a 32-bit float rather than a double. hitPnt is a
        /// caller-allocated three-double array that the native side fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void get_HitDetect(
                           [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt,
                           [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] vec, [In] float rad,
                           [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hitPnt);

        /// <summary>
        /// This takes one three-double input point and fills a caller-allocated three-double
        /// hitPnt. There is no count parameter, so each call handles one point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void get_ProjectTesselation(
                                    [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt,
                                    [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hitPnt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void SetTopoCellUseCalssification([In] Melmedex.Common.Interop.MelmedexBRepTypes.eABrUseClass eClass);
        
        /// <summary>
        /// This extends get_HitDetect with a second caller-allocated three-double output,
        /// hitNormal, so both output arrays must be allocated before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void get_HitDetectNormal(
                                 [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pnt,
                                 [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] vec, [In] float rad,
                                 [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hitPnt,
                                 [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] hitNormal);
    }

    /// <summary>
    /// This has the same collection shape as IABrSurfaceBodyColl, except that Add is declared after
    /// the enumerator with DispId 11. Its vtable slot therefore follows GetEnumerator.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("977f702d-f99c-4b05-b577-fb0a49de6919")]
    [ComImport]
    public interface IABrTopoCellColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        [DispId(0)]
        IABrTopoCell this[[In] uint lNum]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParam);
    }
}
