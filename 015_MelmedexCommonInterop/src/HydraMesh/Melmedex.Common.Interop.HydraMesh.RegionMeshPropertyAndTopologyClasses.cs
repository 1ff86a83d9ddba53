/*
 * Lets managed code create three native COM objects by class ID and call them through the runtime
 * callable wrapper. Every member is extern with InternalCall, so nothing is computed here. Each
 * call goes to the COM object, and the attributes on each signature set how arguments and results
 * are marshaled. A failing HRESULT from any of these calls reaches the caller as an exception, not
 * as a return value. The first class answers mesh queries in single-id and id-collection forms,
 * the second maps old topology reference ids to new ones, and the third is an id-keyed collection
 * of VolElementInfo records.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{
	/// <summary>
	/// The Guid is the class ID. With ComImport and FCanCreate, `new _RegionMeshPropertyClass()`
	/// asks COM to create that class, and it throws if the class is not registered on the machine.
	/// ClassInterfaceType.None generates no class interface, so late-bound clients reach the
	/// members only through IRegionMeshProperty.
	/// </summary>
	[Guid("2f686550-76c7-4de4-9443-2549ac6e26ad")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _RegionMeshPropertyClass : IRegionMeshProperty
	{
		/// <summary>
		/// Both accessors carry dispatch ID 1, so the getter and setter are the get and put halves
		/// of a single dispatch property. Each DispId in this class must equal the type library's
		/// value, which is why the numbers skip (5 to 8, 14 to 17, 24 to 29, and so on).
		/// </summary>
		[DispId(1)]
		public extern virtual IRegionMesh RegionMesh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// The setter passes the IRegionMesh as a COM interface pointer, and [In] means nothing
			// is marshaled back to the caller.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.Interface)]
			[param: In]
			set;
		}

		/// <summary>
		/// The ids go in as an IAnsMINTColl interface pointer and the points come back as a new
		/// IAnsPointDataColl reference, so no managed array is copied either way.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsPointDataColl NodeNormalByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pNodeIdList);

		/// <summary>
		/// Gives two results: the normals as the return value and a node id list through the out
		/// parameter. The caller gets a new interface reference in ppNodeIdList and does not pass
		/// one in.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsPointDataColl NodeNormalByFaceRef([In] uint iFaceRefId, [MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl ppNodeIdList);

		/// <summary>
		/// The struct comes back by value, so AxisAlignedBoxData (and OBBoxData below) must have
		/// the same memory layout as the native struct for the fields to land correctly.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual AxisAlignedBoxData GetAxisAlignedBox();

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual OBBoxData GetOrientedBoundingBox();

		/// <summary>
		/// Element ids are ulong (64-bit), but reference ids such as iFaceRefId, iPrinRegId and
		/// iEdgeRefId are uint. A ulong above uint.MaxValue needs an explicit cast to fit them, and
		/// in unchecked code that cast drops the high bits: 4294967297 becomes 1.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual PointData VolElemCentroid([In] ulong id);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsPointDataColl VolElemCentroidByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pElemIdList);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double ElementVolume([In] ulong id);

		/// <summary>
		/// The return type is IAnsDoubleColl from the AnsCoreObjects interop namespace, written out
		/// in full; the same type is used by ElementAreaByIdList.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementVolumeByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pElemIdList);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual PointData FaceElemCentroid([In] ulong id);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsPointDataColl FaceElemCentroidByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pElemIdList);

		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual PointData FaceElemNormal([In] ulong id);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsPointDataColl FaceElemNormalByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pElemIdList);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double ElementArea([In] ulong id);

		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ElementAreaByIdList([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pElemIdList);

		/// <summary>
		/// Which edge property is read is chosen by the EdgePropertyEnum value, and the result
		/// comes back as a MeshPropertyInfo struct by value.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MeshPropertyInfo GetEdgeProperties([In] ulong iEdgeId, [In] EdgePropertyEnum edgeProp);

		/// <summary>
		/// Returns nothing; the only sign of failure is the exception raised from a failing
		/// HRESULT. ClearMeshMetric takes the same MetricTypeEnum.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GenerateMeshMetric([In] MetricTypeEnum metricType);

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MetricSummary GenerateVolMetricByType([In] VolElemTypeEnum volType, [In] MetricTypeEnum metricType);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MetricSummary GenerateFaceMetricByType([In] FaceElemTypeEnum faceType, [In] MetricTypeEnum metricType);

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MetricSummary GenerateEdgeMetricByType([In] EdgeElemTypeEnum edgeType, [In] MetricTypeEnum metricType);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MetricSummary GetPrincipalMeshMetricSummary([In] uint iPrinRegId, [In] MetricTypeEnum eMetricType);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual MetricSummary GetMeshMetricSummary([In] MetricTypeEnum eMetricType);

		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void ClearMeshMetric([In] MetricTypeEnum metricType);

		[DispId(47)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double GetVolElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double GetFaceElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);

		[DispId(49)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double GetEdgeElemMetric([In] ulong iElemId, [In] MetricTypeEnum metricType);

		/// <summary>
		/// The element kind, metric, and lower and upper bounds all go in by value. The matching
		/// ids come back as an IAnsMINTColl, the type the ByIdList methods accept, so the result
		/// can be passed straight to them.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsMINTColl GetVolIdListByMetricRange([In] VolElemTypeEnum eVolElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsMINTColl GetFaceIdListByMetricRange([In] FaceElemTypeEnum eFaceElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsMINTColl GetEdgeIdListByMetricRange([In] EdgeElemTypeEnum eEdgeElemType, [In] MetricTypeEnum eMetricType, [In] double iMinMetric, [In] double iMaxMetric);

		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual PointData TopologyMeshCentroid([In] ulong iTopologyRefId);

		/// <summary>
		/// The dimension is a signed int, unlike the unsigned ids elsewhere in this class, so a
		/// negative value reaches the native side unchanged.
		/// </summary>
		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsDSRefDataColl ExtractFullyDefeaturedEntityList([In] int iReferenceDimension);

		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IAnsDSRefDataColl ExtractPartiallyDefeaturedEntityList();

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFaceElemInfoColl GetExtrudeFaceElemInfoColl([In] uint iEdgeRefId);

		/// <summary>
		/// Gives three results: a double as the return value, and the center point and axis vector
		/// written by the callee into the out structs.
		/// </summary>
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual double DetectCylinder([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pFaceElemIdList, out PointData oCenter, out VectorData oAxisVector);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IEdgeElemInfoColl DetectExteriorEdgeLoops([MarshalAs(UnmanagedType.Interface)][In] IAnsMINTColl pFaceElemIdList);
	}

	/// <summary>
	/// A separate COM class ID, created the same way as the class above and reached only through
	/// ITopologyMapping.
	/// </summary>
	[Guid("33d723ad-8f0a-4947-a2b8-07c76348af17")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _TopologyMappingClass : ITopologyMapping
	{
		/// <summary>
		/// Records three values. GetTopology takes the old id back in and hands the new id and
		/// DSRefType out through its out parameters.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void AddTopology([In] uint iOldRefId, [In] uint iNewRefId, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefType iNewRefType);

		/// <summary>
		/// A bool parameter of a COM interface method is marshaled by default as a 2-byte
		/// VARIANT_BOOL; the bool return of IsPersistentTopoProvider uses the same form.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void SetTopologyPersistent([In] bool isReferences);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GetTopology([In] uint iOldRefId, out uint iNewRefId, out Melmedex.Common.Interop.idlDSLibrary.DSRefType iNewRefType);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual bool IsPersistentTopoProvider();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Clear();
	}

	/// <summary>
	/// Implements both IVolElemInfoColl and IBaseInfoColl. A cast from the wrapper to either
	/// interface makes a QueryInterface call on the COM object.
	/// </summary>
	[Guid("7706b3b7-f3c6-41c2-b232-978244e8ced0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _VolElemInfoCollClass : IVolElemInfoColl, IBaseInfoColl
	{
		/// <summary>
		/// The count is a ulong, matching the 64-bit ids and indexes taken by Remove, ItemAtIndex
		/// and InfoAtIndex.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual ulong Count();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Remove([In] ulong id);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Clear();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void IterReset();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void IterNext();

		/// <summary>
		/// Validity comes back through an out int rather than a bool return value.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void IsIterValid(out int isValid);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);

		/// <summary>
		/// The [Out] IntPtr is a raw pointer passed by value: the caller must supply the address of
		/// a writable slot, and the callee writes through it. EditorBrowsable.Never hides this
		/// method and the other IntPtr methods from IntelliSense.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public extern virtual void InitInstance([In] ulong id, [Out] IntPtr ppElementInfo);

		/// <summary>
		/// The record is passed by reference, so the native side gets the address of the caller's
		/// VolElementInfo, and its layout must match the native struct.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Insert([In] ref VolElementInfo pElementInfo);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public extern virtual void ItemById([In] ulong id, [Out] IntPtr ppElementInfo);

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public extern virtual void CurrentItem([Out] IntPtr ppElementInfo);

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public extern virtual void ItemAtIndex([In] ulong index, [Out] IntPtr ppElementInfo);

		/// <summary>
		/// Returns the record as a struct by value, which needs none of the pointer handling that
		/// ItemAtIndex needs; InfoById does the same by id.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual VolElementInfo InfoAtIndex([In] ulong index);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual VolElementInfo InfoById([In] ulong id);
	}
}
