/*
 * Wraps a write-only COM object that receives a NURBS curve definition piece by piece: closure and
 * periodicity flags, control points, weights, knots, degree, period and knot tolerance. Each piece
 * has its own setter, and nothing can be read back through this type.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), 
	 Guid("117543f7-9e09-4147-b90b-70a65a80dca1")]
	public class _MelmedexNurbsCurveDataClass : IAnsNurbsCurveData
	{
		/// <summary>
		/// The flags are 32-bit ints rather than bools, so they are passed to the native side as
		/// plain integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Flags([In] int isClosed, [In] int isPeriodic, [In] int singularity);
		/// <summary>
		/// SizeParamIndex = 0 names numPoints as the array's length, so the count and the array
		/// length are meant to agree.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ControlPoints([In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] Melmedex.Common.Interop.idldsgelib.idlDSGePoint3d[] controlPoints);
		/// <summary>
		/// The weight count is named numPoints, the same name set_ControlPoints uses for its count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Weights([In] uint numPoints, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] weights);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Knots([In] uint numKnots, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] double[] knotVector);
		/// <summary>
		/// The properties have setters only, so reading them does not compile. Degree is a byte,
		/// which limits it to 0–255.
		/// </summary>
		public virtual extern byte Degree {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double Period {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
		public virtual extern double KnotTolerance {[MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;}
	}
}
