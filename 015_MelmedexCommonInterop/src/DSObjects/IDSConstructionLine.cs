#pragma warning disable 1591

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
	/// <summary>
	///The generated interface wrapper for the interface IDSConstructionLine.
	///</summary>
	[Guid("3343C27A-FA76-4223-B91C-3304672AC172") ]
	[ComImport]
	[InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSConstructionLine
	{

        /// <summary>
		/// Generated access wrapper for method getCoordSysDataFromGeometryFace.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsCoreObjects.IAnsDoubleColl getCoordSysDataFromGeometryFace(  [In] uint partId,  [In] uint topoId);
        /// <summary>
		/// Generated access wrapper for method GetEdgesUsingPoint.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array GetEdgesUsingPoint(  [In] ulong vertexId);
        /// <summary>
		/// Generated access wrapper for method CreateSketchPoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array CreateSketchPoints(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray point2Ds);
        /// <summary>
		/// Generated access wrapper for method CreateSketchPointsOnTopo.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array CreateSketchPointsOnTopo(  [In] uint partId,  [In] uint topoId,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray point2Ds);
        /// <summary>
		/// Generated access wrapper for method CreateGlobalPoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array CreateGlobalPoints(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray point3Ds);
        /// <summary>
		/// Generated access wrapper for method CreateReferencePoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array CreateReferencePoints(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray partIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray topoIds);
        /// <summary>
		/// Generated access wrapper for method CreateSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array CreateSegments(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentsConnectivity);
        /// <summary>
		/// Generated access wrapper for method DeletePoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void DeletePoints(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds);
        /// <summary>
		/// Generated access wrapper for method SetPointsToGlobalLocations.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetPointsToGlobalLocations(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray newLocationXYZs);
        /// <summary>
		/// Generated access wrapper for method SetPointsToSketchLocations.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetPointsToSketchLocations(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray newLocationXYs);
        /// <summary>
		/// Generated access wrapper for method SetPointsToSketchLocationsOnTopo.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetPointsToSketchLocationsOnTopo(  [In] uint partId,  [In] uint topoId,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedDoubleArray newLocationXYs);
        /// <summary>
		/// Generated access wrapper for method SetPointsToReferences.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetPointsToReferences(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray partIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUIntArray topoIds);
        /// <summary>
		/// Generated access wrapper for method SetSegmentsEnds.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SetSegmentsEnds(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentIds,  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentEndsIds);
        /// <summary>
		/// Generated access wrapper for method FlipSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void FlipSegments(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentIds);
        /// <summary>
		/// Generated access wrapper for method SplitSegment.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void SplitSegment(  [In] ulong segmentToSplitId,  [In] double splitFraction,  out ulong pStartSegmentId,  out ulong pEndSegmentId);
        /// <summary>
		/// Generated access wrapper for method DeleteSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void DeleteSegments(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentIds);
        /// <summary>
		/// Generated access wrapper for method GetGlobalLocations.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedDoubleArray GetGlobalLocations(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array pointIds);
        /// <summary>
		/// Generated access wrapper for method GetSegmentPoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedUInt64Array GetSegmentPoints(  [In][MarshalAs( UnmanagedType.Interface)] AnsSharedArrays.ISharedUInt64Array segmentIds);
        /// <summary>
		/// Generated access wrapper for method GetPoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetPoints(  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pPointIds,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedDoubleArray pPointXYZs);
        /// <summary>
		/// Generated access wrapper for method GetSketchPoints.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetSketchPoints(  [In] ulong sketchId,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pPointIds,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedDoubleArray pPointXYZs);
        /// <summary>
		/// Generated access wrapper for method GetSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetSegments(  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pSegmentIds,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pSketchSegments);
        /// <summary>
		/// Generated access wrapper for method GetFullyContainedSketchSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetFullyContainedSketchSegments(  [In] ulong sketchId,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pSegmentIds);
        /// <summary>
		/// Generated access wrapper for method GetPartiallyContainedSketchSegments.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void GetPartiallyContainedSketchSegments(  [In] ulong sketchId,  [MarshalAs( UnmanagedType.Interface)] out AnsSharedArrays.ISharedUInt64Array pSegmentIds);
        /// <summary>
		/// Generated access wrapper for method GetCurrentSketchId.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		ulong GetCurrentSketchId();
        /// <summary>
		/// Generated access wrapper for method GetSketchScopedToTopo.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		ulong GetSketchScopedToTopo(  [In] uint partId,  [In] uint topoId);
        /// <summary>
		/// Generated access wrapper for method GetSketchScopedToCSys.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		ulong GetSketchScopedToCSys(  [In] uint csysId);
        /// <summary>
		/// Generated access wrapper for method IsPointUsed.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		bool IsPointUsed(  [In] ulong pointId);
        /// <summary>
		/// Generated access wrapper for method GetSketchCoordinateSystemData.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs( UnmanagedType.Interface)]
		AnsSharedArrays.ISharedDoubleArray GetSketchCoordinateSystemData(  [In] ulong sketchId);
        /// <summary>
		/// Generated access wrapper for method getPrototypeIds.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		uint getPrototypeIds(  out int numProtos);
        /// <summary>
		/// Generated access wrapper for method migrateImagePlaneOnResume.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void migrateImagePlaneOnResume();
    }
 }
