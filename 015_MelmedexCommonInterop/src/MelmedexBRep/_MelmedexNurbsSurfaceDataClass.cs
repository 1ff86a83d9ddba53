/*
 * Wraps a write-only COM object that receives a NURBS surface definition. Flags, knots, degree,
 * period and knot tolerance are set separately for the U and V directions, while control points
 * and weights are set once for the whole surface. No member returns data.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), 
	 Guid("5aad5eb7-0bf6-4be9-943c-588a88f953a7")]
	public class _MelmedexNurbsSurfaceDataClass : IAnsNurbsSurfaceData
	{
		/// <summary>
		/// set_UFlags and set_VFlags each take three ints, one call per direction.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_UFlags([In] int isClosedInU, [In] int isPeriodicInU, [In] int singularityInU);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_VFlags([In] int isClosedInV, [In] int isPeriodicInV, [In] int singularityInV);
		/// <summary>
		/// SizeParamIndex = 0 ties the array length to numPoints. numPointsInU and numPointsInV are
		/// passed as separate values and play no part in sizing the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ControlPoints([In] uint numPoints, [In] uint numPointsInU, [In] uint numPointsInV, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] Melmedex.Common.Interop.idldsgelib.idlDSGePoint3d[] controlPoints);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Weights([In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] weights);
		/// <summary>
		/// The U and V knot vectors are passed in separate calls, each with its own count taken as
		/// the array length.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_UKnots([In] uint numKnots, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] uKnotVector);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_VKnots([In] uint numKnots, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] vKnotVector);
		/// <summary>
		/// All six properties have setters only, in U/V pairs. The degrees are bytes, which limits
		/// them to 0–255.
		/// </summary>
		public virtual extern byte DegreeInU {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double PeriodInU {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double KnotToleranceInU {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern byte DegreeInV {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double PeriodInV {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double KnotToleranceInV {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
	}
}
