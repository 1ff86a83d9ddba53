/*
 * Declares managed views of native COM interfaces for geometry work: a vertex, a selection manager
 * that stores picked entities and hands them back, a spot preview, and enumerators over
 * constraints, dimensions, edges and 3-D edges. None of these has a managed body. Each call
 * crosses to the native object through the runtime's COM interop, which finds the object by the
 * interface GUID. Because these interfaces are bound by vtable, the declaration order of the
 * methods is their slot order, so members must not be reordered, inserted or removed unless the
 * native side changes the same way. Each void method hides an HRESULT, and a failure code reaches
 * the caller as a managed exception.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;

namespace Melmedex.Common.Interop.agmGeomObjects
{
    //-----------------------------------------------------------------

    [
        ComImport,
        Guid("693D8FC9-5860-47C6-8BEA-6069CE998C3C"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IAGMGE_Vertex
    {

        // vertex parent ptr ( geom* c++ )
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getVertexGeomPtr(
            out System.Int32 gp);
        ///////////
        // ansGeomTag*
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getVertexGeomTagPtr(
            out Melmedex.Common.Interop.agmTypes.ansGeomTag Vertex);

        /// <summary>
        /// The caller passes an allocated array of at least three doubles, and the native side
        /// fills it in place, since the marshaling describes a fixed native buffer of three
        /// elements.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getVertexCoordinates(
        [Out, MarshalAs( UnmanagedType.LPArray, SizeConst = 3)] double[] coords  /*[out] double[3]*/);

        /// <summary>
        /// This has the same shape and marshaling as getVertexCoordinates but its own vtable slot,
        /// and the native code decides how its three values differ.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetVertexCoordinatesIUO(
            [Out, MarshalAs( UnmanagedType.LPArray, SizeConst = 3)] double[] coords /*[out] double[3]*/);
        //
        // usefull functions
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Int32        getNumFaces();

        /// <summary>
        /// This pairs with getNumFaces: the caller picks index within the count that call reports
        /// and receives the face as a COM interface reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Face   getFace(
            [In] int index) /* i */;


        /// <summary>
        /// The count comes back directly rather than through an out parameter, unlike the size
        /// queries of IAGSelectMgr, and an HRESULT still sits underneath both forms.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        System.Int32        getNumEdges();

        /// <summary>
        /// This pairs with getNumEdges in the same way getFace pairs with getNumFaces, and it
        /// yields 3-D edge interfaces.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAGMGE_Edge3d getEdge3d(
            [In] int index) /* i */;
    }

    //
    //    IAGSelectMgr Interface
    //

    [
        ComImport,
        Guid("5EAA22C8-9C7C-46D0-ADD6-BBE66346E25C"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IAGSelectMgr
    {
        /// <summary>
        /// The flag crosses as a plain 32-bit integer, so no boolean conversion is applied to it on
        /// the way.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetTwoSidedDisplayForSelection(
              Int32 bTwoSidedDisplay);

        /// <summary>
        /// The size queries report through an out parameter, so C# callers read the count from the
        /// argument and not from a return value; this one sizes the list read by
        /// getPlaneSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPlaneSelListSize(out Int32 _BIDL_NAME_0000 );

        //
        // the sketch selection is special, we dont want to put it in the list
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSketchSelection(
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_FSketch sk) ;

        /// <summary>
        /// This reads one entry of the plane selection list, with the index taken from the range
        /// given by getPlaneSelListSize.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPlaneSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_FPlane _BIDL_NAME_0001);

        /// <summary>
        /// The selected feature comes back as an interface reference through the out parameter,
        /// with no index involved.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFeatureSelection(
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Feature f);

        /// <summary>
        /// The record to remove is identified by the topology object itself, not by a list index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void removeTopoSelectionRecord(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo topo);


        /// <summary>
        /// selInfo is passed by reference, so the native side receives a pointer to the caller's
        /// structure, while the datum-point argument is copied by value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddSelectedTopoEntity(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo,
            [In] Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep _BIDL_NAME_0000,
            [In] ref Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo) ;

        /// <summary>
        /// Editor completion hides this method. Because the selection info arrives as a raw
        /// pointer, the caller must place an ansSelectionInfo in unmanaged memory and keep that
        /// memory valid for the whole call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void ansAddSelectedTopoCollection(
            [In] Int32 numTopo,
            [In, MarshalAs(UnmanagedType.Interface)]
            ref IAGMGE_Topo piTopo,
            [In]  IntPtr /*ansSelectionInfo* */ selInfo);

        /// <summary>
        /// The label string is converted to a BSTR for the duration of the call, the point x, y, z
        /// goes as three separate doubles, and selInfo goes by reference as in
        /// ansAddSelectedTopoEntity.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void ansAddSelectedTopoEntityWithLabel(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo,
            [In] Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep _BIDL_NAME_0000,
            [In] double x, [In] double y, [In] double z,
            [In, MarshalAs(UnmanagedType.BStr)] string bsText ,
            [In] ref Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);

        /// <summary>
        /// refMode is a raw 32-bit code with no enum type here, so its meaning is set entirely by
        /// the native implementation.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddReferencedTopoEntity(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo,
            [In] Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep _BIDL_NAME_0000,
            [In] Int32 refMode);

        /// <summary>
        /// Unlike ansAddSelectedTopoEntity, selInfo is passed by value, so the whole structure is
        /// copied into the call, and the native signature must also take it by value or the
        /// arguments will not line up.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddPostSelectionRecord(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo piTopo,
            [In]  Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo) ;


        //
        // for transient face/edge
        // mostly for internal use only
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void returnLastTransientTopo(
            [MarshalAs(UnmanagedType.Interface)] ref IAGMGE_Topo topo);

        //
        // return topology objects corresponding to list indexes. These
        // are intended to be used in geomobjs_i.cpp
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void get0DSelListIndex(
            [In]  Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001);
        /// <summary>
        /// One index yields four results: a topology reference, a 3-D geometry, a vertex, and a
        /// selection-info structure copied out by value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void get1DSelListIndex(
            [In]  Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Geometry3d _BIDL_NAME_0002,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Vertex _BIDL_NAME_0003,
            out Melmedex.Common.Interop.agmTypes.ansSelectionInfo _BIDL_NAME_0004);
        /// <summary>
        /// This follows the same index-plus-out pattern as get0DSelListIndex and returns the
        /// general topology interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void get2DSelListIndex(
            [In]  Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count that bounds the indexes passed to getEdgeSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEdgeSelListSize(out Int32 _BIDL_NAME_0000  );

        /// <summary>
        /// The edge comes back as the general IAGMGE_Topo interface, and casting it to a narrower
        /// interface performs a QueryInterface on the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEdgeSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001);

        /// <summary>
        /// This lookup has no dimension prefix and returns the general topology interface for the
        /// given index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001);


        /// <summary>
        /// This gives the count for getFaceSelListIndex, which returns typed face interfaces and
        /// not general topology.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFaceSelListSize(out Int32 _BIDL_NAME_0000  );

        /// <summary>
        /// This reads one face entry, with the index taken from the range given by
        /// getFaceSelListSize.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFaceSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Face _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count for the body list read by getBodySelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBodySelListSize(out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The body comes back as a typed IAGMGE_Body, so no cast is needed.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBodySelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Body _BIDL_NAME_0001);
       
        /// <summary>
        /// nBodies travels in both directions, so the caller sets it before the call and reads the
        /// updated value afterwards. The bodies arrive only as a raw pointer, so the caller must
        /// read them with Marshal methods, because nothing here turns them into managed objects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSelectedBodies([In, Out] ref Int32 nBodies, out IntPtr selectedBodies);

        /// <summary>
        /// This is an index lookup into the body post-selection list and returns a typed body
        /// interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBodyPostSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Body _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count for the typed 3-D edge list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEdge3dSelListSize(out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The entry comes back already typed as IAGMGE_Edge3d.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEdge3dSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Edge3d _BIDL_NAME_0001);


        /// <summary>
        /// This gives the count for the vertex list read by getVertexSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getVertexSelListSize(out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The entry comes back as IAGMGE_Vertex, whose methods then lead on to that vertex's faces
        /// and edges.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getVertexSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Vertex _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count for the point list read by getPointSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPointSelListSize( out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// Along with the topology reference, an ansTopoType value comes back, so the caller can
        /// tell which kind of entity the point belongs to without trying casts.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPointSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Topo _BIDL_NAME_0001,
            out Melmedex.Common.Interop.agmTypes.ansTopoType _BIDL_NAME_0002);

        /// <summary>
        /// This gives the count for the spot list, whose entries are 3-D geometries.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSpotSelListSize( out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The entry comes back as IAGMGE_Geometry3d and not as topology.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSpotSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Geometry3d _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count for the spot preview list, kept apart from the plain spot list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSpotPreviewSelListSize( out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// This has the same shape as getSpotSelListIndex but reads the preview list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSpotPreviewSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Geometry3d _BIDL_NAME_0001);

        /// <summary>
        /// This gives the count for the sketch list read by getSketchSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSketchSelListSize(out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The entry comes back as a typed sketch interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSketchSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_FSketch _BIDL_NAME_0001);



        /// <summary>
        /// This has the same index-plus-out shape as getSketchSelListIndex but its own vtable slot
        /// and name, so the two are separate native calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSketchFromList(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_FSketch _BIDL_NAME_0001);

        /// <summary>
        /// This is a plane lookup by index in the FromList style, separate from
        /// getPlaneSelListIndex.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPlaneFromList(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_FPlane _BIDL_NAME_0001);


        /// <summary>
        /// This returns a selection-set interface for the given index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSelSetFromList(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_FSelectionSet _BIDL_NAME_0001);

        /// <summary>
        /// No value comes back, so the outcome reaches managed code only as an exception when the
        /// native call returns a failure HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isPrimarySelection(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo t  );

        /// <summary>
        /// Two doubles are written for the edge at the given index, as a 2-D pair like the x and y
        /// of the neighbouring edge queries.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getBaseofSelectedEdge(
            [In] Int32 _BIDL_NAME_0000,
            out double _BIDL_NAME_0001,
            out double _BIDL_NAME_0002);

        /// <summary>
        /// The center comes back as separate x and y out values, not as a point structure.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCenterofSelectedEdge(
            [In] Int32 index,
            out double x,
            out double y);

        /// <summary>
        /// This has the same output shape as getCenterofSelectedEdge, applied to a selected line.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMidpointofSelectedLine(
            [In] Int32 index,
            out double x,
            out double y);

        /// <summary>
        /// For the edge at index, the plane comes back as an interface reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPlaneofSelectedEdge(
            [In] Int32 index, [MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_FPlane _BIDL_NAME_0000);

        /// <summary>
        /// The datum point is passed by value next to the plane reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddSelectedPlaneEntity(
            [In, MarshalAs(UnmanagedType.Interface)]
            IAGMGE_FPlane plane,
            [In]  Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep pt);

        /// <summary>
        /// This mirrors ansAddSelectedPlaneEntity for a sketch.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddSelectedSketchEntity(
            [In, MarshalAs(UnmanagedType.Interface)]
            IAGMGE_FSketch sk,
            [In]  Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep pt);

        /// <summary>
        /// This is the only object-adding call here that also copies a selection-info structure by
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddSelectedObjectEntity(
            [In, MarshalAs(UnmanagedType.Interface)]
            IAGMGE_Object obj, [In]  Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep pt,
            [In]  Melmedex.Common.Interop.agmTypes.ansSelectionInfo selInfo);

        /// <summary>
        /// This mirrors ansAddSelectedPlaneEntity for a body.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ansAddSelectedBodyEntity(
            [In, MarshalAs(UnmanagedType.Interface)]
            IAGMGE_Body body,
            [In]  Melmedex.Common.Interop.agmTypes.idlDatumPoint3dRep pt);

        /// <summary>
        /// pSketch, x and y are ref parameters, so they carry values both into and out of the call
        /// and C# requires them to be assigned before calling.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSketchAndSelPt(
            [MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo pEdge,
            [MarshalAs(UnmanagedType.Interface)]
            ref IAGMGE_FSketch pSketch,
            ref double x,
            ref double y);

        /// <summary>
        /// This has the same in-out contract as getSketchAndSelPt, returning a plane in place of a
        /// sketch.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPlaneAndSelPt(
           [MarshalAs(UnmanagedType.Interface)] IAGMGE_Topo pEdge,
           [MarshalAs(UnmanagedType.Interface)]
            ref IAGMGE_FPlane pPlane,
           ref double x,
           ref double y);



        /// <summary>
        /// It takes no arguments and returns no result, so it acts only on state held by the native
        /// selection manager.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void activateNextHighlightedTransient();
        //
        // For edge on outer geoms
        //
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGeometry3dSelListSize(out Int32 _BIDL_NAME_0000);

        /// <summary>
        /// The geometry comes back together with its selection info, which is copied out by value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getGeometry3dSelListIndex(
            [In] Int32 _BIDL_NAME_0000,
            [MarshalAs(UnmanagedType.Interface)] out IAGMGE_Geometry3d _BIDL_NAME_0001,
            out Melmedex.Common.Interop.agmTypes.ansSelectionInfo _BIDL_NAME_0002);

        /// <summary>
        /// Like isPrimarySelection it returns nothing, and a failure HRESULT surfaces as an
        /// exception; here the entry is chosen by index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void isSelectionAxis(
            [In] Int32 index   );

        /// <summary>
        /// nearFlag comes back as a plain Int32, while the nearest end and the tangent are 2-D
        /// structures copied out by value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getEndandTanofSelectedEdge(
            [In] Int32 index,
            out Int32 nearFlag,
            out Melmedex.Common.Interop.idldsgelib.idlDSGePoint2d nrstEnd,
            out Melmedex.Common.Interop.idldsgelib.idlDSGeVector2d tan);

        /// <summary>
        /// The direction comes back as two separate doubles, dx and dy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getDirectionofSelectedLine(
            [In] Int32 index,
            out double dx,
            out double dy);

        //- for interactive loop topo selections
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void nextLoopSelection();
    }

    /// <summary>
    /// This is a dual interface, so late-bound callers also reach its methods through IDispatch by
    /// DispIds 1 to 3. Both those IDs and the vtable order must match the native type.
    /// </summary>
    [
        ComImport,
        Guid("85AD3CF8-F7EB-4B30-9546-E86E042A15DD"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAnsSpotPreview
    {
        /// <summary>
        /// Both the facet interface and the draw-style value flow into the native side, and nothing
        /// comes back apart from the HRESULT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(1)]
        void IGetDisplayData(
            [In, MarshalAs(UnmanagedType.Interface)] IAGMGE_Facets  facets,
                    [In] Melmedex.Common.Interop.agmTypes.drawStyle dstyle);

        /// <summary>
        /// pos and dir are each copied into a native buffer of three doubles, so each array needs
        /// at least three elements, and the stream interface is passed by reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(2)]
        void DragSpotPreview(
            [In, MarshalAs( UnmanagedType.LPArray, SizeConst = 3)] double[]   pos ,
            [In, MarshalAs( UnmanagedType.LPArray, SizeConst = 3)] double[]  dir   ,
            [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf stream);

        /// <summary>
        /// The caller supplies an array of at least three doubles, which the native side fills, as
        /// in the vertex coordinate calls.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall), DispId(3)]
        void getCoords(
            [Out, MarshalAs( UnmanagedType.LPArray, SizeConst = 3)] double[] coords);

    }



    //-----------------------------------------------------------------
    //
    // ENUM CONSTRAINT INTERFACE
    //
    [
        ComImport,
        Guid("E535AA94-3F4F-4fb6-811B-FE275B53AA50"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IEnumIAGMGE_Constraint
    {
        /// <summary>
        /// This follows the standard COM enumerator contract: pceltFetched reports how many items
        /// came back, and running out yields S_FALSE, a success code that raises no exception, so
        /// loops must stop on the fetched count rather than wait for a catch. Items arrive as
        /// IUnknown objects and must be cast to the constraint interface before use.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next(
            [In] UInt32 celt,
            [Out,  MarshalAs(UnmanagedType.IUnknown)]
            out object rgelt,
            out UInt32 pceltFetched);

        /// <summary>
        /// This advances without returning items, and going past the end gives S_FALSE without an
        /// exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip(
            [In] UInt32 celt);

        /// <summary>
        /// This puts the enumerator back at the first item.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// The clone keeps its own position, so the clone and the original advance independently.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone(
            [Out, MarshalAs(UnmanagedType.Interface)]
            out IEnumIAGMGE_Constraint ppenum);

    }

    //-----------------------------------------------------------------
    //
    // ENUM DIMENSION INTERFACE
    //
    [
        ComImport,
        Guid("B013166D-15BB-49e6-82DB-4C4C38097F08"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IEnumIAGMGE_Dimension
    {
        /// <summary>
        /// This follows the same contract as the constraint enumerator, and items arrive as
        /// IUnknown and need a cast to the dimension interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next(
            [In] UInt32 celt,
            [Out,  MarshalAs(UnmanagedType.IUnknown)]
            out object rgelt,
            out UInt32 pceltFetched);

        /// <summary>
        /// This advances by celt items, and reaching the end is reported as S_FALSE, not as an
        /// exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip(
            [In] UInt32 celt);

        /// <summary>
        /// This puts the enumerator back at the first dimension.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// The copy starts at the same position and then advances independently of the original.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone(
            [Out, MarshalAs(UnmanagedType.Interface)]               out IEnumIAGMGE_Dimension ppenum);
    }

    /// <summary>
    /// This is an edge enumerator with the standard Next, Skip, Reset and Clone slots in that
    /// order.
    /// </summary>
    [
        ComImport,
        Guid("4A80B263-120F-43ea-B645-EE398AE314E5"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IEnumIAGMGE_Edge
    {
        /// <summary>
        /// Unlike the constraint and dimension enumerators, the item is marshaled straight to
        /// IAGMGE_Edge, so no cast is needed, and pceltFetched still signals the end.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next(
            [In] UInt32 celt,
            [Out,  MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_Edge rgelt,
            out UInt32 pceltFetched);

        /// <summary>
        /// This moves past celt edges without returning them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip(
            [In] UInt32 celt);

        /// <summary>
        /// This puts the enumerator back at the first edge.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// The copy starts at the same position and then advances independently of the original.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone(
            [Out, MarshalAs(UnmanagedType.Interface)]
            out IEnumIAGMGE_Edge ppenum);

    }

    //-----------------------------------------------------------------
    //
    // ENUM EDGE3D INTERFACE
    //
    [
        ComImport,
        Guid("B70DEB29-B9D9-4b4f-A24A-598C38D7933A"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IEnumIAGMGE_Edge3d
    {
        /// <summary>
        /// The item is marshaled straight to IAGMGE_Edge3d, and the caller checks pceltFetched to
        /// detect the end.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Next(
            [In] UInt32 celt,
            [Out,  MarshalAs(UnmanagedType.Interface)]
            out IAGMGE_Edge3d rgelt,
            out UInt32 pceltFetched);

        /// <summary>
        /// This moves past celt 3-D edges, with S_FALSE and no exception at the end.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Skip(
            [In] UInt32 celt);

        /// <summary>
        /// This puts the enumerator back at the first 3-D edge.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// The copy starts at the same position and then advances independently of the original.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clone(
            [Out, MarshalAs(UnmanagedType.Interface)]
            out IEnumIAGMGE_Edge3d ppenum);

    }


}
