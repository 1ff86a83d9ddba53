/*
 * Declares the COM interface through which managed code reads an edge: its vertices, the
 * edge-uses, faces and bodies that reference it, its curve, measured values and end tangents. The
 * native object implements every member. Early-bound calls go through vtable slots in declaration
 * order, so members must not be reordered, while the DispIds serve late-bound IDispatch callers of
 * this dual interface. Without PreserveSig, a failing HRESULT becomes a managed exception and the
 * native retval becomes the return value.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("0c20f49e-3809-4ad2-911b-837e0ea80019")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrEdge
	{
		[DispId(1)]
		uint Id
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		IABrVertex StartVertex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(3)]
		IABrVertex EndVertex
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		IABrEdgeUseColl EdgeUses
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		IABrFaceColl Faces
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returned as a raw 32-bit integer rather than bool, so the native value reaches the
		/// caller unconverted.
		/// </summary>
		[DispId(6)]
		int IsParamReversed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		MelmedexBRepTypes.eABrCurveType CurveType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		IABrCurve Curve
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(9)]
		IAnsBoundingBox RangeBox
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(10)]
		IABrSurfaceBodyColl Bodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(11)]
		double Length
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		[DispId(21)]
		IAnsXYZ Centroid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Marshalled as IDispatch and typed as object, so the caller must cast the result or use
		/// late binding to read it.
		/// </summary>
		[DispId(22)]
		object MomentsOfInertia
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// This is the only settable property in the interface; the In attribute sends the new
		/// value to the native side only.
		/// </summary>
		[DispId(23)]
		double Tolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			set;
		}

		/// <summary>
		/// Both bounds come back through out parameters from one native call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		void GetParamExtents(out double pMinParam, out double pMaxParam);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		int HasTessellation();

		/// <summary>
		/// The bool return uses default COM marshalling as a VARIANT_BOOL, and dTolerance is
		/// forwarded to the native comparison.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		bool IsEqual([In][MarshalAs(UnmanagedType.Interface)] IABrEdge piOther, [In] double dTolerance);

		/// <summary>
		/// Declared as a method rather than a property because it takes an argument; the traversal
		/// type is forwarded unchanged to the native getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IABrVertex get_StartVertex2([In] MelmedexBRepTypes.AnsBRepTraversalType traversalType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IABrVertex get_EndVertex2([In] MelmedexBRepTypes.AnsBRepTraversalType traversalType);

		/// <summary>
		/// piExp is passed as a bare IUnknown, so the managed signature accepts any COM-visible
		/// object without checking its type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void ExportAsBody([In][MarshalAs(UnmanagedType.IUnknown)] object piExp);

		/// <summary>
		/// The marshaller copies exactly three doubles from the native buffer into a new managed
		/// array.
		/// </summary>
		[DispId(30)]
		double[] StartTangent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			[return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
			get;
		}

		[DispId(31)]
		double[] EndTangent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		uint GetNumberOfFacetNodes();
	}
}
