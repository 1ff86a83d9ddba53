/*
 * Declares a COM-imported coclass whose members are all extern InternalCall stubs, so the runtime
 * forwards every property access and method call to the native object behind
 * IRegionMeshConfigProperty, and no managed logic runs here. The members query mesh quality
 * metrics, bounding boxes, element id lists filtered by metric range or by containing body, mesh
 * defect groupings, deviations, volumes and areas. Region and element lists travel as COM
 * collection interfaces, and file names travel as BSTRs. Results come back either as value structs
 * or as interface pointers that the runtime wraps in managed references.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  
  /// <summary>
  /// ClassInterfaceType.None stops the runtime from generating a class interface, so callers reach
  /// the native members only through IRegionMeshConfigProperty. The Guid acts as the CLSID that COM
  /// activates when this type is created with new.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport()]
  [Guid("21FBC86C-F0D9-400a-888F-235FC92C14E8")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _RegionMeshConfigPropertyClass : IRegionMeshConfigProperty {
    
    /// <summary>
    /// The getter and setter share DispId 1, and both marshal the value as a COM interface pointer
    /// in each direction. Assigning the property hands the native object a reference to the managed
    /// IRegionMeshConfig.
    /// </summary>
    [DispId(1)]
    public virtual extern IRegionMeshConfig RegionMeshConfig {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }
    
    /// <summary>
    /// The box comes back as a value struct copied out of native memory, so changing the returned
    /// copy does not affect the mesh.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern AxisAlignedBoxData GetAxisAlignedBox();
    
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern OBBoxData GetOrientedBoundingBox();
    
    /// <summary>
    /// GenerateMeshMetric and ClearMeshMetric take the same MetricTypeEnum, which selects the
    /// metric the native side computes or discards.
    /// </summary>
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GenerateMeshMetric([In()] MetricTypeEnum metricType);
    
    /// <summary>
    /// Restricts the summary to the references in iPrinRefIdColl, while GetMeshMetricSummary below
    /// takes only the metric type.
    /// </summary>
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MetricSummary GetMeshMetricSummaryByRefColl([In()] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl iPrinRefIdColl, 
                [In()] MetricTypeEnum eMetricType);
    
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MetricSummary GetMeshMetricSummary([In()] MetricTypeEnum eMetricType);
    
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ClearMeshMetric([In()] MetricTypeEnum metricType);
    
    /// <summary>
    /// This and the two methods after it share one shape: an element type, a metric type and a
    /// minimum and maximum bound passed as doubles. The matching ids come back as an IAnsMINTColl
    /// interface.
    /// </summary>
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl GetVolIdListByMetricRange([In()] VolElemTypeEnum eVolElemType, 
                [In()] MetricTypeEnum eMetricType, 
                [In()] double iMinMetric, 
                [In()] double iMaxMetric);
    
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl GetFaceIdListByMetricRange([In()] FaceElemTypeEnum eFaceElemType, 
                [In()] MetricTypeEnum eMetricType, 
                [In()] double iMinMetric, 
                [In()] double iMaxMetric);
    
    [DispId(16)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl GetEdgeIdListByMetricRange([In()] EdgeElemTypeEnum eEdgeElemType, 
                [In()] MetricTypeEnum eMetricType, 
                [In()] double iMinMetric, 
                [In()] double iMaxMetric);
    
    /// <summary>
    /// iFileName is marshaled as a BSTR, and a null string reaches native code as a null BSTR. The
    /// two collections are passed as interface pointers.
    /// </summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SaveMeshTopologyMgr([In()] [MarshalAs(UnmanagedType.BStr)] string iFileName, 
                [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPartIdList, 
                [In()] [MarshalAs(UnmanagedType.Interface)] IAnsDSRefDataColl pBRepRefToPrimeRefData);
    
    /// <summary>
    /// The three Find…InsideBody methods select by a uint body reference id plus a node or element
    /// type enum. Each returns the found ids as IAnsMINTColl.
    /// </summary>
    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl FindNodesInsideBody([In()] uint iBodyRefId, [In()] NodeTypeEnum eNodeType);
    
    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl FindFaceElemInsideBody([In()] uint iBodyRefId, [In()] FaceElemTypeEnum eFaceElemType);
    
    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsMINTColl FindVolElemInsideBody([In()] uint iBodyRefId, [In()] VolElemTypeEnum eVolElemType);
    
    /// <summary>
    /// IAnsUINTColl is written with its full namespace because it comes from AnsCoreObjects rather
    /// than this namespace. Like the other Find methods that take pPrinRegIdList, this returns its
    /// findings as an IMeshGrouping interface.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindSelfIntersection([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);
    
    [DispId(25)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindBodyInterference([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);
    
    [DispId(26)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindExtEdgeFaceLoops([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);
    
    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindExtEdgeNodeLoops([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList);
    
    /// <summary>
    /// iAngleTol and iTol are passed to native code unchanged as doubles.
    /// </summary>
    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindSharpAngles([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, 
                [In()] double iAngleTol);
    
    [DispId(29)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMeshGrouping FindThinGaps([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, 
                [In()] double iTol);

    /// <summary>
    /// Both deviations are out parameters written by the native side, so callers need not
    /// initialize them. The face variant below has the same signature.
    /// </summary>
    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ComputeNodeDeviation([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, out double oMinDeviation, out double oMaxDeviation);

    [DispId(31)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ComputeFaceDeviation([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pPrinRegIdList, out double oMinDeviation, out double oMaxDeviation);

    /// <summary>
    /// DispIds here are not in declaration order (41, 43, 40, 42). Late-bound dispatch finds each
    /// member by its DispId, so renumbering one would send calls to a different member.
    /// </summary>
    [DispId(41)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double TotalVolume([In()] VolElemTypeEnum eVolElemType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegIdList);

    [DispId(43)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double TotalArea([In()] FaceElemTypeEnum eFaceElemType, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pRegIdList);

    /// <summary>
    /// The ByIdList variants take explicit element ids as IAnsMINTColl, whereas TotalVolume and
    /// TotalArea take an element type plus a region id list.
    /// </summary>
    [DispId(40)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double TotalVolumeByIdList([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

    [DispId(42)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern double TotalAreaByIdList([In()] [MarshalAs(UnmanagedType.Interface)] IAnsMINTColl pElemIdList);

    /// <summary>
    /// Like GetFaceMeshMetricSummary below, this narrows the summary to one element type, whereas
    /// GetMeshMetricSummary takes only the metric type.
    /// </summary>
    [DispId(52)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MetricSummary GetVolMeshMetricSummary([In()] VolElemTypeEnum eVolElemType, [In()] MetricTypeEnum eMetricType);

    [DispId(53)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern MetricSummary GetFaceMeshMetricSummary([In()] FaceElemTypeEnum eFaceElemType, [In()] MetricTypeEnum eMetricType);
  }
}
