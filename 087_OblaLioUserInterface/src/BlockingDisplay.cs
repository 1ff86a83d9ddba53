/*
 * Renders a blocking body and keeps its GPU data in step with the model. BlockingDisplay resets
 * its analysis mesh when the body or block mesh state changes. It then builds paged vertex and
 * index buffers for each block material's faces and wire edges. It also draws the blocking cage as
 * instanced segments plus sphere-drawn interior points, rebuilding those pages lazily after any
 * release. Validate runs first so a fresh AnalysisMesh exists, and EnsureGraphics fills it once.
 * The shared-topology classes hold per-window and per-context draw data (faces, five edge groups,
 * their buffers and runs) and free the buffers before dropping the lists.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;
using Color = System.Drawing.Color;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using CustomVertex = DxWrapper.CustomVertex;
using OblaLio.BlockModeler;

namespace OblaLio.UserInterface
{
    using Mesh = DxWrapper.Mesh;

    /// <summary>
    /// Holds two groups of graphics: the analysis mesh (faces and wire per material), handled
    /// through the base class and reset by Validate, and the cage pages, built by DrawCageEdges and
    /// freed by DeleteMelmedexMesh or DisposeGraphics.
    /// </summary>
    public class BlockingDisplay : BodyDisplay
    {
        /// <summary>
        /// Face runs per block material keyed by HexaId, filled by TryUpdateMelmedexMeshGraphics
        /// and set to null rather than left empty when no material produced a mesh.
        /// </summary>
        internal Dictionary<int, MeshRenderingRun[]> materialFaceRendering = null;
        /// <summary>
        /// Wire-edge runs per HexaId; each entry holds only its own material's runs because the
        /// edge run list is cleared after every material.
        /// </summary>
        internal Dictionary<int, MeshRenderingRun[]> materialEdgeRendering = null;

        /// <summary>
        /// Edges whose cage DrawCageEdges turns into segments; it must be non-null whenever that
        /// method rebuilds its pages, since the build iterates it directly.
        /// </summary>
        internal BlockEdgeRenderItem[] Edges = null;
        /// <summary>
        /// Paged segment buffers, one PositionPositionColorColor vertex per segment; null means the
        /// pages have not been built yet.
        /// </summary>
        internal VertexBuffer[] cageEdges = null;
        /// <summary>
        /// Paged PositionColored points, one per interior point of each edge's SegmentPoints.
        /// </summary>
        internal VertexBuffer[] cageEdgesMidPoints = null;


        /// <summary>
        /// Block mesh source; Validate compares its UpdateState with melmedexMeshUpdateState to
        /// decide when the analysis mesh is thrown away and recreated.
        /// </summary>
        internal IMelmedexBlockMesh melmedexBlockMesh = null;

        /// <summary>
        /// Each pass that finds a stale state syncs it and loops; the next pass finds both states
        /// equal and breaks, so with stable inputs the body runs at most twice. A change in the
        /// body state alone only copies the state unless there is no block mesh.
        /// </summary>
        public override void Validate()
        {
            for (; ; )
            {
                if (this.updateState != this.body.Definition.UpdateState ||
                    (this.melmedexBlockMesh != null && this.melmedexMeshUpdateState != this.melmedexBlockMesh.UpdateState))
                {
                    this.updateState = this.body.Definition.UpdateState;

                    // With no block mesh, any body change drops the mesh and cage pages and
                    // nothing is recreated.
                    if (this.melmedexBlockMesh == null)
                    {
                        this.DeleteMelmedexMesh();
                    }
                    else if (this.melmedexMeshUpdateState != this.melmedexBlockMesh.UpdateState)
                    {
                        this.DeleteMelmedexMesh();
                        // An empty block mesh leaves melmedexMesh as DeleteMelmedexMesh left it.
                        // Only a non-empty one gets a fresh AnalysisMesh, which EnsureGraphics
                        // then fills.
                        if (!this.melmedexBlockMesh.IsEmpty)
                        {
                            this.melmedexMesh = new AnalysisMesh();
                        }
                        // Recording the block mesh state after the reset is what lets the next
                        // loop pass reach the break.
                        this.melmedexMeshUpdateState = this.melmedexBlockMesh.UpdateState;
                    }
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Releases the base analysis mesh and then the cage pages, so a mesh change also makes the
        /// next DrawCageEdges call rebuild its cage.
        /// </summary>
        internal override void DeleteMelmedexMesh()
        {
            base.DeleteMelmedexMesh();

            if (this.cageEdges != null)
            {
                foreach (var page in this.cageEdges)
                {
                    page.Dispose();
                }
                this.cageEdges = null;
            }

            if (this.cageEdgesMidPoints != null)
            {
                foreach (var page in this.cageEdgesMidPoints)
                {
                    page.Dispose();
                }
                this.cageEdgesMidPoints = null;
            }
        }

        public override void EnsureGraphics()
        {
            // Builds the GPU buffers only once per mesh. TryUpdateMelmedexMeshGraphics sets ready
            // when it finishes.
            if (this.melmedexMesh != null && !this.melmedexMesh.ready)
            {
                this.TryUpdateMelmedexMeshGraphics();
            }
        }

        /// <summary>
        /// get the bounding box
        /// </summary>
        /// <param name="trans"></param>
        /// <returns>the box</returns>
        public override Box GetBoundingBox(Matrix trans)
        {
            return trans * this.meshBox;
        }

        internal BlockingDisplay() { }

        /// <summary>
        /// Frees only the cage pages; setting both arrays to null makes the next DrawCageEdges call
        /// rebuild them.
        /// </summary>
        internal void DisposeCageGraphics()
        {
            if (this.cageEdges != null)
            {
                foreach (var page in this.cageEdges)
                {
                    page.Dispose();
                }
                this.cageEdges = null;
            }

            if (this.cageEdgesMidPoints != null)
            {
                foreach (var page in this.cageEdgesMidPoints)
                {
                    page.Dispose();
                }
                this.cageEdgesMidPoints = null;
            }
        }

        /// <summary>
        /// Pairs the base release with the cage release so no cage page outlives the rest of the
        /// graphics.
        /// </summary>
        public override void DisposeGraphics()
        {
            base.DisposeGraphics();
            this.DisposeCageGraphics();
        }


        /// <summary>
        /// Draws segments in two passes, then interior points as spheres. Pages are built on the
        /// first call or once the first cage page is disposed; an empty array is kept and draws
        /// nothing. clip and clipView choose one of four shader variants for both lines and
        /// spheres, and every device state changed here is restored on return.
        /// </summary>
        internal void DrawCageEdges(bool clip, bool clipView)
        {
            if (this.cageEdges == null || (this.cageEdges.Length > 0 && this.cageEdges[0].IsDisposed))
            {
                // generate Edge on Cage
                List<VertexBuffer> pages = new List<VertexBuffer>();
                // Vertices per page are the staging buffer's byte size over one segment's stride;
                // e.g. if that is 1000, then 2500 segments give pages of 1000, 1000 and 500.
                int pageSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionPositionColorColor.StrideSize;
                CustomVertex.PositionPositionColorColor ivertex;
                ivertex = new CustomVertex.PositionPositionColorColor();
                // ic counts vertices written to the shared staging buffer since the last page was
                // cut.
                int ic = 0;
                foreach (var eitem in Edges)
                {
                    var edge = eitem.Edge;
                    Color clr = BlockEdgeDrawMethods.GetBlockEdgeConnectivityColor(edge);
                    // EndColor carries the connectivity colour of the whole edge. StartColor below is set
                    // per segment from its dimension.
                    ivertex.EndColor = clr.ToArgb();

                    // Projected shapes draw each of the edge's polylines; otherwise the curve's
                    // polyline is used, or the raw segment points when the edge has no curve.
                    if (BlockModeler.BlockingVisibility.UseProjectedShape && edge.PolyLines != null)
                    {
                        int iline = 0;
                        foreach (var poly in edge.PolyLines)
                        {
                            // One dimension per polyline: 1 gives green, 3 cyan, anything else
                            // purple, and all segments of that polyline share it.
                            int geomdim = edge.PolyLineDimensions[iline++];
                            if (geomdim == 1)
                                clr = Color.Green;
                            else if (geomdim == 3)
                                clr = Color.Cyan;
                            else
                                clr = Color.Purple;

                            ivertex.StartColor = clr.ToArgb();

                            // Pos0 starts at the first point and each step writes the segment to
                            // the next point, then moves Pos0 forward, so n points give n-1
                            // segments.
                            ivertex.Pos0 = new DxWrapper.Vector3(poly[0]);
                            for (int i = 1; i < poly.Length; ++i)
                            {
                                ivertex.Pos1 = new DxWrapper.Vector3(poly[i]);
                                D3DHelper.GraphicsBuffer.SetData(ic, ivertex);
                                // When the staging buffer is full its contents become a new page
                                // and writing restarts at index zero.
                                if (++ic >= pageSize)
                                {
                                    D3DHelper.AddPage(ic, CustomVertex.PositionPositionColorColor.StrideSize, pages);
                                    ic = 0;
                                }
                                ivertex.Pos0 = ivertex.Pos1;
                            }
                        }
                    }
                    else
                    {
                        var cage = edge.EdgeCurve == null ? edge.SegmentPoints : edge.EdgeCurve.PolyLine;
                        var dims = edge.EdgeCurve == null ? edge.SegmentDimensions : edge.EdgeCurve.PolyLineDimensions;
                        // Segment i joins cage[i] and cage[i+1] and is coloured by dims[i]; four
                        // points give three segments coloured by dims[0], dims[1] and dims[2].
                        for (int i = 0; i < cage.Length - 1; ++i)
                        {
                            if (dims[i] == 1)
                                clr = Color.Green;
                            else if (dims[i] == 3)
                                clr = Color.Cyan;
                            else
                                clr = Color.Purple;

                            ivertex.StartColor = clr.ToArgb();
                            ivertex.Pos0 = new DxWrapper.Vector3(cage[i]);
                            ivertex.Pos1 = new DxWrapper.Vector3(cage[i + 1]);
                            D3DHelper.GraphicsBuffer.SetData(ic, ivertex);
                            if (++ic >= pageSize)
                            {
                                D3DHelper.AddPage(ic, CustomVertex.PositionPositionColorColor.StrideSize, pages);
                                ic = 0;
                            }
                        }
                    }
                }

                // Flushes the last partly filled page; with no segments at all the array stays
                // empty.
                if (ic > 0)
                {
                    D3DHelper.AddPage(ic, CustomVertex.PositionPositionColorColor.StrideSize, pages);
                }

                this.cageEdges = pages.ToArray();
                // The list is reused for the midpoint pages; ToArray already copied the segment
                // pages out.
                pages.Clear();

                // generate MidPoints on Cage
                int pageSize2 = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionColored.StrideSize;
                // Restarts the count; the midpoint vertices overwrite the same shared staging
                // buffer with a different stride.
                ic = 0;
                // Midpoints always come from SegmentPoints, whatever the projected-shape setting.
                foreach (var eitem in Edges)
                {
                    var edge = eitem.Edge;
                    var cage = edge.SegmentPoints;
                    // Only interior points get markers, indices 1 to Length-2: five points give
                    // three, two points give none. Dimension 1 maps to medium sea green, 3 to
                    // cyan, others lavender.
                    if (cage.Length > 2)
                    {
                        var dims = edge.SegmentDimensions;
                        for (int i = 1; i < cage.Length - 1; ++i)
                        {
                            Color mpClr = Color.Lavender;
                            if (dims[i] == 1)
                                mpClr = Color.MediumSeaGreen;
                            else if (dims[i] == 3)
                                mpClr = Color.Cyan;

                            CustomVertex.PositionColored ivertex2 = new CustomVertex.PositionColored(cage[i], mpClr.ToArgb());
                            D3DHelper.GraphicsBuffer.SetData(ic, ivertex2);
                            if (++ic >= pageSize2)
                            {
                                D3DHelper.AddPage(ic, CustomVertex.PositionColored.StrideSize, pages);
                                ic = 0;
                            }
                        }
                    }
                }

                if (ic > 0)
                {
                    D3DHelper.AddPage(ic, CustomVertex.PositionColored.StrideSize, pages);
                }

                this.cageEdgesMidPoints = pages.ToArray();
            }

            // Each setter returns the previous state, kept so the end of the method can put it
            // back.
            int sdepth = Gx.Device.SetDepthState(Device.DepthState0);
            int sblend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int sraster = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);
            EffectHandle program;
            if (clip) program = clipView ? Device.ShaderLineInstancedColoredColoredClipClipView : Device.ShaderLineInstancedColoredColoredClip;
            else program = clipView ? Device.ShaderLineInstancedColoredColoredClipView : Device.ShaderLineInstancedColoredColored;
            // SetProgram returns the program that was active, restored once both draws are done.
            program = Gx.Device.SetProgram(program);

            // First pass draws all segments at width -1.5 and alpha scale 0.2 under DepthState0;
            // the second pass below redraws them at -1.0 and full alpha under DepthState2.
            Gx.Device.SetLineWidth(-1.5f);
            Gx.Device.SetLineAlphaScale(0.2f);


            // The connectivity flag reaches the shader as 1.0 or 0.0 through the line colour
            // index.
            int AmiShowConnectivityEdges = GraphicsSceneContext.AmiShowConnectivityEdges ? 1 : 0;
            Gx.Device.SetLineColorIndex(Convert.ToSingle(AmiShowConnectivityEdges));
            Gx.Device.BeginProgram();
            // Slot 0 holds the shared segment mesh while slot 1 is set per page, so each page
            // draws one mesh instance per stored segment.
            Gx.Device.SetVertexBuffer(0, GraphicsSceneContext.segmentInstance.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
            Gx.Device.SetIndexBuffer(GraphicsSceneContext.segmentInstance.IndexBuffer);
            foreach (var page in this.cageEdges)
            {
                // Instance count is the page's byte size over the stride, which is the number of
                // segments in it.
                int pageInputCount = page.Size / CustomVertex.PositionPositionColorColor.StrideSize;
                Gx.Device.SetVertexBuffer(1, page, 0, CustomVertex.PositionPositionColorColor.StrideSize);
                Gx.Device.DrawIndexedTriangleListInstanced(GraphicsSceneContext.segmentInstance.VertexCount, 0, GraphicsSceneContext.segmentInstance.FaceCount, pageInputCount);
            }
            Gx.Device.SetDepthState(Device.DepthState2);
            Gx.Device.SetLineWidth(-1.0f);
            Gx.Device.SetLineAlphaScale(1.0f);
            foreach (var page in this.cageEdges)
            {
                int pageInputCount = page.Size / CustomVertex.PositionPositionColorColor.StrideSize;
                Gx.Device.SetVertexBuffer(1, page, 0, CustomVertex.PositionPositionColorColor.StrideSize);
                Gx.Device.DrawIndexedTriangleListInstanced(GraphicsSceneContext.segmentInstance.VertexCount, 0, GraphicsSceneContext.segmentInstance.FaceCount, pageInputCount);
            }
            Gx.Device.EndProgram();

            // Points use the sphere variant matching the same clip flags; line width is 2.4 for
            // this draw and reset to 0 afterwards.
            EffectHandle SPH = clip ? clipView ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip : clipView ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored;
            Gx.Device.SetProgram(SPH);
            Gx.Device.SetLineWidth(2.4f);

            Gx.Device.BeginProgram();
            foreach (var page in this.cageEdgesMidPoints)
            {
                int pageInputCount = page.Size / CustomVertex.PositionColored.StrideSize;
                Gx.Device.SetVertexBuffer(0, page, 0, CustomVertex.PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, pageInputCount);
            }
            Gx.Device.EndProgram();

            Gx.Device.SetLineWidth(0.0f);

            // Restores the program and the three states saved at the start, raster first.
            Gx.Device.SetProgram(program);
            Gx.Device.SetRenderState(sraster);
            Gx.Device.SetDepthState(sdepth);
            Gx.Device.SetBlendState(sblend);
        }


        /// <summary>
        /// Builds the analysis mesh buffers in two passes over the block materials, faces then wire
        /// edges, sharing one MeshBuildData whose counters and page lists are reset between passes.
        /// Materials whose mesh is missing or fails TryGetMesh are skipped. Setting ready at the
        /// end stops EnsureGraphics from running this again for the same mesh.
        /// </summary>
        protected override void TryUpdateMelmedexMeshGraphics()
        {
            D3DHelper.MeshBuildInfo mbInfo = new D3DHelper.MeshBuildInfo();
            // Staging limits keep three entries below the index and vertex capacity for the face
            // pass; the edge pass later switches to a margin of two.
            D3DHelper.MeshBuildData mbData = new D3DHelper.MeshBuildData()
            {
                strideSize = CustomVertex.PositionNormalIndexed.StrideSize,
                vbPagesList = new List<VertexBuffer>(32),
                ibPagesList = new List<IndexBuffer>(32),
                bodyDxRenderingList = new List<MeshRenderingRun>(32),
                faceDxRenderingList = new List<MeshRenderingRun>(32),
                edgesDxRenderingList = new List<MeshRenderingRun>(32),

                tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3,
                tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionNormalIndexed.StrideSize - 3
            };

            // FACES
            var iBlocking = body as IBlocking;
            this.materialFaceRendering = new Dictionary<int, MeshRenderingRun[]>();
            int[] indices;
            int[] item;
            Point3D[] positions;
            float[] vertexSizes;

            List<MeshRenderingRun> runList = new List<MeshRenderingRun>();
            foreach (var bm in iBlocking.BlockMaterials)
            {
                var bmesh = iBlocking.GetBlockMesh(bm) as IMelmedexRenderMesh;
                if (bmesh == null || !bmesh.TryGetMesh(out positions, out indices, out item, out vertexSizes))
                    continue;

                // Appends this material's triangles to the shared staging buffers, cutting pages
                // as they fill.
                mbInfo.BuildMesh(positions, indices, vertexSizes, ref mbData);

                // Only the first material with a given HexaId adds an entry; a later one with the
                // same id is still in the buffers.
                if (!this.materialFaceRendering.ContainsKey(bm.HexaId))
                {
                    this.materialFaceRendering.Add(bm.HexaId, mbData.faceDxRenderingList.ToArray());
                    runList.AddRange(mbData.faceDxRenderingList);
                }
            }


            // Flushes the last partly filled page of faces.
            if (mbData.ic > 0)
            {
                D3DHelper.AddPage(ref mbData);
            }

            // Left untouched when no material produced geometry.
            if (mbData.vbPagesList.Count > 0)
            {
                this.melmedexMesh.surfSet.Vertices = mbData.vbPagesList.ToArray();
                this.melmedexMesh.surfSet.Indices = mbData.ibPagesList.ToArray();
            }

            if (runList.Count > 0)
            {
                this.melmedexMesh.bodySpec.meshNewFaceRendering = runList.ToArray();
                runList.Clear();
            }

            // An empty map becomes null, so null is the only empty state seen outside this method.
            if (this.materialFaceRendering.Count == 0)
                this.materialFaceRendering = null;

            // EDGES
            mbData.vc = 0;
            // Resets counters and page lists for the edge pass; ToArray already copied the face
            // pages into surfSet, so clearing loses nothing.
            mbData.ic = 0;
            mbData.vbPagesList.Clear();
            mbData.ibPagesList.Clear();

            // Edge vertices carry position only, with a margin of two entries below the staging
            // capacity.
            mbData.strideSize = CustomVertex.PositionOnly.StrideSize;
            mbData.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
            mbData.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize - 2;

            this.materialEdgeRendering = new Dictionary<int, MeshRenderingRun[]>();
            foreach (var bm in iBlocking.BlockMaterials)
            {
                var bmesh = iBlocking.GetBlockMesh(bm) as IMelmedexRenderMesh;
                if (bmesh == null || !bmesh.TryGetMesh(out positions, out indices, out item, out vertexSizes))
                    continue;

                // Appends this material's wire, built from positions and item, to the staging
                // buffers.
                mbInfo.BuildWire(positions, item, ref mbData);

                // Indices written since io2 form one run of (ic - io2) / 2 segments starting at
                // io2 on page pc2; io2 = 10 and ic = 30 give 10 segments. io2 then moves to ic so
                // the next material starts its own run.
                if (mbData.ic > mbData.io2)
                {
                    MeshRenderingRun rd = new MeshRenderingRun(mbData.pc2, mbData.io2, (mbData.ic - mbData.io2) / 2);
                    mbData.edgesDxRenderingList.Add(rd);
                    mbData.io2 = mbData.ic;
                }

                // As in the face pass, only the first material with a given HexaId is recorded.
                if (!this.materialEdgeRendering.ContainsKey(bm.HexaId))
                {
                    this.materialEdgeRendering.Add(bm.HexaId, mbData.edgesDxRenderingList.ToArray());
                    runList.AddRange(mbData.edgesDxRenderingList);
                }
                // Cleared per material, so each map entry and runList get only this material's
                // runs.
                mbData.edgesDxRenderingList.Clear();
            }

            if (mbData.ic > 0)
            {
                D3DHelper.AddPage(ref mbData);
            }

            if (mbData.vbPagesList.Count > 0)
            {
                this.melmedexMesh.edgeSet.Vertices = mbData.vbPagesList.ToArray();
                this.melmedexMesh.edgeSet.Indices = mbData.ibPagesList.ToArray();
            }

            if (runList.Count > 0)
            {
                this.melmedexMesh.bodySpec.meshNewEdgeRendering = runList.ToArray();
            }

            if (this.materialEdgeRendering.Count == 0)
                this.materialEdgeRendering = null;

            // Marks the mesh built even when no material produced any geometry.
            this.melmedexMesh.ready = true;

            return;
        }
    }

    /// <summary>
    /// The extern data that is coming from the outside of the scene
    /// </summary>
    public struct AmiMeshQualityLegendMarker
    {
        /// <summary>
        /// Position of the marker in the vertical axis on the legend window
        /// </summary>
        public readonly float Position;

        /// <summary>
        /// Text at the position in the vertical axis
        /// </summary>
        public readonly string Text;

        /// <summary>
        /// Public constructor
        /// </summary>
        public AmiMeshQualityLegendMarker(float position, string text)
        {
            Position = position;
            Text = text;
        }
    }

    /// <summary>
    /// Per-window cache of shared-topology draw runs (face runs, per-face run arrays and grouped
    /// edge runs), each group with a ready flag, plus the selection to show; Reset clears all of
    /// it, selection included.
    /// </summary>
    public class SharedTopoWindowInfo
    {
        internal bool facesReady;
        internal FaceRun[] faceRuns;
        internal MeshRenderingRun[][] faceAllRuns;

        internal bool edgesReady;
        internal EdgeRun[] edgeRuns;

        internal HashSet<IEvaluation> Selection = null;

        public void SetSelection(HashSet<IEvaluation> selection)
        {
            this.Selection = selection;
        }

        public void Reset()
        {
            this.facesReady = false;
            this.faceRuns = null;
            this.faceAllRuns = null;
            this.edgesReady = false;
            this.edgeRuns = null;
            this.Selection = null;
        }

        /// <summary>
        /// A range given by start and count, with the display and transform used to draw it.
        /// </summary>
        internal struct FaceRun
        {
            internal int start, count;
            internal BodyDisplay display;
            internal Matrix trans;
        }

        /// <summary>
        /// Edge runs in the same five groups as SharedTopoContextInfo's edge lists, with the
        /// display and transform they belong to.
        /// </summary>
        internal class EdgeRun
        {
            internal List<RenderingRun> nRuns;
            internal List<RenderingRun> sRuns;
            internal List<RenderingRun> dRuns;
            internal List<RenderingRun> tRuns;
            internal List<RenderingRun> mRuns;
            internal BodyDisplay display;

            internal Matrix trans;
        }
    }

    internal partial class SharedTopoContextInfo
    {
        /// <summary>
        /// Shared faces and five edge groups, set only by the constructor and cleared by Reset.
        /// </summary>
        internal List<INominalFace> sharedFaces;

        internal List<INominalEdge> nSharedEdge;
        internal List<INominalEdge> sSharedEdge;
        internal List<INominalEdge> dSharedEdge;
        internal List<INominalEdge> tSharedEdge;
        internal List<INominalEdge> mSharedEdge;

        internal Dictionary<IBeam, SharedBeamInfo> sharedBeams;
        internal Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices;

        /// <summary>
        /// The second parameter fills sSharedEdge and the third nSharedEdge, the reverse of the
        /// field order; Create and CheckReset pass arguments through in that same order.
        /// </summary>
        private SharedTopoContextInfo(List<INominalFace> sharedFaces,
                                      List<INominalEdge> sglSharedEdge,
                                      List<INominalEdge> notSharedEdge,
                                      List<INominalEdge> dblSharedEdge,
                                      List<INominalEdge> tplSharedEdge,
                                      List<INominalEdge> mtlSharedEdge,
                                      Dictionary<IBeam, SharedBeamInfo> sharedBeams,
                                      Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            this.sharedFaces = sharedFaces;
            this.sSharedEdge = sglSharedEdge;
            this.nSharedEdge = notSharedEdge;
            this.dSharedEdge = dblSharedEdge;
            this.tSharedEdge = tplSharedEdge;
            this.mSharedEdge = mtlSharedEdge;
            this.sharedBeams = sharedBeams;
            this.sharedVertices = sharedVertices;
        }

        internal static SharedTopoContextInfo Create(List<INominalFace> sharedFaces,
                                                     List<INominalEdge> sglSharedEdge,
                                                     List<INominalEdge> notSharedEdge,
                                                     List<INominalEdge> dblSharedEdge,
                                                     List<INominalEdge> tplSharedEdge,
                                                     List<INominalEdge> mtlSharedEdge,
                                                     Dictionary<IBeam, SharedBeamInfo> sharedBeams,
                                                     Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            return new SharedTopoContextInfo(sharedFaces, sglSharedEdge, notSharedEdge, dblSharedEdge, tplSharedEdge, mtlSharedEdge, sharedBeams, sharedVertices);
        }

        /// <summary>
        /// Frees the old instance's buffers and drops its lists through Reset, then replaces the
        /// caller's reference with a new instance. info must be non-null on entry, and the new
        /// instance starts from its field initialisers with both update flags false.
        /// </summary>
        internal static void CheckReset(ref SharedTopoContextInfo info,
                                        List<INominalFace> sharedFaces,
                                        List<INominalEdge> sglSharedEdge,
                                        List<INominalEdge> notSharedEdge,
                                        List<INominalEdge> dblSharedEdge,
                                        List<INominalEdge> tplSharedEdge,
                                        List<INominalEdge> mtlSharedEdge,
                                        Dictionary<IBeam, SharedBeamInfo> sharedBeams,
                                        Dictionary<ISharedBeamVertexConnection, SharedVertexInfo> sharedVertices)
        {
            info.Reset();
            info = new SharedTopoContextInfo(sharedFaces, sglSharedEdge, notSharedEdge, dblSharedEdge, tplSharedEdge, mtlSharedEdge, sharedBeams, sharedVertices);
        }

        internal D3DHelper.MeshBuildInfo.FaceInfoWithTransform[] sharedFacesInfo = null;
        internal bool updateFacesGx = false;
        internal RenderingRun sharedFacesRun = new RenderingRun();
        internal MeshRenderingSet sharedFacesSet = new MeshRenderingSet();

        internal bool hasEdges = false;
        internal bool updateEdgesGx = false;
        internal VertexBuffer[] edgesVb = null;
        internal RenderingRun nSharedEdgeRun = new RenderingRun();
        internal RenderingRun sSharedEdgeRun = new RenderingRun();
        internal RenderingRun dSharedEdgeRun = new RenderingRun();
        internal RenderingRun tSharedEdgeRun = new RenderingRun();
        internal RenderingRun mSharedEdgeRun = new RenderingRun();

        /// <summary>
        /// Deletes face and edge buffers and raises both update flags; the topology lists stay, so
        /// the buffers can be rebuilt from them.
        /// </summary>
        internal void DisposeGraphics()
        {
            Gx.Delete(ref this.sharedFacesSet.Vertices);
            Gx.Delete(ref this.sharedFacesSet.Indices);
            this.updateFacesGx = true;

            Gx.Delete(ref this.edgesVb);
            this.updateEdgesGx = true;
        }

        /// <summary>
        /// Drops buffers first, then all topology data; the run fields and the face set object
        /// themselves are kept.
        /// </summary>
        internal void Reset()
        {
            this.DisposeGraphics();

            this.hasEdges = false;
            this.sSharedEdge = null;
            this.nSharedEdge = null;
            this.dSharedEdge = null;
            this.tSharedEdge = null;
            this.mSharedEdge = null;

            this.sharedFaces = null;
            this.sharedFacesInfo = null;

            this.sharedBeams = null;
            this.sharedVertices = null;
        }
    }

    /// <summary>
    /// Per-beam record of an update state, a share count and the beam's polyline.
    /// </summary>
    internal class SharedBeamInfo
    {
        internal ObjectId updateState;
        internal int sharedCount;
        internal Point3D[] poly;

        internal SharedBeamInfo(ObjectId updateState, int sharedCount, Point3D[] poly)
        {
            this.updateState = updateState;
            this.sharedCount = sharedCount;
            this.poly = poly;
        }
    }

    /// <summary>
    /// Value-type record for a beam vertex connection, holding an update state and a share count
    /// but no polyline.
    /// </summary>
    internal struct SharedVertexInfo
    {
        internal ObjectId updateState;
        internal int sharedCount;

        internal SharedVertexInfo(ObjectId updateState, int sharedCount)
        {
            this.updateState = updateState;
            this.sharedCount = sharedCount;
        }
    }
}
