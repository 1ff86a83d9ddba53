/*
 * Declares the COM interfaces through which managed code reads topology and geometry from a native
 * boundary-representation component. Each member is an InternalCall stub, so no managed body runs
 * and every call is dispatched through the runtime's COM interop. IABrBRepUpdater answers topology
 * queries keyed by uint entity ids and returns id collections, counts, or per-index loop and shell
 * objects. Each geometry kind comes as a pair: an IUnknown interface that fills caller-allocated
 * arrays, and a dual Auto interface that exposes the same data as properties and collection
 * objects. Points and vectors travel as three-element double arrays.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The Guid must equal the native interface id, because casting a COM object to this type calls
	/// QueryInterface with it. For IUnknown interfaces, the declaration order of methods fixes
	/// their vtable slots, so reordering, inserting or removing a member misroutes every later
	/// call.
	/// </summary>
	[ComImport]
	[Guid("dd0aff53-bd87-431e-aba0-0c288c02046a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrBRepUpdater
	{
		/// <summary>
		/// Ids come back in a collection object rather than an array, so the caller never has to
		/// size a buffer for these topology queries.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeVertices([In] uint edgeId, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl edgeVertices);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEdgeFaces([In] uint edgeId, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl edgeFaces);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEntityOwnerBodies([In] uint entityId, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl bodies);
		/// <summary>
		/// Gives the count that bounds the index passed to GetFaceEdgeLoop; callers read the count
		/// first and then fetch loops one index at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumFaceEdgeLoops([In] uint faceId, out int numFaceLoops);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFaceEdgeLoop([In] uint faceId, [In] int index, [MarshalAs(UnmanagedType.IUnknown)] out object loopsInfo);
		/// <summary>
		/// Mirrors the loop pair above: this count bounds the index passed to GetVolumeShell, whose
		/// shellInfo is likewise a bare IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetNumVolumeShells([In] uint volumeId, out int numVolumeShells);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolumeShell([In] uint volumeId, [In] int index, [MarshalAs(UnmanagedType.IUnknown)] out object shellInfo);
		/// <summary>
		/// Both sizes are [In, Out], so values written by the native side are copied back to the
		/// caller. Both IntPtr buffers are marked [In] only, so the caller owns them and any change
		/// the callee makes to the pointers themselves is not returned. piEval is passed by ref and
		/// can be both supplied and replaced.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetGeomDetails([In] uint entityId, out MelmedexBRepTypes.eABrTopoType eType, [In, Out] ref int iSizeIntArray, [In] ref System.IntPtr iArray, [In, Out] ref int iSizeDblArray, [In] ref System.IntPtr dArray, [MarshalAs(UnmanagedType.Interface)] ref IABrEvaluator piEval);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetVolumeEdges([In] uint volumeId, [MarshalAs(UnmanagedType.Interface)] out AnsCoreObjects.IAnsUINTColl volEdges);
	}
	[ComImport]
	[Guid("b073e514-a2d6-4d0b-a04f-2fc3229af9cf")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrBSplineCurve
	{
		/// <summary>
		/// Booleans arrive as sbyte. pPlaneVector must be a caller-allocated array of three
		/// doubles. The pole and knot counts returned here are the values to use when sizing the
		/// arrays for GetBSplineData.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBSplineInfo(out uint pOrder, out uint pNumPoles, out uint pNumKnots, out sbyte pIsRational, out sbyte pIsClosed, out sbyte pIsPeriodic, out sbyte pIsPlanar, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pPlaneVector);
		/// <summary>
		/// These arrays carry no SizeConst or SizeParamIndex, so the marshaler passes whatever
		/// length the caller allocated. The counts are the only sizes the native side sees, so each
		/// array must be at least as large as the data it will write.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBSplineData([In] uint nPoles, [In] uint nKnots, [In] uint nWeights, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pPoles, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pKnots, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pWeights);
	}
	/// <summary>
	/// Dual interfaces also serve IDispatch callers, which bind by DispId. The properties still
	/// occupy vtable slots after the IDispatch methods, so both the ids and the order have to stay
	/// aligned with the native definition.
	/// </summary>
	[ComImport]
	[Guid("65226de3-9e84-4c2c-909b-23566d265d18")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrBSplineCurveAuto
	{
		[DispId(1)]
		uint Order { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Flags here are int, while IABrBSplineCurve reports the same kind of values as sbyte.
		/// </summary>
		[DispId(2)]
		int IsRational { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(3)]
		int IsClosed { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(4)]
		int IsPeriodic { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Poles, knots and weights are returned as collection objects instead of the caller-filled
		/// arrays used by GetBSplineData.
		/// </summary>
		[DispId(5)]
		AnsCoreObjects.IAnsDoubleColl Poles { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(6)]
		AnsCoreObjects.IAnsDoubleColl Knots { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(7)]
		AnsCoreObjects.IAnsDoubleColl Weights { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
	}
	[ComImport]
	[Guid("ef47994e-9d0f-493b-a06d-cb8af10ef771")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrBSplineSurface
	{
		/// <summary>
		/// Every SizeConst=2 array holds a pair of values, which lines up with the U and V
		/// properties of IABrBSplineSurfaceAuto. The rational and planar flags are single values
		/// because they describe the whole surface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBSplineInfo([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] uint[] pOrder, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] uint[] pNumPoles, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] uint[] pNumKnots, out sbyte pIsRational, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] sbyte[] pIsClosed, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] sbyte[] pIsPeriodic, out sbyte pIsPlanar);
		/// <summary>
		/// The knot counts for U and V are separate, but the poles are passed as one count and one
		/// array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBSplineData([In] uint nPoles, [In] uint nKnotsU, [In] uint nKnotsV, [In] uint nWeights, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pPoles, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pKnotsU, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pKnotsV, [Out, MarshalAs(UnmanagedType.LPArray)] double[] pWeights);
	}
	[ComImport]
	[Guid("e8f644e2-c141-4b72-88a0-c5e462604893")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrBSplineSurfaceAuto
	{
		[DispId(1)]
		uint OrderU { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(2)]
		uint OrderV { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(3)]
		int IsRational { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(4)]
		int IsClosedU { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(5)]
		int IsClosedV { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(6)]
		int IsPeriodicU { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(7)]
		int IsPeriodicV { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(8)]
		AnsCoreObjects.IAnsDoubleColl Poles { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(9)]
		AnsCoreObjects.IAnsDoubleColl KnotsU { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(10)]
		AnsCoreObjects.IAnsDoubleColl KnotsV { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(11)]
		AnsCoreObjects.IAnsDoubleColl Weights { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Pole counts per direction appear here as separate properties, whereas GetBSplineInfo
		/// returns them together in the two-element pNumPoles array.
		/// </summary>
		[DispId(12)]
		uint NumPolesInU { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(13)]
		uint NumPolesInV { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	[ComImport]
	[Guid("98ccc220-2f24-42e5-ae83-f3b767480f6c")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrCircle
	{
		/// <summary>
		/// The base point and axis vector each need a caller-allocated array of three doubles. The
		/// radius comes back as a scalar.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCircleData([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pBasePt, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pAxisVector, out double pRadius);
	}
	[ComImport]
	[Guid("abc19cea-0697-4716-9da7-9b2105deb4e1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrCircleAuto
	{
		[DispId(1)]
		AnsCoreObjects.IAnsXYZ Center { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(2)]
		AnsCoreObjects.IAnsXYZ Normal { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		double Radius { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Start and end points exist only on the automation side; IABrCircle.GetCircleData does
		/// not return them.
		/// </summary>
		[DispId(4)]
		AnsCoreObjects.IAnsXYZ StartPoint { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(5)]
		AnsCoreObjects.IAnsXYZ EndPoint { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
	}
	[ComImport]
	[Guid("6fcb7822-c8c5-48d0-9c5e-6fc77b77b2dc")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrCone
	{
		/// <summary>
		/// The expanding flag comes back as sbyte, like the other booleans in the IUnknown
		/// interfaces. The height is not part of this call and needs GetConeHeight.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetConeData([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pBasePoint, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pAxisVector, out double pRadius, out double pHalfAngle, out sbyte pIsExpanding);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetConeHeight(out double pHeight);
	}
	[ComImport]
	[Guid("79a3e865-1ab6-478a-b0d6-babcc5f82377")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrConeAuto
	{
		[DispId(1)]
		AnsCoreObjects.IAnsXYZ Axis { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(2)]
		AnsCoreObjects.IAnsXYZ Base { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		double HalfAngle { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(4)]
		int IsExpanding { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(5)]
		double Radius { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	[ComImport]
	[Guid("42b9e6a0-a4db-444b-b82f-9cc42e1ae00a")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrCurve
	{
		/// <summary>
		/// The interface id returned here can be compared with the Guid attributes in this
		/// namespace to pick the specific curve interface to query for.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCurveType(out System.Guid pIID);
		/// <summary>
		/// The bounding box comes back as two caller-allocated three-double arrays holding its
		/// minimum and maximum corners.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRangeBox([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pMinPt, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pMaxPt);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetEndPoints([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pStartPt, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pEndPt);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParamExtents(out double pMinParam, out double pMaxParam);
		/// <summary>
		/// Plain [In] and [Out] arrays marshal as pointers with no length, so nPoints is the only
		/// count the native side receives. Every output array must be allocated before the call,
		/// and [Out] copies the results back afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParamAtPoint([In] uint nPoints, [In] double[] pPoints, [In] double[] pGuessParams, [Out] double[] pMaxDeviations, [Out] double[] pParams, [Out] int[] pFlags);
		/// <summary>
		/// The counting rule from GetParamAtPoint applies here too: nParams governs how much is
		/// read from pParams and written into the caller-allocated pPoints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPointAtParam([In] uint nParams, [In] double[] pParams, [Out] double[] pPoints);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTangent([In] uint nParams, [In] double[] pPoints, [Out] double[] pTangents);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCurvature([In] uint nParams, [In] ref double pParams, out double pDirections, out double pCurvatures);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDerivatives([In] uint nParams, [In] ref double pParams, out double pFirstDerivs, out double pSecondDerivs, out double pThirdDerivs);
		/// <summary>
		/// Walks a given length along the curve from FromParam and returns the parameter reached.
		/// GetLengthAtParam performs the inverse measurement between two parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParamAtLength([In] double FromParam, [In] double Length, out double pParam);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLengthAtParam([In] double FromParam, [In] double ToParam, out double pLength);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetContinuity(out uint nLevel);
		/// <summary>
		/// The periodicity comes back as two doubles in a caller-allocated array, along with an
		/// sbyte singularity flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetParamAnomaly([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] pPeriodicity, out sbyte pIsSingular);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetGeometryForm(out uint pForm);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIsClosed(out sbyte pbIsClosed);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetEvaluateRealDerivatives([In] sbyte bVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFacetedFlag([In] int flag);
	}
	[ComImport]
	[Guid("682a91d8-3513-4099-91c0-9232213f3b6e")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IABrCylinder
	{
		/// <summary>
		/// Follows the same layout as the cone: a three-double base point and a three-double axis
		/// vector, with the height returned by a separate GetCylinderHeight call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCylinderData([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pBasePoint, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pAxisVector, out double pRadius);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCylinderHeight(out double pHeight);
	}
	[ComImport]
	[Guid("7b4affa3-6532-4b90-ad67-fa9caa047b4d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrCylinderAuto
	{
		[DispId(1)]
		AnsCoreObjects.IAnsXYZ Axis { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(2)]
		AnsCoreObjects.IAnsXYZ Base { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		double Radius { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
