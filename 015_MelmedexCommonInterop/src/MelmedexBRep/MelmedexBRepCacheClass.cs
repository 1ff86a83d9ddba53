/*
 * Declares managed views of native COM objects: three IUnknown-based interfaces for NURBS surface
 * data, 2D ellipse curves and 2D NURBS curves, plus a creatable coclass wrapper for a BRep cache.
 * None of these members has a managed body. Each is an InternalCall stub, and the runtime marshals
 * every call into the native object's vtable slot or dispatch entry. Geometry values travel as the
 * idlDSGe point and vector structs. Bulk data travels either as marshaled arrays or as unmanaged
 * buffers the caller supplies, and cache entries are addressed by uint ids.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.idldsgelib;
using System.ComponentModel;
namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// The interface derives from IUnknown only, so its members bind to native vtable slots by
	/// declaration order. Inserting, removing or reordering any method or property here shifts
	/// every later slot, and calls then reach the wrong native function.
	/// </summary>
	[Guid("1f83390A-8897-437F-A197-8CE16018250B")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsNurbsSurfaceData
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_UFlags([In] int isClosedInU, [In] int isPeriodicInU, [In] int singularityInU);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_VFlags([In] int isClosedInV, [In] int isPeriodicInV, [In] int singularityInV);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_ControlPoints([In] uint numPoints, [In] uint numPointsInU, [In] uint numPointsInV, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] [In] idlDSGePoint3d[] controlPoints);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Weights([In] uint numPoints, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] [In] double[] weights);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_UKnots([In] uint numKnots, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] [In] double[] uKnotVector);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_VKnots([In] uint numKnots, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] [In] double[] vKnotVector);

		/// <summary>
		/// Setter-only properties become single property-put slots. With no getter, these values
		/// can be written through this interface but never read back.
		/// </summary>
		byte DegreeInU
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		double PeriodInU
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		double KnotToleranceInU
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		byte DegreeInV
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		double PeriodInV
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		double KnotToleranceInV
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}

	[Guid("32559105-f376-482b-8fd2-cbdb3f17e768")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSEllipseCurve2d
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateDSEllipseCurve2d();

		/// <summary>
		/// All seven values come back in one call as out parameters, so the caller needs no initial
		/// values for them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getEllipseData(
			[Out] out idlDSGePoint2d center,
			[Out] out idlDSGeVector2d normal,
			[Out] out idlDSGeVector2d xaxis,
			[Out] out idlDSGeVector2d yaxis,
			[Out] out double major,
			[Out] out double minor,
			[Out] out double leng);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCurveParameters([Out] out double s1, [Out] out double s2);

		/// <summary>
		/// Parameters marked both In and Out send the caller's struct in and copy the native writes
		/// back, so the caller passes an initialized variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateTangent([In] double sparm, [Out] [In] ref idlDSGePoint2d location, [Out] [In] ref idlDSGeVector2d tangent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateFirstDerivative([In] double sparm, [Out] [In] ref idlDSGeVector2d firstder);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateBinormal([In] double sparm, [Out] [In] ref idlDSGeVector2d biNormal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateSecondDerivative([In] double sparm, [Out] [In] ref idlDSGeVector2d firstDer, [Out] [In] ref idlDSGeVector2d secondDer);

		/// <summary>
		/// projectionPoint is passed by reference but marked In only, so the native side reads it
		/// and any change is not copied back. projectTol differs only by the trailing tolerance
		/// argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void project([In] double sparmGuess, [In] ref idlDSGePoint2d projectionPoint, [Out] out double sparmOfProjectedPoint, [Out] [In] ref idlDSGePoint2d projectedPoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void projectTol([In] double sparmGuess, [In] ref idlDSGePoint2d projectionPoint, [Out] out double sparmOfProjectedPoint, [Out] [In] ref idlDSGePoint2d projectedPoint, [In] double tolp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLength([In] double sparm1, [In] double sparm2, [Out] out double length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMinMaxBox([Out] [In] ref double box);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void initEllipseCurve([In] ref idlDSGePoint2d center, [In] ref idlDSGeVector2d normal, [In] ref idlDSGeVector2d xaxis, [In] ref idlDSGePoint2d thirdPoint, [In] double major, [In] double minor);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateLocation([In] double sparm, [Out] [In] ref idlDSGePoint2d location);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void setData([In] idlDSGePoint2d center, [In] idlDSGeVector2d xAxis, [In] double majRad, [In] double minRad);
	}

	/// <summary>
	/// Unlike the surface interface, bulk data here crosses as raw IntPtr buffers, so the marshaler
	/// neither allocates nor sizes them. The caller owns that unmanaged memory and keeps it alive
	/// and large enough for the duration of each call.
	/// </summary>
	[Guid("f57a776d-1597-4272-b154-1478064ea98a")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSNurbsCurve2d
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateDSNurbsCurve2d();

		/// <summary>
		/// This call returns only counts and flags, with no buffer arguments. Its nCtrls and nKnots
		/// can therefore be used to size the buffers passed to getBCurveData.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBCurveInfo([Out] out int nCtrls, [Out] out int nKnots, out int order, out int periodic, out int closed, out int cType, out int dim, out int rational);

		/// <summary>
		/// EditorBrowsable Never only hides the method from editor completion; it stays callable.
		/// nCtrls and nKnots are ref, so the caller's values go in and the native values come back.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void getBCurveData([Out] [In] ref int nCtrls, [Out] [In] ref int nKnots, out int order, out int periodic, out int closed, out int cType, out int dim, out int rational, [Out] [In] IntPtr knots, [Out] [In] IntPtr weights, [Out] [In] IntPtr ctrls);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void isPeriodic([Out] out int isPeriodic);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getCurveParameters([Out] out double s1, [Out] out double s2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateTangent([In] double s, [Out] [In] ref idlDSGePoint2d location, [Out] [In] ref idlDSGeVector2d tangent);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateFirstDerivative([In] double sparm, [Out] [In] ref idlDSGeVector2d der);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateBinormal([In] double sparm, [Out] [In] ref idlDSGeVector2d biNormal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateSecondDerivative([In] double sparm, [Out] [In] ref idlDSGeVector2d firstDer, [Out] [In] ref idlDSGeVector2d secondDer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void project([In] double sparmGuess, [In] ref idlDSGePoint2d projectionPoint, [Out] out double sparmOfProjectedPoint, [Out] [In] ref idlDSGePoint2d projectedPoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void projectTol([In] double sparmGuess, [In] ref idlDSGePoint2d projectionPoint, [Out] out double sparmOfProjectedPoint, [Out] [In] ref idlDSGePoint2d projectedPoint, [In] double tolp);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getLength([In] double sparm1, [In] double sparm2, [Out] out double length);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void getMinMaxBox([Out] [In] ref double box);

		/// <summary>
		/// The point data crosses as an IntPtr with nPt as its count, while the two end tangents
		/// are copied by value as structs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void fitNurbsThroughPoints([In] int nPt, [In] IntPtr pts, [In] idlDSGeVector2d endTangent1, [In] idlDSGeVector2d endTangent2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void fitNurbsToPointsParams([In] int nPt, [In] IntPtr pts, [In] IntPtr _params, [In] idlDSGeVector2d endTangent1, [In] idlDSGeVector2d endTangent2);

		/// <summary>
		/// The eight scalar arguments appear in the same order as the eight values getBCurveInfo
		/// and getBCurveData report. A curve's data read out that way can be passed straight back
		/// here together with its three buffers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void initNurbsCurve([In] int nCtrls, [In] int nKnots, [In] int order, [In] int isPeriodic, [In] int isClosed, [In] int cType, [In] int dim, [In] int rat, [In] IntPtr knots, [In] IntPtr weights, [In] IntPtr controlPoints);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void evaluateLocation([In] double sparm, [Out] [In] ref idlDSGePoint2d location);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void TrimNurbs2dCurve([In] idlDSGePoint2d trimPoint, [In] int LeaveBeginningSide);

		/// <summary>
		/// Both results come back as plain objects marshaled from IUnknown. To use them, the caller
		/// casts them to a managed COM interface, and that cast performs a QueryInterface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SplitNurbs2dCurve([Out] [In] [MarshalAs(UnmanagedType.IUnknown)] ref object BeginNurbs2d, [Out] [In] [MarshalAs(UnmanagedType.IUnknown)] ref object EndNurbs2d, [In] idlDSGePoint2d splitPoint);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void getFacetPoints([In] int nFacetsPerSegment, [In] int nSeg, [Out] [In] IntPtr points);

		/// <summary>
		/// numPointsOut is reported separately from the buffer, so the caller sizes the buffer
		/// before the call, using nPointsPerSegment and nSeg.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void evaluatePositionArray([In] int nPointsPerSegment, [In] int nSeg, [Out] [In] IntPtr points, [In] double smin, [In] double smax, out int numPointsOut);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetParameters([In] double smin, [In] double smax);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTightKnotTol();
	}

	/// <summary>
	/// ComImport with this Guid makes constructing the class create the COM object registered under
	/// that CLSID. ClassInterfaceType.None stops an extra class interface from being generated, so
	/// callers reach the object through IABrBRepCache. Each member is extern virtual, and the
	/// runtime forwards it to the native object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4DA098AD-FD89-4547-8048-DB56CDC347BE")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _MelmedexBRepCacheClass : IABrBRepCache
	{
		/// <summary>
		/// DispId values identify members for late-bound IDispatch callers, so each number stays
		/// fixed even where the sequence skips values.
		/// </summary>
		[DispId(1)]
		public extern virtual IABrBRepColl BReps
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The stream arrives as a bare IUnknown, so any COM object can be passed without a managed
		/// stream type. Save2 and Save3 take it the same way, with extra arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public extern virtual void Save([In] [MarshalAs(UnmanagedType.IUnknown)] object piStream);

		/// <summary>
		/// The id offset and the uint collection are passed through unchanged; the managed side
		/// does no checking.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public extern virtual void Resume([In] [MarshalAs(UnmanagedType.IUnknown)] object piStream, [In] uint ulIdOffset, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl brepOldRefToVerstionToNewRefId);

		/// <summary>
		/// IncrementRefs, DecrementRefs, Find, Remove, Mark and get_RefCount all take the uint id
		/// used with Add, and no range check happens on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public extern virtual void IncrementRefs([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public extern virtual void DecrementRefs([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IABrBRep Find([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IABrBRep Remove([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public extern virtual void Add([In] uint ulId, [In] [MarshalAs(UnmanagedType.Interface)] IABrBRep pBRep);

		/// <summary>
		/// bVal is a 32-bit int rather than a bool, like the flag arguments elsewhere in this file.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public extern virtual void Mark([In] uint ulId, [In] int bVal);

		/// <summary>
		/// This is declared as a method taking an id rather than as a property, so callers write
		/// get_RefCount(id).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public extern virtual uint get_RefCount([In] uint ulId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public extern virtual void Save2([In] [MarshalAs(UnmanagedType.IUnknown)] object piStream, [In] int bUsingCompression);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public extern virtual void Dump();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public extern virtual void Clean([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piAnsUINTColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public extern virtual uint FindId([MarshalAs(UnmanagedType.Interface)] [In] IABrBRep pBRep);

		/// <summary>
		/// This overload combines Save2's compression flag with a record-data collection passed as
		/// a typed COM interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public extern virtual void Save3([In] [MarshalAs(UnmanagedType.IUnknown)] object piStream, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRecordDataColl, [In] int bUsingCompression);

		/// <summary>
		/// Unlike the Save family, the stream here is typed as IAnsMultiplatformStream, so it is
		/// marshaled as that interface rather than as bare IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public extern virtual void SaveToMultiPlatformStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRecordDataColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public extern virtual void ResumeFromMultiPlatformStream([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

		/// <summary>
		/// The DS stream variants mirror the multiplatform pair: saving takes a record-data
		/// collection, while the matching resume call takes only the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		public extern virtual void SaveToDSStream([In] [MarshalAs(UnmanagedType.Interface)] IHasDSStream piStream, [In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piRecordDataColl);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public extern virtual void ResumeFromDSStream([In] [MarshalAs(UnmanagedType.Interface)] IHasDSStream piStream);
	}
}
