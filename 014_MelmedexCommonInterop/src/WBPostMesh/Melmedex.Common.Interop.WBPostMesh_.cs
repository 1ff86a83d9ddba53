/*
 * Declares managed wrappers for two COM coclasses, each identified by the Guid in its attributes,
 * so .NET code can create them with new and reach their members through the interfaces they
 * implement. Every member is extern with InternalCall, so each call goes through the runtime's COM
 * interop marshaling; no member has a C# body. The locator class has setters for mesh objects,
 * ray, path and box hit-detection calls, trace and timing-log members, and per-body settings. The
 * synchronizer class returns an IWBPostLock. The marshaling attributes on each parameter set how
 * values cross into native code, so editing them changes the native contract.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostMesh
{
	/// <summary>
	/// With ComImport, FCanCreate lets callers construct the coclass with new, which activates the
	/// COM object named by the Guid. ClassInterface None means no class interface is generated, so
	/// clients reach these members through IWBMeshLocator. DispIds 1 through 31 are each used
	/// exactly once below.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("08969047-08d0-40cf-8b4d-2146133de33b")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBMeshLocatorClass : IWBMeshLocator
	{
		/// <summary>
		/// Write-only, since there is no getter; the value is handed to native code as an IDispatch
		/// pointer.
		/// </summary>
		[DispId(1)]
		public virtual extern object Mesh
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The IntPtr is passed by value, so [Out] cannot change the pointer the caller holds:
		/// results land in memory that pointer refers to, and nHits comes back on its own. Each ref
		/// int and ref double parameter reaches native code as a pointer to that value.
		/// </summary>
		[DispId(2)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectPathPlot([In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness, [In] int nPoints, [In] ref double pPoints, out int nHits, [Out] IntPtr pathHDArr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void HitDetectRay([In] ref double pRay, [In] int iUseSegment, [In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness, out int nHits, [Out] IntPtr pathHDArr);

		/// <summary>
		/// Unlike the IntPtr variants, hits come back in a managed RayHDInfo_ array whose
		/// marshaling declares a constant size of two elements, and no hit-count out parameter is
		/// returned.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectRay2([In] int iOptions, [In] ref double pRay, [In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

		/// <summary>
		/// Every parameter here is input, including the RayHDInfo_ passed by ref together with the
		/// nHits count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Trace_AddHitDetectInfo([In] int iType, [In] ref double pRay, [In] int iUseSegment, [In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness, [In] int nHits, [In] ref RayHDInfo_ pathHDArr);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Trace_ClearHitDetectInfo();

		/// <summary>
		/// The stream is marshaled as a plain IUnknown; DrawNode, DrawFace and DrawElement take
		/// their stream the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void Trace_DrawHitDetectInfo([In] int iFlags, [In] [MarshalAs(UnmanagedType.IUnknown)] object pUnkStream);

		[DispId(8)]
		public virtual extern object MeshDirty
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// This is the only property here with both a getter and a setter; the setter's value is an
		/// input-only bool.
		/// </summary>
		[DispId(9)]
		public virtual extern bool LogTiming
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[param: In]
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(10)]
		public virtual extern int LogSize
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Both indices go in by value, and the event type and time come back through out
		/// parameters.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetLogInfo([In] int idxType, [In] int idxArray, out int evType, out double pTime);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ActivateBodies([In] int nBodies, [In] ref int pBodies, [In] bool vbActivate);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetBodiesThicknesses([In] int nBodies, [In] ref int pBodies, [In] ref double pBodiesThickness);

		/// <summary>
		/// The Direct variants take no body list or thickness arrays, unlike HitDetectPathPlot and
		/// HitDetectRay.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void HitDetectPathPlotDirect([In] bool vbReportAllSharing, [In] int nPoints, [In] ref double pPoints, out int nHits, [Out] IntPtr pathHDArr);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void HitDetectRayDirect([In] ref double pRay, [In] int iUseSegment, out int nHits, [Out] IntPtr pathHDArr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void HitDetectRayDirect2([In] int iOptions, [In] ref double pRay, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetElemInfo([In] int bodyID, [In] int elemID, [In] int elemTypeNum, [In] int elemNum, out MeshLocElemInfo_ pElemInfo);

		/// <summary>
		/// sizedata and countDistinctBodies are in-out, so each carries a value into the call and
		/// another back; the two IntPtr buffers are passed by value and belong to the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DispId(18)]
		public virtual extern void InfoAfterHitDetectPathPlotDirect([In] [Out] ref int sizedata, [Out] IntPtr pEIDArray, [Out] IntPtr pBodiesArray, [In] [Out] ref int countDistinctBodies);

		/// <summary>
		/// These parameters have no In or Out attributes, so the ref parameters use the default
		/// in-and-out marshaling for ref.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNodalCoordinates(int bodyID, int cNodes, ref int nodes, ref double nodalCoordinates);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		public virtual extern void SetBodyPseudoShapeData([In] int bodyID, [In] int pseudoShapeFlag, [In] ref double pseudoShapeData, [In] int cntTopoIds, [In] ref int pTopoIds, [In] ref double pTopoOrientation);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		public virtual extern void HitDetectRayDirect2Adjust([In] int iOptions, [In] ref double pRay, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetBBox(ref double bbox);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		public virtual extern void DrawNode([MarshalAs(UnmanagedType.IUnknown)] object pUnkStream, int bodyID, int elemID, int elemTypeNum, int elemNum, int style);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(24)]
		public virtual extern void DrawFace([MarshalAs(UnmanagedType.IUnknown)] object pUnkStream, int bodyID, int elemID, int elemTypeNum, int elemNum, int style);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(25)]
		public virtual extern void DrawElement([MarshalAs(UnmanagedType.IUnknown)] object pUnkStream, int bodyID, int elemID, int elemTypeNum, int elemNum, int style);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPickRadius(double radius);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectRayDirect2Node([In] int iOptions, [In] ref double pRay, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

		/// <summary>
		/// The box is given both as four ints and as a ref float, the only float parameter in the
		/// class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		public virtual extern void HitDetectBoxNodes([In] int iOptions, [In] int x1, [In] int y1, [In] int x2, [In] int y2, [In] ref double shotRay, [In] ref float flBox, out int nHits, [Out] IntPtr pathHDArr);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectRayDirect2Face([In] int iOptions, [In] ref double pRay, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] RayHDInfo_[] pathHDArr);

		/// <summary>
		/// Two counts come back, nHits and nSzPathHDArr, along with the sharing result as an out
		/// bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void HitDetectPathPlotDirect2([In] bool vbTestSharing, [In] bool vbReportAllSharing, [In] int nPoints, [In] ref double pPoints, out int nHits, out int nSzPathHDArr, [Out] IntPtr pathHDArr, out bool vbIsSharing);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		public virtual extern void SetBodiesOrder([In] int nBodies, [In] ref int pBodies, [In] ref int pOrder);
	}

	/// <summary>
	/// Follows the same creation rules as the locator class, with its own Guid and a single member.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("10d2b979-1f83-4566-b267-2fd7487e4b45")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _WBPostSynchronizerClass : IWBPostSynchronizer
	{
		/// <summary>
		/// No DispId is given; the returned lock arrives as a COM interface pointer exposed as
		/// IWBPostLock.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IWBPostLock acquirePostLock(WBPostSynchronizerAcquireLockTag acquireLockTag);
	}
}
