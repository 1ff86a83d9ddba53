/*
 * Wraps a COM coclass for selecting mesh entities of an IRegionMeshConfig, which is exchanged
 * through the RegionMeshConfig property. Each Select method takes a MeshSelectionInput and returns
 * its results through out parameters, always including a PointData. The element-level selectors
 * also take a list of element ids and fill one info struct. The region-level selectors fill
 * collections of element info and a uint region id. All work runs inside the COM object.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    [ComImport, Guid("fab97bbc-7bad-11e8-adc0-fa7ae01bbebc"), TypeLibType((short) 0x2), ClassInterface((short) 0)]
    public class _RegionMeshConfigDisplayClass : IRegionMeshConfigDisplay
    {
        /// <summary>
        /// Get and set share DispId 1, as a COM property get and put do; invoke kind tells them
        /// apart.
        /// </summary>
        [DispId(1)]
        public virtual extern IRegionMeshConfig RegionMeshConfig { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SelectNode([In] MeshSelectionInput selInput, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iNodeIdList, out NodeInfo pNodeInfo, out PointData pAxisBoxCoord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void SelectEdge([In] MeshSelectionInput selInput, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iEdgeIdList, out EdgeElementInfo pEdgeInfo, out PointData pAxisBoxCoord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SelectFace([In] MeshSelectionInput selInput, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iFaceIdList, out FaceElementInfo pFaceInfo, out PointData pAxisBoxCoord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void SelectVolume([In] MeshSelectionInput selInput, [In, MarshalAs(UnmanagedType.Interface)] IAnsMINTColl iVolIdList, out VolElementInfo pVolInfo, out PointData pAxisBoxCoord);
        /// <summary>
        /// Region ids come back as uint, while the element-level selectors above take their element
        /// ids in IAnsMINTColl lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void SelectPrincipalRegionMesh([In] MeshSelectionInput selInput, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppEdgeElemInfoColl, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppFaceElemInfoColl, out uint prinRegId, out PointData pAxisBoxCoord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void SelectFaceRegionMesh([In] MeshSelectionInput selInput, [MarshalAs(UnmanagedType.Interface)] out IFaceElemInfoColl ppElemInfoColl, out uint faceRegId, out PointData pAxisBoxCoord);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void SelectEdgeRegionMesh([In] MeshSelectionInput selInput, [MarshalAs(UnmanagedType.Interface)] out IEdgeElemInfoColl ppElemInfoColl, out uint edgeRegId, out PointData pAxisBoxCoord);
        /// <summary>
        /// By default the bool marshals as a COM VARIANT_BOOL; the reference dimension is a plain
        /// int that this wrapper does not range-check, and region ids go in as an IAnsUINTColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsReferenceColl GetDefeaturedEntities([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pRegIdList, [In] bool isFullyDefeatured, [In] int iReferenceDimension);
    }
}
