/*
 * Builds the GPU geometry for a list of body displays in two passes that share one MeshBuildData:
 * first the shaded triangles of every body, packed into vertex and index pages that end up in
 * dxFaces, then the wire edges, packed into separate position-only pages that end up in dxEdges.
 * Each display receives rendering runs (page, first index, primitive count) pointing into those
 * pages. The edge pass sorts edges by type using per-type counts that BuildFaceEdgesRendering adds
 * up while faces are faceted, and it rewrites perEdgeInfo so each edge carries its run. The other
 * helpers fill a face's facet arrays from a modeler rendering, transform facets, compute mesh
 * boxes and build a box's vertex buffer.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBounded
    {
        /// <summary>
        /// Returns the milliseconds spent building buffers, measured from T0 (set once every
        /// display has its faceting) to the end, so the faceting time is not included. dxFaces and
        /// dxEdges are only assigned when their pass produced at least one page; otherwise the
        /// caller's values are left as they were.
        /// </summary>
        protected static uint BuildBodyMesh(int strideSize, IList<BodyDisplay> displays, ref DxWrapper.MeshRenderingSet dxFaces, ref DxWrapper.MeshRenderingSet dxEdges)
        {
            long T0 = 0;
            try
            {
                D3DHelper.MeshBuildData buildData = new D3DHelper.MeshBuildData();
                D3DHelper.MeshBuildInfo buildInfo = new D3DHelper.MeshBuildInfo();
                buildData.strideSize = strideSize;
                // Faceting must exist before any mesh is built, so any display that is not ready
                // is faceted here, before the timer starts.
                foreach (BodyDisplay display in displays)
                {
                    if (!display.isFacetingReady)
                        display.BuildBodyFaceting(false, 0, 0d, null);
                }
                T0 = GraphicsScene.Stopwatch.ElapsedMilliseconds;
                buildData.vbPagesList = new List<DxWrapper.VertexBuffer>(32);
                buildData.ibPagesList = new List<DxWrapper.IndexBuffer>(32);
                buildData.bodyDxRenderingList = new List<DxWrapper.MeshRenderingRun>(32);
                buildData.faceDxRenderingList = new List<DxWrapper.MeshRenderingRun>(32);
                buildData.edgesDxRenderingList = new List<DxWrapper.MeshRenderingRun>(32);
                // The temporary index buffer's usable size is kept three indices short of its
                // length (one triangle's worth); the edge pass below uses two (one segment) or six
                // instead.
                buildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
                // The position capacity is the graphics buffer's byte size divided by the vertex
                // stride, less the same margin. For example, a 65536-byte buffer with a 32-byte
                // stride gives 2048 - 3 = 2045 vertices.
                buildData.tmpPositionBufferSize = ((int)D3DHelper.GraphicsBuffer.Size / buildData.strideSize) - 3;
                foreach (BodyDisplay display in displays)
                {
                    // The display keeps the face stride that its runs were built with.
                    display.strideSize = buildData.strideSize;
                    if (display is StrideBodyDisplay)
                    {
                        // Same pattern as in each branch below: clear this body's run list and
                        // record the current page (bpc) and vertex and index counts (bvo, bio) so
                        // the body's trailing run can be measured from them afterwards.
                        buildData.bodyDxRenderingList.Clear();
                        buildData.bpc = (int)buildData.ibPagesList.Count;
                        buildData.bvo = buildData.vc;
                        buildData.bio = buildData.ic;
                        // perfaceInfo is handed to BuildMesh only for the duration of this stride
                        // body and is cleared right after, so it does not leak into the next
                        // display.
                        buildData.perfaceInfo = display.perFaceInfo;
                        var strideBody = (display.SolidBody as IStrideBody);
                        buildInfo.BuildMesh(strideBody, ref buildData);
                        buildData.perfaceInfo = null;
                    }
                    else if (display.ConnectedMesh == null)
                    {
                        if (display.lattice == null)
                        {
                            ICollection<IFaceInfo> finfos;
                            // The incomplete face table takes priority over the complete one; a
                            // display with neither is skipped entirely and receives no body runs,
                            // punch rendering or box mesh.
                            if (display.perFaceInfoIncomplete == null)
                            {
                                if (display.perFaceInfo == null)
                                    continue;
                                finfos = display.perFaceInfo.Values;
                            }
                            else
                                finfos = display.perFaceInfoIncomplete.Values;
                            buildData.bodyDxRenderingList.Clear();
                            buildData.bpc = (int)buildData.ibPagesList.Count;
                            buildData.bvo = buildData.vc;
                            buildData.bio = buildData.ic;
                            foreach (FaceInfo faceInfo in finfos)
                            {
                                if (faceInfo.FacetsVerticesCount > 0)
                                {
                                    // Each face's runs are snapshotted from faceDxRenderingList
                                    // right after its own BuildMesh call.
                                    buildInfo.BuildMesh(faceInfo, ref buildData);
                                    faceInfo.FaceRendering = buildData.faceDxRenderingList.ToArray();
                                }
                            }
                        }
                        else
                        {
                            // A lattice display only resets the offsets, so no indices are added
                            // and the check below finds nothing to close.
                            buildData.bodyDxRenderingList.Clear();
                            buildData.bpc = (int)buildData.ibPagesList.Count;
                            buildData.bvo = buildData.vc;
                            buildData.bio = buildData.ic;
                        }
                    }
                    else
                    {
                        buildData.bodyDxRenderingList.Clear();
                        buildData.bpc = (int)buildData.ibPagesList.Count;
                        buildData.bvo = buildData.vc;
                        buildData.bio = buildData.ic;
                        buildInfo.BuildMesh(display.ConnectedMesh, ref buildData);
                    }
                    // Closes the body's trailing run over the indices added since bio; the count
                    // is in triangles. For example, bio = 300 and ic = 900 give a run starting at
                    // index 300 with 200 triangles.
                    if (buildData.ic - buildData.bio > 0)
                    {
                        DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.bpc, buildData.bio, (buildData.ic - buildData.bio) / 3);
                        buildData.bodyDxRenderingList.Add(dxRun);
                    }
                    // Bodies that produced no run keep their previous bodyRendering and get no
                    // punch or box rendering.
                    if (buildData.bodyDxRenderingList.Count > 0)
                    {
                        display.bodyRendering = buildData.bodyDxRenderingList.ToArray();
                        if (display.punchCapDisplays != null)
                        {
                            // The punch wall is built with the face stride, while the caps are
                            // built with no stride argument.
                            display.punchWallDisplay.BuildRendering(buildData.strideSize);
                            foreach (PunchCapDisplay capDisplay in display.punchCapDisplays.Values)
                                capDisplay.BuildRendering();
                        }
                        // The bounding box vertex buffer is built once per display and kept while
                        // boxVB is non-null.
                        if (display.boxVB == null)
                            BuildBodyBoxMesh(ref display.meshBox, ref display.boxVB);
                    }
                }
                // Flushes the last, partially filled page; without this the final vertices and
                // indices would never reach a page.
                if (buildData.ic > 0)
                    D3DHelper.AddPage(ref buildData);
                if (buildData.vbPagesList.Count > 0)
                {
                    dxFaces.Vertices = buildData.vbPagesList.ToArray();
                    dxFaces.Indices = buildData.ibPagesList.ToArray();
                }
                // The face pages are already copied into dxFaces, so counters and page lists are
                // reset to start the edge pages from zero.
                buildData.vc = 0;
                buildData.ic = 0;
                buildData.vbPagesList.Clear();
                buildData.ibPagesList.Clear();
                PagedArray<EdgeInfoTmp> perEdgeInfoArray = new PagedArray<EdgeInfoTmp>(32768);
                // Edges are drawn from positions only, so the stride switches and every margin
                // below is recomputed with it.
                buildData.strideSize = DxWrapper.CustomVertex.PositionOnly.StrideSize;
                int iT;
                foreach (BodyDisplay display in displays)
                {
                    if (display is StrideBodyDisplay)
                    {
                        buildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
                        buildData.tmpPositionBufferSize = ((int)D3DHelper.GraphicsBuffer.Size / buildData.strideSize) - 2;
                        buildData.pc2 = (int)buildData.ibPagesList.Count;
                        buildData.io2 = buildData.ic;
                        buildData.edgesDxRenderingList.Clear();
                        // process edges of the body...
                        var strideBody = (display.SolidBody as IStrideBody);
                        // Stride bodies only get regular edges; their whole wire output goes into
                        // one regularEdgesRange.
                        buildInfo.BuildWire(strideBody, ref buildData);
                        if (buildData.ic > buildData.io2)
                        {
                            // Line lists use two indices per segment, so the run's primitive count
                            // is the index span halved. For example, 40 new indices make 20
                            // segments.
                            DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                            buildData.edgesDxRenderingList.Add(dxRun);
                        }
                        display.regularEdgesRange = buildData.edgesDxRenderingList.ToArray();
                    }
                    else
                    {
                        if (display.perEdgeInfo == null)
                        {
                            // Displays without perEdgeInfo only get edges when they are meshes
                            // that ask for edge rendering; all others get no edge ranges from this
                            // pass.
                            if (display.buildEdgeRendering && display.isMesh)
                            {
                                if (display.ConnectedMesh != null)
                                {
                                    int[] visble = null;
                                    // When the mesh has marked edges only those are drawn;
                                    // otherwise all its regular edges are.
                                    if (display.ConnectedMesh.HasMarkedEdges)
                                        visble = display.ConnectedMesh.GetMarkedEdges();
                                    buildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
                                    buildData.tmpPositionBufferSize = ((int)D3DHelper.GraphicsBuffer.Size / buildData.strideSize) - 2;
                                    buildData.pc2 = (int)buildData.ibPagesList.Count;
                                    buildData.vo2 = buildData.vc;
                                    buildData.io2 = buildData.ic;
                                    buildData.edgesDxRenderingList.Clear();
                                    if (visble != null)
                                        D3DHelper.BuildMeshCustomEdgeRendering(display.ConnectedMesh, visble, ref buildData);
                                    else
                                        D3DHelper.BuildMeshRegularEdgeRendering(display.ConnectedMesh, ref buildData);
                                    if (buildData.ic > buildData.io2)
                                    {
                                        DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                                        buildData.edgesDxRenderingList.Add(dxRun);
                                    }
                                    display.regularEdgesRange = buildData.edgesDxRenderingList.ToArray();
                                    // Open (laminar) edges are added only for meshes that are not
                                    // solid, and non-manifold edges only for meshes that are not
                                    // manifold, each as its own run after the regular ones.
                                    if (!display.ConnectedMesh.IsSolid)
                                    {
                                        buildData.pc2 = (int)buildData.ibPagesList.Count;
                                        buildData.vo2 = buildData.vc;
                                        buildData.io2 = buildData.ic;
                                        buildData.edgesDxRenderingList.Clear();
                                        D3DHelper.BuildMeshOpenEdgeRendering(display.ConnectedMesh, ref buildData);
                                        if (buildData.ic > buildData.io2)
                                        {
                                            DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                                            buildData.edgesDxRenderingList.Add(dxRun);
                                        }
                                        display.laminarEdgesRange = buildData.edgesDxRenderingList.ToArray();
                                    }
                                    if (!display.ConnectedMesh.IsManifold)
                                    {
                                        buildData.pc2 = (int)buildData.ibPagesList.Count;
                                        buildData.vo2 = buildData.vc;
                                        buildData.io2 = buildData.ic;
                                        buildData.edgesDxRenderingList.Clear();
                                        D3DHelper.BuildMeshNonManifoldEdgeRendering(display.ConnectedMesh, ref buildData);
                                        if (buildData.ic > buildData.io2)
                                        {
                                            DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                                            buildData.edgesDxRenderingList.Add(dxRun);
                                        }
                                        // Unlike the other ranges, nonManifoldEdgesRange is only
                                        // overwritten when there is at least one run, so an empty
                                        // result keeps the previous value.
                                        if (buildData.edgesDxRenderingList.Count > 0)
                                            display.nonManifoldEdgesRange = buildData.edgesDxRenderingList.ToArray();
                                    }
                                }
                                else if (display.perFaceInfoIncomplete != null)
                                {
                                    buildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 6;
                                    buildData.tmpPositionBufferSize = ((int)D3DHelper.GraphicsBuffer.Size / buildData.strideSize) - 6;
                                    buildData.pc2 = (int)buildData.ibPagesList.Count;
                                    buildData.vo2 = buildData.vc;
                                    buildData.io2 = buildData.ic;
                                    buildData.edgesDxRenderingList.Clear();
                                    // Edges come from each incomplete face in turn and are all
                                    // gathered into one regular run.
                                    foreach (IFaceInfo iface in display.perFaceInfoIncomplete.Values)
                                        D3DHelper.BuildMeshEdgeRendering((FaceInfoInternal)(FaceInfo)iface, ref buildData);
                                    if (buildData.ic > buildData.io2)
                                    {
                                        DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                                        buildData.edgesDxRenderingList.Add(dxRun);
                                    }
                                    display.regularEdgesRange = buildData.edgesDxRenderingList.ToArray();
                                }
                            }
                        }
                        else
                        {
                            buildData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
                            buildData.tmpPositionBufferSize = ((int)D3DHelper.GraphicsBuffer.Size / buildData.strideSize) - 2;
                            int n = display.perEdgeInfo.Count;
                            buildData.pc2 = (int)buildData.ibPagesList.Count;
                            buildData.vo2 = buildData.vc;
                            buildData.io2 = buildData.ic;
                            // perEdgeInfoArray is shared by all displays and resized to this
                            // display's edge count before the sort.
                            perEdgeInfoArray.Reset(n);
                            // rtOffset holds the first slot of each edge type in the sorted array,
                            // as running sums of the body's per-type counts. For example, with 5
                            // regular, 2 laminar, 0 tangent and 3 soft edges the offsets are 0, 5,
                            // 7, 7 and bend starts at 10.
                            int[] rtOffset = new int[16];
                            rtOffset[(int)EdgeByType.Regular] = 0;
                            rtOffset[(int)EdgeByType.Laminar] = display.regularEdgesCount;
                            rtOffset[(int)EdgeByType.Tangent] = rtOffset[(int)EdgeByType.Laminar] + display.laminarEdgesCount;
                            rtOffset[(int)EdgeByType.Soft] = rtOffset[(int)EdgeByType.Tangent] + display.tangentEdgesCount;
                            rtOffset[(int)EdgeByType.Bend] = rtOffset[(int)EdgeByType.Soft] + display.softEdgesCount;
                            rtOffset[(int)EdgeByType.NonManifold] = rtOffset[(int)EdgeByType.Bend] + display.flatBendEdgesCount;
                            DxWrapper.MeshRenderingRun[][] runsByType = new DxWrapper.MeshRenderingRun[16][];
                            // A counting sort: each edge goes to its type's next slot, so edges
                            // end up grouped by type in the order Regular, Laminar, Tangent, Soft,
                            // Bend, NonManifold. The slots only line up when the display's
                            // per-type counts match the types stored in perEdgeInfo.
                            foreach (KeyValuePair<int, EdgeInfo> kv in display.perEdgeInfo)
                            {
                                EdgeInfo verInfo = kv.Value;
                                EdgeInfoTmp perEdgeTmp = new EdgeInfoTmp(kv.Key, verInfo.faceInfo, verInfo.faceEdgeTableIndex, verInfo.type);
                                EdgeByType type = verInfo.type;
                                int index = rtOffset[(int)type]++;
                                perEdgeInfoArray[index] = perEdgeTmp;
                            }
                            buildData.lastFaceInfo = null;
                            buildData.edgesDxRenderingList.Clear();
                            // Walks the sorted edges and builds each one's rendering in turn; a
                            // run is closed whenever the type changes or the array ends, so each
                            // type gets its own runs.
                            for (iT = 0; ; )
                            {
                                EdgeInfoTmp item = perEdgeInfoArray[iT];
                                D3DHelper.BuildEdgeRendering(item.faceEdgeTableIndex, (FaceInfoInternal)item.faceInfo, ref buildData);
                                EdgeInfo info = new EdgeInfo(ref item, buildData.edgeRun);
                                // The dictionary entry is replaced with an EdgeInfo that carries
                                // the edge's run; this is safe here because the loop enumerates
                                // the array, not the dictionary.
                                display.perEdgeInfo[item.modelerEdge] = info;
                                if (++iT == perEdgeInfoArray.Length || info.type != perEdgeInfoArray[iT].type)
                                {
                                    if (buildData.ic > buildData.io2)
                                    {
                                        DxWrapper.MeshRenderingRun dxRun = new DxWrapper.MeshRenderingRun(buildData.pc2, buildData.io2, (buildData.ic - buildData.io2) / 2);
                                        buildData.edgesDxRenderingList.Add(dxRun);
                                    }
                                    // Types with no edges never reach this line, so their slot in
                                    // runsByType stays null and so does the matching range field
                                    // below.
                                    runsByType[(int)info.type] = buildData.edgesDxRenderingList.ToArray();
                                    buildData.edgesDxRenderingList.Clear();
                                    if (iT == perEdgeInfoArray.Length)
                                        break;
                                    // The next type's runs start at the current page and counts.
                                    buildData.pc2 = (int)buildData.ibPagesList.Count;
                                    buildData.vo2 = buildData.vc;
                                    buildData.io2 = buildData.ic;
                                }
                            }
                            display.regularEdgesRange = runsByType[(int)EdgeByType.Regular];
                            display.laminarEdgesRange = runsByType[(int)EdgeByType.Laminar];
                            display.tangentEdgesRange = runsByType[(int)EdgeByType.Tangent];
                            display.softEdgesRange = runsByType[(int)EdgeByType.Soft];
                            display.flatBendEdgesRange = runsByType[(int)EdgeByType.Bend];
                            display.otherEdgesRange = runsByType[(int)EdgeByType.NonManifold];
                        }
                    }
                }
                if (buildData.ic > 0)
                    D3DHelper.AddPage(ref buildData);
                if (buildData.vbPagesList.Count > 0)
                {
                    // Unlike dxFaces, the edge arrays are allocated and filled with CopyTo.
                    dxEdges.Vertices = new DxWrapper.VertexBuffer[buildData.vbPagesList.Count];
                    dxEdges.Indices = new DxWrapper.IndexBuffer[buildData.ibPagesList.Count];
                    buildData.vbPagesList.CopyTo(dxEdges.Vertices);
                    buildData.ibPagesList.CopyTo(dxEdges.Indices);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return (uint)(GraphicsScene.Stopwatch.ElapsedMilliseconds - T0);
        }
        /// <summary>
        /// Builds a vertex buffer for meshBox as six quads of four vertices, each quad with its
        /// face's outward normal (-Y, -X, +Y, +X, +Z, -Z in that order). An empty box returns
        /// without touching boxVB.
        /// </summary>
        internal unsafe static void BuildBodyBoxMesh(ref Box meshBox, ref DxWrapper.VertexBuffer boxVB)
        {
            if (meshBox.IsEmpty)
                return;
            DxWrapper.CustomVertex.PositionNormal[] vertexData = new DxWrapper.CustomVertex.PositionNormal[24]
            {
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Max.Z, 0, -1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Max.Z, 0, -1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Min.Z, 0, -1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Min.Z, 0, -1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Max.Z, -1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Max.Z, -1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Min.Z, -1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Min.Z, -1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Max.Z, 0, 1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Max.Z, 0, 1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Min.Z, 0, 1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Min.Z, 0, 1, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Max.Z, 1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Max.Z, 1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Min.Z, 1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Min.Z, 1, 0, 0),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Max.Z, 0, 0, 1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Max.Z, 0, 0, 1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Max.Z, 0, 0, 1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Max.Z, 0, 0, 1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Max.Y, meshBox.Min.Z, 0, 0, -1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Max.X, meshBox.Min.Y, meshBox.Min.Z, 0, 0, -1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Min.Y, meshBox.Min.Z, 0, 0, -1),
                new DxWrapper.CustomVertex.PositionNormal(meshBox.Min.X, meshBox.Max.Y, meshBox.Min.Z, 0, 0, -1)
            };
            // The array is pinned so its address stays valid while the device copies 24 vertices'
            // worth of bytes from it.
            fixed (void* pVertexData = &vertexData[0])
            {
                boxVB = DxWrapper.Gx.Device.CreateVertexBuffer(24 * DxWrapper.CustomVertex.PositionNormal.StrideSize, pVertexData);
            }
        }
        /// <summary>
        /// Applies pendingTransform to every facet vertex of the face, transforming positions and
        /// normals, keeping UVs, and recomputing the face's mesh box from the transformed
        /// positions. A face with no vertices is left unchanged, box included.
        /// </summary>
        private void TryTransformMesh(FaceInfo faceInfo)
        {
            while (true)
            {
                Box bBox = Box.Empty;
                if (faceInfo.FacetsVerticesCount > 0)
                {
                    FacetsVertices src = faceInfo.GetFacetsVertices();
                    FacetsVertices dest;
                    // A shared face gets its own new vertex array, so the transform is written
                    // there instead of into the vertices it shares; src is taken before that array
                    // is created and is only read.
                    if (faceInfo.IsShared)
                    {
                        faceInfo.CreateFacetsVertices(faceInfo.FacetsVerticesCount);
                        dest = faceInfo.GetFacetsVertices();
                    }
                    else
                        dest = src;
                    for (int i = 0, n = faceInfo.FacetsVerticesCount; i < n; ++i)
                    {
                        FaceVertex vertex = src[i];
                        Point3D pos = this.pendingTransform * vertex.Position;
                        Direction norm = this.pendingTransform * vertex.Normal;
                        dest[i] = new FaceVertex(pos, norm, vertex.T.U, vertex.T.V);
                        bBox += pos;
                    }
                    faceInfo.SetMeshBox(ref bBox);
                }
                break;
            }
        }
        /// <summary>
        /// Returns the bounding box of the faceted faces under trans, with any pending transform
        /// composed as trans * pendingTransform. With vertexLevel the box comes from every facet
        /// vertex; otherwise it is the union of each face's stored mesh box under trans. A display
        /// without perFaceInfo returns an empty box.
        /// </summary>
        public virtual Box GetMeshBox(Matrix trans, bool vertexLevel)
        {
            while (true)
            {
                if (this.isTransformPending)
                    trans *= this.pendingTransform;
                Box bb = Box.Empty;
                if (this.perFaceInfo != null)
                {
                    if (vertexLevel)
                    {
                        foreach (FaceInfo faceInfo in perFaceInfo.Values)
                        {
                            FacetsVertices src = faceInfo.GetFacetsVertices();
                            for (int i = 0; i < faceInfo.FacetsVerticesCount; i++)
                            {
                                Point3D pos = trans * src[i].Position;
                                bb += pos;
                            }
                        }
                    }
                    else
                    {
                        foreach (FaceInfo faceInfo in perFaceInfo.Values)
                        {
                            if (faceInfo.FacetsVerticesCount > 0)
                                bb += trans * faceInfo.MeshBox;
                        }
                    }
                }
                return bb;
            }
        }
        /// <summary>
        /// Classification hook used by BuildFaceEdgesRendering for edges it has not seen before; an
        /// override changes which typed range an edge lands in.
        /// </summary>
        protected virtual EdgeByType GetBodyDisplayEdgeType(IEdge edge)
        {
            return GetEdgeType(edge);
        }

        /// <summary>
        /// Fills faceInfo with the face's facets from its rendering: the vertices (UVs scaled by the
        /// rendering's UVFactor), the triangles of its strips and its mesh box, which is added to
        /// meshBox. reverse turns every triangle round (the punch walls, drawn with negated normals).
        /// </summary>
        internal static void BuildFaceRendering(IFace face, IFaceRendering faceRendering, FaceInfo faceInfo, ref Box meshBox, bool reverse)
        {
            // The list is presized to three indices per facet.
            List<int> indices = new List<int>(faceRendering.FacetCount * 3);
            foreach (IFacetStrip strip in faceRendering.FacetStrips)
            {
                foreach (Facet facet in strip.GetFacets(FacetStripType.Triangles))
                {
                    indices.Add(facet.Vertex0);
                    // Swapping the second and third vertex reverses each triangle's winding order.
                    indices.Add(reverse ? facet.Vertex2 : facet.Vertex1);
                    indices.Add(reverse ? facet.Vertex1 : facet.Vertex2);
                }
            }
            IList<FacetVertex> vertices = faceRendering.Vertices;
            faceInfo.CreateFacetsIndices(indices.Count, vertices.Count);
            FacetsIndices facetsIndices = faceInfo.GetFacetsIndices();
            for (int i = 0; i < indices.Count; i++)
                facetsIndices[i] = indices[i];

            faceInfo.CreateFacetsVertices(vertices.Count);
            FacetsVertices facetsVertices = faceInfo.GetFacetsVertices();
            ParamUV uvFactor = faceRendering.UVFactor;
            Box faceBox = Box.Empty;
            for (int i = 0; i < vertices.Count; i++)
            {
                FacetVertex vertex = vertices[i];
                faceBox += vertex.Position;
                // UVs are scaled per axis. For example, UV (0.5, 2) with UVFactor (4, 0.25) is
                // stored as (2, 0.5).
                facetsVertices[i] = new FaceVertex(vertex.Position, vertex.Normal, vertex.UV.U * uvFactor.U, vertex.UV.V * uvFactor.V);
            }
            faceInfo.IsUVReady = true;
            faceInfo.SetMeshBox(ref faceBox);
            meshBox += faceBox;
        }

        /// <summary>
        /// A face carrying sheet-metal text: its rendering comes from the body's rendering with the
        /// text (SheetMetalTextDisplay), which already holds the text cut into the face, so it is
        /// built as any other face.
        /// </summary>
        internal static void BuildFaceRendering2(IFace face, IFaceRendering faceRendering, IList<IList<ISolidBody>> metalText, FaceInfo faceInfo, TessellationInfo tessellationInfo, ref Box meshBox)
        {
            BuildFaceRendering(face, faceRendering, faceInfo, ref meshBox, false);
        }
        /// <summary>
        /// Fills the face's edge ranges and edge index array in two passes over edgeRenderings. The
        /// first pass assigns each edge a type, registering edges not yet in perEdgeInfoTmp, and
        /// sums segments per type. The second pass writes segment index pairs grouped by type and
        /// records each edge's start and segment count. The body's per-type edge counters grow only
        /// by newly registered edges, which keeps them consistent with the counting sort in
        /// BuildBodyMesh.
        /// </summary>
        internal void BuildFaceEdgesRendering(IDictionary<IEdge, IEdgeRendering> edgeRenderings, FaceInfo faceInfo, Dictionary<int, EdgeInfo> perEdgeInfoTmp, SheetMetal.ISheetMetalUnfoldInfo unfoldInfo, INominalForm form)
        {
            int ii = 0;
            int totSegCount = 0;
            int[] vEdgeTypeSegCount = new int[16];
            int[] vEdgeTypeCount = new int[16];
            faceInfo.CreateEdgesRanges(edgeRenderings.Count);
            EdgesRanges faceEdgesRanges = faceInfo.GetEdgesRanges();
            foreach (KeyValuePair<IEdge, IEdgeRendering> kv in edgeRenderings)
            {
                IEdge edge;
                EdgeByType edgeRndType;
                IEdgeRendering rendering;
                int idKey;
                int newSegCount;
                edge = kv.Key;
                idKey = edge.Key.Value;
                EdgeInfo edgeInfoTmp;
                // An edge shared by two faces is registered only by the first face that reaches
                // it; later faces reuse its stored type so both faces file it under the same type,
                // and it is counted once.
                if (!perEdgeInfoTmp.TryGetValue(idKey, out edgeInfoTmp))
                {
                    edgeRndType = GetBodyDisplayEdgeType(edge);
                    // If the edge is part of a flat bend extent, then set the type for it to flat-bend:
                    if (unfoldInfo != null && IsEdgeFlatBendExtent(edge, form, unfoldInfo))
                        edgeRndType = (EdgeByType)EdgeByType.Bend;
                    // The EdgeInfo remembers the registering face and the edge's index in that
                    // face's edge ranges.
                    edgeInfoTmp = new EdgeInfo(faceInfo, edgeRndType, ii);
                    perEdgeInfoTmp.Add(idKey, edgeInfoTmp);
                    ++vEdgeTypeCount[(int)edgeRndType];
                }
                else
                {
                    edgeRndType = edgeInfoTmp.type;
                }
                // The first pass only records key and type; start and count are filled in by the
                // second pass.
                faceEdgesRanges[ii] = new EdgeRange(edge.Key.Value, edgeRndType);
                rendering = kv.Value;
                newSegCount = rendering.Segments.Count;
                // Segment totals include every edge of this face, shared ones too, because each
                // face writes its own copy of the indices.
                vEdgeTypeSegCount[(int)edgeRndType] += newSegCount;
                totSegCount += newSegCount;
                ++ii;
            }
            // These counters feed the rtOffset sums in BuildBodyMesh.
            regularEdgesCount += vEdgeTypeCount[(int)EdgeByType.Regular];
            laminarEdgesCount += vEdgeTypeCount[(int)EdgeByType.Laminar];
            tangentEdgesCount += vEdgeTypeCount[(int)EdgeByType.Tangent];
            softEdgesCount += vEdgeTypeCount[(int)EdgeByType.Soft];
            flatBendEdgesCount += vEdgeTypeCount[(int)EdgeByType.Bend];
            otherEdgesCount += vEdgeTypeCount[(int)EdgeByType.NonManifold];
            if (totSegCount > 0)
            {
                // A face without any edge segments gets no edge index array.
                faceInfo.CreateEdgesIndices(totSegCount * 2, faceInfo.FacetsVerticesCount);
                // currOffset holds each type's write position in the index array as running sums
                // of two indices per segment. For example, 4 regular and 3 laminar segments put
                // laminar at 8 and tangent at 14.
                int[] currOffset = new int[16];
                currOffset[(int)EdgeByType.Regular] = 0;
                currOffset[(int)EdgeByType.Laminar] = vEdgeTypeSegCount[(int)EdgeByType.Regular] * 2;
                currOffset[(int)EdgeByType.Tangent] = currOffset[(int)EdgeByType.Laminar] + vEdgeTypeSegCount[(int)EdgeByType.Laminar] * 2;
                currOffset[(int)EdgeByType.Soft] = currOffset[(int)EdgeByType.Tangent] + vEdgeTypeSegCount[(int)EdgeByType.Tangent] * 2;
                currOffset[(int)EdgeByType.Bend] = currOffset[(int)EdgeByType.Soft] + vEdgeTypeSegCount[(int)EdgeByType.Soft] * 2;
                currOffset[(int)EdgeByType.NonManifold] = currOffset[(int)EdgeByType.Bend] + vEdgeTypeSegCount[(int)EdgeByType.Bend] * 2;
                // The second pass relies on edgeRenderings enumerating in the same order as the
                // first, so ii matches the entries already stored in faceEdgesRanges.
                ii = -1;
                foreach (KeyValuePair<IEdge, IEdgeRendering> kv in edgeRenderings)
                {
                    IEdge edge = kv.Key;
                    ++ii;
                    EdgeByType edgeRndType = faceEdgesRanges[ii].Type;
                    int startIndex = currOffset[(int)edgeRndType];
                    IEdgeRendering rendering = kv.Value;
                    int segCount = 0;
                    EdgesIndices edgeIndices = faceInfo.GetEdgesIndices();

                    // In each case we add segments to the EdgeRange.
                    IList<int> polyline = rendering.Polyline;
                    // A polyline of n points gives n - 1 segments, each written as the pair (p[i],
                    // p[i+1]), so points inside the polyline appear twice. For example, [7, 8, 9]
                    // writes 7, 8, 8, 9. The sizing above counted Segments.Count for every edge,
                    // so this stays inside the reserved span only when the two agree.
                    if (polyline != null)
                    {
                        segCount = polyline.Count - 1;
                        int i = 0;
                        while (i < segCount)
                        {
                            edgeIndices[currOffset[(int)edgeRndType]++] = polyline[i++];
                            edgeIndices[currOffset[(int)edgeRndType]++] = polyline[i];
                        }
                    }
                    else
                    {
                        segCount = rendering.Segments.Count;
                        foreach (Segment segment in rendering.Segments)
                        {
                            edgeIndices[currOffset[(int)edgeRndType]++] = segment.Start;
                            edgeIndices[currOffset[(int)edgeRndType]++] = segment.End;
                        }
                    }

                    // The range is rewritten with where this edge's indices start in the face's
                    // array and how many segments it owns.
                    faceEdgesRanges[ii] = new EdgeRange(edge.Key.Value, edgeRndType, startIndex, segCount);
                }
            }
        }
    }
}
