/*
 * Declares a COM interface through which managed code hands geometry to an unmanaged facet
 * collection one call at a time. The geometry includes points, segments, triangles, strips, text,
 * arrow heads and spots, most of them with a pickable flag and an IAGMGE_Topo entity. The same
 * collection can be cleared, sized, queried by index for points or deletions, and given an
 * IDSGStream3DItf to draw into. No managed state is held here: every call goes straight through
 * the runtime-callable wrapper.
 */
namespace Melmedex.Common.Interop.agmGeomObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSGStream;
    using Melmedex.Common.Interop.agmTypes;
    using Melmedex.Common.Interop.idldsgelib;
    
    
    /// <summary>
    /// Because the interface is IUnknown-based, each method is bound by its slot in the vtable, so
    /// members must keep their declaration order. The GUID is what the runtime queries for when a
    /// wrapper is cast to this type, and a void method's failing HRESULT surfaces as an exception.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("12ef2407-670a-4b86-b3f9-81a880db651d")]
    public interface IAGMGE_Facets
    {
        
        void clear();
        
        void addFacet0d(
                    [In()] idlDSGePoint3d p1, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        /// <summary>
        /// color crosses as a pointer to the array's first element; SizeConst declares three
        /// doubles, so callers should supply at least three.
        /// </summary>
        void addFacet1d(
                    [In()] idlDSGePoint3d p1, 
                    [In()] idlDSGePoint3d p2, 
                    [In()] int pickable, 
                    [In()] DS_LineStyle style, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        void addFacet1dPreview(
                    [In()] idlDSGePoint3d p1, 
                    [In()] idlDSGePoint3d p2, 
                    [In()] int preview_code);
        
        /// <summary>
        /// Same leading arguments as addFacet1d, but an ansFacetType takes the place of the colour
        /// array.
        /// </summary>
        void addFacet1d0(
                    [In()] idlDSGePoint3d p1, 
                    [In()] idlDSGePoint3d p2, 
                    [In()] int pickable, 
                    [In()] DS_LineStyle style, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity, 
                    [In()] ansFacetType type);
        
        /// <summary>
        /// Corners use idlDSGePoint3df rather than the idlDSGePoint3d taken elsewhere, so points
        /// built for the other methods must be converted first.
        /// </summary>
        void addFacet2d(
                    [In()] idlDSGePoint3df p1, 
                    [In()] idlDSGePoint3df p2, 
                    [In()] idlDSGePoint3df p3, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        /// <summary>
        /// All six structs share one type and are passed by value in the listed order, so swapping
        /// a point and a normal still compiles.
        /// </summary>
        void addFacet2dNormal(
                    [In()] idlDSGePoint3d p1, 
                    [In()] idlDSGePoint3d p2, 
                    [In()] idlDSGePoint3d p3, 
                    [In()] idlDSGePoint3d n1, 
                    [In()] idlDSGePoint3d n2, 
                    [In()] idlDSGePoint3d n3, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        /// <summary>
        /// text crosses as the address of a single char, so a whole string is passed as ref to the
        /// first element of a char buffer; no length travels with it.
        /// </summary>
        void addFacetText(
                    [In()] idlDSGePoint3d textLoc, 
                    [In()] ref char text, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        void addFacetArrowHead(
                    [In()] idlDSGePoint3d _base, 
                    [In()] idlDSGePoint3d tip, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        void drawRubber(
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf pStream3d);
        
        /// <summary>
        /// The size comes back through an out parameter because the COM signature's own return slot
        /// carries the HRESULT.
        /// </summary>
        void getSize(
                    out int size);
        
        /// <summary>
        /// index gets no range check on the managed side; any value reaches the unmanaged code as
        /// given.
        /// </summary>
        void deleteFacets(
                    [In()] int index);
        
        /// <summary>
        /// p1 and p2 are filled by the callee and copied into the caller's variables after the call
        /// returns.
        /// </summary>
        void getPoints(
                    [In()] int index, 
                    out idlDSGePoint3d p1, 
                    out idlDSGePoint3d p2);
        
        void addFacetWireArrowHead(
                    [In()] idlDSGePoint3d _base, 
                    [In()] idlDSGePoint3d tip, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        void addFacetSpot(
                    [In()] idlDSGePoint3d pt, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        void addFacetSpotPreview(
                    [In()] idlDSGePoint3d pt, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        /// <summary>
        /// Each ref parameter crosses as one pinned address, so a whole buffer is passed as ref
        /// array[0]. n_points is the only count that crosses.
        /// </summary>
        void addFacetStrip2d(
                    [In()] int n_points, 
                    [In()] ref double pointData, 
                    [In()] ref double normalData, 
                    [In()] ref int pPointIndices, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        /// <summary>
        /// pointData is one address with n_points as its only count.
        /// </summary>
        void addFacetStrip1d(
                    [In()] int n_points, 
                    [In()] ref double pointData, 
                    [In()] int pickable, 
                    [In()] DS_LineStyle style, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
        
        /// <summary>
        /// Takes a size but no pickable flag or entity, unlike the other arrow-head methods.
        /// </summary>
        void addFacetDirectionArrowHead(
                    [In()] idlDSGePoint3d _base, 
                    [In()] idlDSGePoint3d tip, 
                    [In()] double size, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        void addFacetVertexDisplay(
                    [In()] idlDSGePoint3d _base, 
                    [In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] color);
        
        /// <summary>
        /// No count accompanies these three buffers, unlike addFacetStrip2d.
        /// </summary>
        void addFacet2dNormalKeyed(
                    [In()] ref double pPoints, 
                    [In()] ref double pNormals, 
                    [In()] ref int pKeys, 
                    [In()] int pickable, 
                    [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.agmGeomObjects.IAGMGE_Topo entity);
    }
}
