/*
 * Declares a COM-imported coclass whose extern InternalCall members hand every call to the native
 * object behind IRegionMeshDisplay. It exposes a display mesh provider, per-element graphics info
 * for faces, edges and interior elements, slice plane management, mesh coloring and metric
 * filtering. Unlike the config class, no member carries a DispId, so calls rely on the interface
 * declaration alone.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.ComponentModel;
  
  /// <summary>
  /// The Guid is the CLSID that COM activates when the class is created with new.
  /// ClassInterfaceType.None means the members are reached only through IRegionMeshDisplay.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport()]
  [Guid("55F6AE87-33FF-4980-B844-7379F3690010")]
  [ClassInterface(ClassInterfaceType.None)]
  public class _RegionMeshDisplayClass : IRegionMeshDisplay {
    
    /// <summary>
    /// The provider is marshaled as a bare IUnknown, so any COM object can be assigned, and managed
    /// code receives it back typed only as object.
    /// </summary>
    public virtual extern object DisplayMeshProvider {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.IUnknown)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.IUnknown)]
      set;
    }
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsDisplayMeshUpdated();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsPointDataColl GetEdgeSizingAnnotation([In()] uint iEdgeRefId);
    
    /// <summary>
    /// EditorBrowsable Never hides this method from IntelliSense. ppElemIdList is an IntPtr passed
    /// by value, so anything the native side writes goes through that address and does not update
    /// the managed variable. Only iNumElems comes back as a true out value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetFaceElemIdListByRef([In()] uint iFaceRefId, out uint iNumElems, [Out()] IntPtr ppElemIdList);
    
    /// <summary>
    /// pElemInfo is passed by reference, and the native side fills in the caller's struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetFaceElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetEdgeElemIdListByRef([In()] uint iRefId, out uint iNumElems, [Out()] IntPtr ppElemIdList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetEdgeElemInfo(uint iElemId, ref ElemInfoGraphics pElemInfo);
    
    /// <summary>
    /// The argument is marshaled as IUnknown, so the caller passes a COM object reference, not a
    /// raw IntPtr.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void FreePointer([In()] [MarshalAs(UnmanagedType.IUnknown)] object ptrToMemory);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Finish(MeshGraphicStateEnum grDispState);
    
    /// <summary>
    /// The uint returned here is the count that goes with the uint index taken by
    /// GetInteriorFaceElemInfo. NumInteriorEdgeElem and GetInteriorEdgeElemInfo form the same pair
    /// for edges.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint NumInteriorFaceElem();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern ElemInfoGraphics GetInteriorFaceElemInfo([In()] uint iFaceElemIndex);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint NumInteriorEdgeElem();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern ElemInfoGraphics GetInteriorEdgeElemInfo([In()] uint iEdgeElemIndex);
    
    /// <summary>
    /// The same uint id is used by InitSlicePlane, EnableSlicePlane and DeleteSlicePlane to
    /// identify a plane. The origin and normal go by reference but are marked In, so the marshaler
    /// sends them inward only.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void InitSlicePlane([In()] uint id, [In()] ref PointData pOrigin, [In()] ref PointData pNormal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void EnableSlicePlane([In()] uint id, [In()] ref bool pEnable);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void DeleteSlicePlane([In()] uint id);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern  DisplayMeshStateEnum GetDisplayState();
    
    /// <summary>
    /// GetActiveMeshColoring reads back the MeshColoringEnum option that is set here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ApplyMeshColoring([In()] MeshColoringEnum pMeshColoringOpt);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern  MeshColoringEnum GetActiveMeshColoring();
    
    /// <summary>
    /// The bounds go to native code as two doubles with no managed checking, so passing a minimum
    /// above the maximum is left to the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void FilterMeshElementByMetric([In()] double iMinMetric, [In()] double iMaxMetric);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ComputeSlicePlaneMeshDisplay([In()] bool isUnion);
    
    /// <summary>
    /// Each ref uint gives the native side the address of a single uint, and iNumElems is the count
    /// that goes with the element and face index lists. ppFaceNodeColl is passed by reference as an
    /// interface, so the native side can replace the collection the caller holds.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetElementFaceNodeColl(uint iNumElems, 
                ref uint pElemIdList, 
                ref uint pFaceIndexList, 
                [MarshalAs(UnmanagedType.Interface)] ref IAnsMINTColl ppFaceNodeColl);
  }
}
