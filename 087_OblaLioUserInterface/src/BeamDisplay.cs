/*
 * Turns a beam's solid body into GPU buffers and draws its faces, edges and bounding box. Validate
 * compares the beam's UpdateState with the last one seen and marks the body stale. SolidBody then
 * fetches the body again, calling Reset when it differs. EnsureFaceting tessellates that body into
 * flat vertex, triangle-index and edge-index arrays plus a bounding box, and EnsureGraphics packs
 * those arrays into paged Direct3D buffers that the Draw methods use. Calls must run in that
 * order, since each step reads the fields the previous one filled. The nested BeamMeshDisplay
 * repeats faceting and graphics for a mesh preview solid, built from mesh points that
 * TryUpdateBeamMeshWire fetches and dropped when the mesh's UpdateState changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using Plane = OblaLio.Geometry.Plane;
using OblaLio.Modeler;
using OblaLio.Rasterizer;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using Vector3 = DxWrapper.Vector3;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class used for beam rendering.
    /// </summary>
    public class BeamDisplay : IDisposable
    {
        private IBeam beam;
        /// <summary>
        /// Last body returned by SolidBody; compared by reference there to decide whether cached
        /// faceting and GPU data still belong to it.
        /// </summary>
        private ISolidBody body;
        /// <summary>
        /// UpdateState of the beam when this display was last validated; IsUpToDate compares it
        /// with the beam's current one.
        /// </summary>
        internal IUpdateState state;
        /// <summary>
        /// Maps the unit body's own coordinates to the world; only meaningful while transformed is
        /// true.
        /// </summary>
        internal Transform4 transform;
        /// <summary>
        /// True when SolidBody obtained a unit body, so bodyBox is in local coordinates and BodyBox
        /// must map it through transform.
        /// </summary>
        internal bool transformed;
        /// <summary>
        /// Set at the start of EnsureFaceting even if no data results, so a body without facets is
        /// not tessellated again on every call; ResetFaceting clears it.
        /// </summary>
        internal bool facetingReady;
        /// <summary>
        /// Bounds of the faceted vertices in the body's own coordinates; ResetFaceting does not
        /// clear it, so it keeps the last value until faceting produces facets again.
        /// </summary>
        private Box bodyBox;

        /// <summary>
        /// Portions of the beam body for GPU.
        /// </summary>
        internal CustomVertex.PositionNormal[] facesVertices;
        /// <summary>
        /// Vertex indexes in facesVertices for GPU.
        /// </summary>
        internal int[] facesIndices;
        /// <summary>
        /// Portions of the beam body edges for GPU.
        /// </summary>
        internal int[] edgesIndices;

        /// <summary>
        /// Paged vertex and index buffers built by EnsureGraphics; a null Vertices array on dxFaces
        /// is what triggers a rebuild.
        /// </summary>
        internal MeshRenderingSet dxFaces;
        internal MeshRenderingSet dxEdges;
        internal VertexBuffer boxVB;
        /// <summary>
        /// Draw runs over the pages; null makes DrawFaces and DrawEdges do nothing.
        /// </summary>
        internal MeshRenderingRun[] facesRendering;
        internal MeshRenderingRun[] edgesRendering;

        /// <summary>
        /// Set to Box.Empty by Validate together with wire whenever the beam has changed.
        /// </summary>
        internal Box wireBox;
        internal Point3D[] wire;

        /// <summary>
        /// Set by CheckUpdateMelmedexMesh when the mesh changed and is not empty;
        /// TryUpdateBeamMeshWire clears it whether or not it succeeds.
        /// </summary>
        internal bool updateMeshDisplay;
        /// <summary>
        /// Replaced by TryUpdateBeamMeshWire; disposed by CheckUpdateMelmedexMesh and Dispose.
        /// </summary>
        internal BeamMeshDisplay meshDisplay;
        /// <summary>
        /// Last seen UpdateState of amiMesh; a mismatch triggers CheckUpdateMelmedexMesh to drop the
        /// mesh display.
        /// </summary>
        internal int amiMeshState;
        /// <summary>
        /// May be null; Reset checks for that, but CheckUpdateMelmedexMesh and
        /// TryUpdateBeamMeshWire dereference it directly, so it must be set before they are called.
        /// </summary>
        internal IMelmedexRegionMesh amiMesh;

        /// <summary>
        /// Returns the beam body box (in world coordinates).
        /// </summary>
        public Box BodyBox
        {
            get
            {
                // With a unit body, the faceting box is local, so it is mapped to world
                // coordinates here on each read.
                if (transformed)
                    return transform * bodyBox;
                return bodyBox;
            }
        }

        /// <summary>
        /// Returns the wire cloud box (in world coordinates).
        /// </summary>
        public Box WireBox { get { return wireBox; } }

        /// <summary>
        /// true if graphics display can be updated.
        /// </summary>
        bool updateBody = true;
        /// <summary>
        /// Updates the wire point cloud.
        /// </summary>
        internal bool updateWire = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeamDisplay"/> class.
        /// </summary>
        /// <param name="beam">Beam object to display.</param>
        public BeamDisplay(IBeam beam)
        {
            this.beam = beam;
            // Captures the current state so IsUpToDate holds right after construction; the body
            // itself is fetched lazily by SolidBody.
            state = beam.UpdateState;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            DisposeGraphics();

            // The mesh display also owns a preview solid and point arrays, so it gets a full
            // Dispose and not just the GPU release.
            if (meshDisplay != null)
            {
                meshDisplay.Dispose();
                meshDisplay = null;
            }
        }

        /// <summary>
        /// Disposes the graphics display structures linked to the managed Direct3D device.
        /// </summary>
        internal void DisposeGraphics()
        {
            // Releases only GPU pages and draw runs; the CPU faceting arrays stay, so
            // EnsureGraphics can rebuild without tessellating again.
            Gx.Delete(ref dxFaces.Vertices);
            Gx.Delete(ref dxFaces.Indices);

            Gx.Delete(ref dxEdges.Vertices);
            Gx.Delete(ref dxEdges.Indices);

            Gx.Delete(ref boxVB);

            facesRendering = null;
            edgesRendering = null;

            // Releases the mesh display's GPU data but keeps its mesh points and preview solid.
            if (meshDisplay != null)
                meshDisplay.DisposeGraphics();
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="BeamDisplay"/> object reflects
        /// the state of the native <see cref="IBeam"/> object used to create it.
        /// </summary>
        public bool IsUpToDate
        {
            // Both operands are typed as an interface, so == compares references; any different
            // state object returned by the beam counts as a change.
            get { return state == beam.UpdateState; }
        }

        /// <summary>
        /// Checks the UpdateState, and ensures that body display is reset and that associated
        /// data is recreated.
        /// </summary>
        public void Validate()
        {
            // Does not drop faceting itself; it only marks the body stale, and the next SolidBody
            // read decides whether Reset is needed.
            if (!IsUpToDate)
            {
                wireBox = Box.Empty;

                wire = null;
                updateBody = updateWire = true;

                // Recorded last, so repeated Validate calls do nothing until the beam changes
                // again.
                state = beam.UpdateState;
            }
        }

        /// <summary>
        /// Returns a body representing the beam imprint.
        /// </summary>
        internal ISolidBody SolidBody
        {
            get
            {
                if (updateBody)
                {
                    // Cleared before fetching, so a failed fetch is not retried on every read
                    // until Validate marks the body stale again.
                    updateBody = false;

                    Matrix transformMatrix;
                    double height;
                    ISolidBody beamBody;

                    // Two paths: a shared unit body placed by a matrix and a height, or else the
                    // beam's own body already in place.
                    if (beam.TryGetUnitBody(out beamBody, out height, out transformMatrix))
                    {
                        transformed = true;

                        transform = new Transform4(transformMatrix);
                        // Combines a z scale by the returned height with the returned matrix; for
                        // example, height 2.5 multiplies z by 2.5 in the scale factor.
                        transform = Transform4.Scale(1, 1, height) * transform;

                        // The same unit body object keeps its faceting and GPU buffers, because
                        // only the transform changed; a different object makes them stale.
                        if (body != beamBody)
                        {
                            body = beamBody;
                            Reset();
                        }
                    }
                    else
                    {
                        transformed = false;

                        // Without a unit body, the cached data is always dropped, because the
                        // beam's body geometry itself may have moved.
                        Reset();
                        // body takes whatever TryGetBody outputs; EnsureFaceting checks it for
                        // null.
                        beam.TryGetBody(out body);
                    }
                }
                return body;
            }
        }

        /// <summary>
        /// Computes faceting data for graphics rendering.
        /// </summary>
        /// <returns><c>true</c> if some faceting data has successfully been computed.</returns>
        internal bool EnsureFaceting()
        {
            if (!facetingReady)
            {
                facetingReady = true;

                ISolidBody body = SolidBody;
                if (body != null)
                {
                    TessellationInfo tesselationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, false);

                    // Gets per-face tessellation from the internal body interface; each face's
                    // facets and edge segments index that face's own vertex list.
                    IBodyRendering beamRendering = ((IBodyWithFacesInternal)body).GetFacetRendering((ICollection<IFace>)null, tesselationInfo);

                    // First pass only counts vertices, facets and edge segments so the arrays can
                    // be sized exactly. It also records, for each edge, the global vertex offset
                    // of the first face carrying it; edges shared by two faces are kept once.
                    int vertexOffset = 0;
                    int facetCount = 0;
                    int numSegments = 0;
                    Dictionary<IEdge, EdgeRendering> edgeDataOffsetMap = new Dictionary<IEdge, EdgeRendering>();
                    foreach (KeyValuePair<IFace, IFaceRendering> pair in beamRendering.FaceRendering)
                    {
                        // This same test is repeated in the second pass; both passes must skip the
                        // same faces or the offsets would not line up.
                        if (pair.Value != null && pair.Value.FacetCount > 0 && pair.Value.VertexCount > 0)
                        {
                            foreach (KeyValuePair<IEdge, IEdgeRendering> edgePair in pair.Value.EdgeRendering)
                            {
                                if (edgePair.Value.Segments.Count > 0 && !edgeDataOffsetMap.ContainsKey(edgePair.Key))
                                {
                                    // Segment ends are local to this face, so the offset is the
                                    // count of vertices of all earlier faces kept. For example, if
                                    // face A has 10 vertices, an edge first seen on face B with
                                    // segment (2,3) becomes indices 12 and 13.
                                    edgeDataOffsetMap.Add(edgePair.Key, new EdgeRendering(vertexOffset, edgePair.Value.Segments));
                                    numSegments += edgePair.Value.Segments.Count;
                                }
                            }

                            vertexOffset += pair.Value.VertexCount;
                            facetCount += pair.Value.FacetCount;
                        }
                        else
                        {
                            // Faces without facets are only reported in the trace output, and only
                            // when debug options are shown.
                            if (Session.ShowDebugOptions)
                                System.Diagnostics.Trace.WriteLine(string.Format("no faceting for {0}", pair.Key));
                        }
                    }

                    // With nothing faceted, facesVertices stays null and the method reports false.
                    if (facetCount > 0 && vertexOffset > 0)
                    {
                        // build vertex buffer data
                        facesVertices = new CustomVertex.PositionNormal[vertexOffset];
                        // build index buffer data
                        facesIndices = new int[facetCount * 3];

                        // The counters are reused as write cursors for the second pass.
                        facetCount = vertexOffset = 0;
                        // Starting at the extreme values makes the first vertex set both the
                        // minimum and the maximum on each axis.
                        double xMin = double.MaxValue, yMin = double.MaxValue, zMin = double.MaxValue;
                        double xMax = -xMin, yMax = -yMin, zMax = -zMin;

                        foreach (KeyValuePair<IFace, IFaceRendering> pair in beamRendering.FaceRendering)
                        {
                            if (pair.Value != null && pair.Value.FacetCount > 0 && pair.Value.VertexCount > 0)
                            {
                                foreach (IFacetStrip facets in pair.Value.FacetStrips)
                                {
                                    foreach (Facet facet in facets.GetFacets(FacetStripType.FlatFill))
                                    {
                                        // Indices are written before this face's vertices are
                                        // appended, so vertexOffset still counts only earlier
                                        // faces; for example, after 10 vertices, facet (0,1,2)
                                        // becomes (10,11,12).
                                        facesIndices[facetCount++] = facet.Vertex0 + vertexOffset;
                                        facesIndices[facetCount++] = facet.Vertex1 + vertexOffset;
                                        facesIndices[facetCount++] = facet.Vertex2 + vertexOffset;
                                    }
                                }

                                foreach (FacetVertex vertex in pair.Value.Vertices)
                                {
                                    Point3D p = vertex.Position;
                                    if (xMin > p.X)
                                        xMin = p.X;
                                    if (yMin > p.Y)
                                        yMin = p.Y;
                                    if (zMin > p.Z)
                                        zMin = p.Z;
                                    if (xMax < p.X)
                                        xMax = p.X;
                                    if (yMax < p.Y)
                                        yMax = p.Y;
                                    if (zMax < p.Z)
                                        zMax = p.Z;
                                    facesVertices[vertexOffset++] = new CustomVertex.PositionNormal(p, vertex.Normal);
                                }
                            }
                        }

                        // In the body's own coordinates; BodyBox applies transform when a unit
                        // body is used.
                        bodyBox = new Box(xMin, yMin, zMin, xMax, yMax, zMax);
                    }

                    // Each segment yields a pair of indices into facesVertices, one line per pair.
                    if (numSegments > 0)
                    {
                        // build vertex buffer data
                        edgesIndices = new int[numSegments * 2];

                        numSegments = 0;
                        // Dictionary order is not fixed, but each pair is self-contained, so the
                        // order of edges does not matter.
                        foreach (EdgeRendering edgeRendering in edgeDataOffsetMap.Values)
                        {
                            foreach (Segment segment in edgeRendering.segments)
                            {
                                edgesIndices[numSegments++] = segment.Start + edgeRendering.offset;
                                edgesIndices[numSegments++] = segment.End + edgeRendering.offset;
                            }
                        }
                    }
                }
            }
            // Only face vertices count; edges alone do not make faceting ready.
            return facesVertices != null;
        }

        /// <summary>
        /// Build the graphics display structures linked to the managed Direct3D device.
        /// </summary>
        internal void EnsureGraphics()
        {
            // Runs only while no face pages exist; if the build yields none, every later call
            // tries again. It reads the faceting arrays as they stand, so EnsureFaceting must come
            // first.
            if (dxFaces.Vertices == null)
            {
                D3DHelper.MeshBuildData data = new D3DHelper.MeshBuildData();

                // build offscreen faces vertex buffer
                data.strideSize = CustomVertex.PositionNormal.StrideSize;
                data.vbPagesList = new List<VertexBuffer>(32);
                data.ibPagesList = new List<IndexBuffer>(32);
                data.bodyDxRenderingList = new List<MeshRenderingRun>(32);
                data.edgesDxRenderingList = new List<MeshRenderingRun>(32);
                // Staging capacity less three entries, one triangle's worth; the edge build below
                // uses two, one line's worth.
                data.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
                // Vertex capacity of the staging buffer is its byte size divided by the vertex
                // stride.
                data.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / data.strideSize - 3;

                D3DHelper.BuildFacesRendering(facesVertices, facesIndices, ref data);

                // Flushes the last partly filled page, which the build leaves pending.
                if (data.ic > 0)
                    D3DHelper.AddPage(ref data);

                if (data.vbPagesList.Count > 0)
                {
                    // ToArray copies the lists, so clearing them for the edge build below leaves
                    // these face pages intact.
                    dxFaces.Vertices = data.vbPagesList.ToArray();
                    dxFaces.Indices = data.ibPagesList.ToArray();
                }

                // The trailing run spans the indices from bio up to ic, as triangles; for example,
                // bio 300 and ic 900 give 200 triangles.
                if (data.ic - data.bio > 0)
                {
                    MeshRenderingRun bodyRendering = new MeshRenderingRun(data.bpc, data.bio, (data.ic - data.bio) / 3);
                    data.bodyDxRenderingList.Add(bodyRendering);
                }

                if (data.bodyDxRenderingList.Count > 0)
                    facesRendering = data.bodyDxRenderingList.ToArray();

                // build offscreen edges vertex buffer
                if (edgesIndices != null)
                {
                    // The same build state is reused for edges: counters and page lists are reset
                    // and the stride is switched to positions only.
                    data.vc = 0;
                    data.ic = 0;
                    data.vbPagesList.Clear();
                    data.ibPagesList.Clear();
                    data.strideSize = CustomVertex.PositionOnly.StrideSize;
                    data.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
                    data.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / data.strideSize - 2;

                    // Edges index the same face vertex array, written with the smaller
                    // position-only stride.
                    D3DHelper.BuildEdgesRendering(facesVertices, edgesIndices, ref data);

                    if (data.ic > 0)
                        D3DHelper.AddPage(ref data);

                    if (data.vbPagesList.Count > 0)
                    {
                        dxEdges.Vertices = data.vbPagesList.ToArray();
                        dxEdges.Indices = data.ibPagesList.ToArray();
                    }

                    // The trailing line run has two indices per line; for example, io2 0 and ic 40
                    // give 20 lines.
                    if (data.ic > data.io2)
                    {
                        MeshRenderingRun surfaceRendering = new MeshRenderingRun(data.pc2, data.io2, (data.ic - data.io2) / 2);
                        data.edgesDxRenderingList.Add(surfaceRendering);
                    }

                    if (data.edgesDxRenderingList.Count > 0)
                        edgesRendering = data.edgesDxRenderingList.ToArray();
                }

                // build offscreen vertex & index buffer for body box rendering
                BodyDisplay.BuildBodyBoxMesh(ref bodyBox, ref boxVB);
            }
        }

        /// <summary>
        /// Draws the model bounding box.
        /// </summary>
        internal void DrawBodyBox()
        {
            if (boxVB != null)
            {
                Gx.Device.SetVertexBuffer(0, boxVB, 0, CustomVertex.PositionNormal.StrideSize);
                Gx.Device.SetIndexBuffer(GraphicsSceneContext.BoxIndices);
                // 12 triangles, two per side of the box, drawn with the scene's shared box index
                // buffer.
                Gx.Device.DrawIndexedTriangleList(24, 0, 12);
            }
        }

        /// <summary>
        /// Draws the graphics structure.
        /// </summary>
        internal void DrawFaces()
        {
            // Does nothing until EnsureGraphics has produced draw runs.
            if (facesRendering != null)
                Gx.Device.DrawFacets(ref dxFaces, facesRendering, CustomVertex.PositionNormal.StrideSize);
        }

        /// <summary>
        /// Draws the graphics structure.
        /// </summary>
        internal void DrawEdges()
        {
            if (edgesRendering != null)
                Gx.Device.DrawLines(ref dxEdges, edgesRendering, CustomVertex.PositionOnly.StrideSize);
        }

        #region AMI mesh region

        /// <summary>
        /// Check if MELMEDEX mesh region display must be updated.
        /// </summary>
        internal void CheckUpdateMelmedexMesh()
        {
            // An integer state compare; any change drops the current mesh display.
            if (amiMeshState != ((IHasMesh)amiMesh).UpdateState)
            {
                amiMeshState = ((IHasMesh)amiMesh).UpdateState;
                // A rebuild is requested only when the mesh has content, but the old display is
                // dropped either way.
                updateMeshDisplay = !((IHasMesh)amiMesh).IsEmpty;
                if (meshDisplay != null)
                {
                    meshDisplay.Dispose();
                    meshDisplay = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes former faceting serialized data as well as the Direct3D display structures, and restore unset state values.
        /// </summary>
        internal void Reset()
        {
            // CPU arrays first, then GPU data; the mesh check follows only when a mesh is
            // attached.
            ResetFaceting();
            DisposeGraphics();

            if (amiMesh != null)
                CheckUpdateMelmedexMesh();
        }

        /// <summary>
        /// Disposes former faceting serialized data, and restore unset state values.
        /// </summary>
        private void ResetFaceting()
        {
            facetingReady = false;

            facesVertices = null;
            facesIndices = null;
            edgesIndices = null;
        }

        #region Beam display aspect

        /// <summary>
        /// Handle beam metas to MeshDisplay wires.
        /// </summary>
        /// <param name="beam">Beam object to display.</param>
        internal void TryUpdateBeamMeshWire(IBeam beam)
        {
            uint refId;
            // Beams without a reference id in the mesh leave meshDisplay as it was.
            if (amiMesh.TryGetRefId(beam, out refId))
            {
                // GetIUnknownForObject adds a COM reference, which is released after the wire is
                // built.
                IntPtr rmd = Marshal.GetIUnknownForObject(amiMesh.RegionMesh.RegionMeshDisplay);
                D3DHelper.MeshBuildInfo mbi = new D3DHelper.MeshBuildInfo(rmd);
                int meshStep;
                Point3D[] meshPoints;
                Vector3[] meshPoly;
                // Outputs the beam's mesh points, step and polygon; on failure the existing
                // display is left untouched.
                if (mbi.BuildBeamWire(refId, out meshPoints, out meshStep, out meshPoly))
                {
                    // Replaces any earlier display without disposing it; CheckUpdateMelmedexMesh is
                    // where the previous one gets disposed.
                    meshDisplay = new BeamMeshDisplay();
                    meshDisplay.meshPoints = meshPoints;
                    meshDisplay.meshStep = meshStep;
                    meshDisplay.meshPoly = meshPoly;
                }
                Marshal.Release(rmd);
            }
            // Cleared even on failure, so the build is not retried until CheckUpdateMelmedexMesh
            // requests it again.
            updateMeshDisplay = false;
        }

        /// <summary>
        /// Returns the beam mesh body preview.
        /// </summary>
        /// <returns>Mesh preview as a solid body.</returns>
        internal ISolidBody TryGetBeamMeshPreview()
        {
            // Turns the mesh points into a chain of line segments along which the section is
            // extruded; meshDisplay must be set and hold at least two points.
            List<ITrimmedCurve> sketch = new List<ITrimmedCurve>();

            if (beam.IsPathReversed)
            {
                // A reversed path walks the points backwards, so P0..P3 become segments P3-P2,
                // P2-P1 and P1-P0.
                int index = meshDisplay.meshPoints.Length - 1;
                Point3D v0 = meshDisplay.meshPoints[index--];
                for (; index >= 0; --index)
                {
                    Point3D v1 = meshDisplay.meshPoints[index];
                    sketch.Add(new LineSegment(v0, v1));
                    v0 = v1;
                }
            }
            else
            {
                Point3D v0 = meshDisplay.meshPoints[0];
                for (int vertexId = 1; vertexId < meshDisplay.meshPoints.Length; ++vertexId)
                {
                    Point3D v1 = meshDisplay.meshPoints[vertexId];
                    sketch.Add(new LineSegment(v0, v1));
                    v0 = v1;
                }
            }

            ITrimmedCurve sketchPath;
            beam.TryGetPath(out sketchPath);

            // The plane is always taken at the first point, normal to the first segment, whatever
            // the path direction.
            Direction dirZ = (meshDisplay.meshPoints[1] - meshDisplay.meshPoints[0]).Direction;
            Plane plane = new Plane(meshDisplay.meshPoints[0], dirZ);

            // The `as` cast yields null for any other IBeam implementation, so this needs a Beam
            // instance.
            IFrame sectionFrame = (beam as Beam).GetSectionFrame(sketchPath, plane, beam.IsPathReversed, beam.Orientation);

            BeamProfileAspect profileAspect = beam.BeamProfileAspect;
            IFrame refFrame;
            IFace face = profileAspect.GetSectionFace(out refFrame);
            // Keeps the profile frame's axes but moves its origin to the anchor point of the
            // section.
            refFrame = new Frame((beam as Beam).GetAnchorPoint(profileAspect, face, refFrame), refFrame.DirX, refFrame.DirY);

            ISolidBody sectionBody = null;
            // Without a section face, no preview is built and null is returned.
            if (face != null)
            {

                ISolidBody body = (ISolidBody)face.Body;
                using (new OblaLio.Modeler.SetPartition(Partition.Null))
                {
                    // Only the section face is copied into a temporary body, which is disposed
                    // after extrusion; the profile's own body is not changed.
                    using (ISolidBody tmpBody = ((ISolidBodyInternal)body).CopyFaces(CollectionHelper.Create<IFace>(face), null))
                    {
                        // Moves the copied section from the profile's frame onto the section frame
                        // at the start of the mesh path.
                        tmpBody.Transform(Matrix.CreateTransformFromFrameToFrame(refFrame, sectionFrame));

                        // Sweeps the section along the segment chain with a 1e-8 tolerance; the
                        // caller takes the resulting body.
                        sectionBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(sketch, tmpBody, null, true, 1e-8, false, null);
                    }
                }
            }

            return sectionBody;
        }

        /// <summary>
        /// Class used for beam mesh rendering.
        /// </summary>
        internal class BeamMeshDisplay : IDisposable
        {
            /// <summary>
            /// Owned by this display; Dispose disposes it.
            /// </summary>
            internal ISolidBody previewSolid;
            internal int meshStep;
            internal Point3D[] meshPoints;
            internal Vector3[] meshPoly;

            /// <summary>
            /// Bounds of the preview faceting, used to build the box mesh.
            /// </summary>
            internal Box box;
            internal bool facetingReady;
            internal bool previewReady;

            /// <summary>
            /// Portions of preview Body for GPU.
            /// </summary>
            internal CustomVertex.PositionNormal[] facesVertices;
            /// <summary>
            /// Vertex indexes in facesVertices for GPU.
            /// </summary>
            internal int[] facesIndices;

            /// <summary>
            /// Portions of preview Body edges for GPU.
            /// </summary>
            internal int[] edgesIndices;

            /// <summary>
            /// Body faces as GPU structure.
            /// </summary>
            internal MeshRenderingSet dxFaces;

            /// <summary>
            /// Body edges as GPU structure.
            /// </summary>
            internal MeshRenderingSet dxEdges;

            /// <summary>
            /// Faces display sequence.
            /// </summary>
            internal MeshRenderingRun[] facesRendering;

            /// <summary>
            /// Edges display sequence.
            /// </summary>
            internal MeshRenderingRun[] edgesRendering;

            /// <summary>
            /// Box GPU structure.
            /// </summary>
            internal VertexBuffer boxVB;

            /// <summary>
            /// Performs application-defined tasks associated with freeing,
            /// releasing, or resetting unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                // Drops the point arrays, the preview solid and the GPU data; after this, the
                // display cannot be drawn or faceted again.
                meshPoints = null;
                meshPoly = null;

                if (previewSolid != null)
                {
                    previewSolid.Dispose();
                    previewSolid = null;
                }

                DisposeGraphics();
            }

            /// <summary>
            /// Disposes the graphics display structures linked to the managed Direct3D device.
            /// </summary>
            internal void DisposeGraphics()
            {
                // Same split as the outer class: GPU pages go, the CPU faceting arrays stay.
                Gx.Delete(ref dxFaces.Vertices);
                Gx.Delete(ref dxFaces.Indices);

                Gx.Delete(ref dxEdges.Vertices);
                Gx.Delete(ref dxEdges.Indices);

                Gx.Delete(ref boxVB);

                facesRendering = null;
                edgesRendering = null;
            }

            /// <summary>
            /// Computes faceting data for graphics rendering.
            /// </summary>
            internal bool EnsureFaceting()
            {
                // Same two-pass faceting as the outer EnsureFaceting, but on previewSolid as
                // already set; with no preview, nothing is computed and false is returned.
                if (!facetingReady)
                {
                    facetingReady = true;

                    if (previewSolid != null)
                    {
                        TessellationInfo tesselationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, false);
                        IBodyRendering beamRendering = ((IBodyWithFacesInternal)previewSolid).GetFacetRendering((ICollection<IFace>)null, tesselationInfo);

                        int vertexOffset = 0;
                        int facetCount = 0;
                        int numSegments = 0;
                        Dictionary<IEdge, EdgeRendering> edgeDataOffsetMap = new Dictionary<IEdge, EdgeRendering>();
                        foreach (KeyValuePair<IFace, IFaceRendering> pair in beamRendering.FaceRendering)
                        {
                            // Must match the test in the second pass so that the vertex offsets
                            // line up.
                            if (pair.Value != null && pair.Value.FacetCount > 0 && pair.Value.VertexCount > 0)
                            {
                                foreach (KeyValuePair<IEdge, IEdgeRendering> edgePair in pair.Value.EdgeRendering)
                                {
                                    if (edgePair.Value.Segments.Count > 0 && !edgeDataOffsetMap.ContainsKey(edgePair.Key))
                                    {
                                        edgeDataOffsetMap.Add(edgePair.Key, new EdgeRendering(vertexOffset, edgePair.Value.Segments));
                                        numSegments += edgePair.Value.Segments.Count;
                                    }
                                }

                                vertexOffset += pair.Value.VertexCount;
                                facetCount += pair.Value.FacetCount;
                            }
                            else
                            {
                                if (Session.ShowDebugOptions)
                                    System.Diagnostics.Trace.WriteLine(string.Format("no faceting for {0}", pair.Key));
                            }
                        }
                        if (facetCount > 0 && vertexOffset > 0)
                        {
                            // build vertex buffer data
                            facesVertices = new CustomVertex.PositionNormal[vertexOffset];
                            // build index buffer data
                            facesIndices = new int[facetCount * 3];

                            facetCount = vertexOffset = 0;
                            double xMin = double.MaxValue, yMin = double.MaxValue, zMin = double.MaxValue;
                            double xMax = -xMin, yMax = -yMin, zMax = -zMin;

                            foreach (KeyValuePair<IFace, IFaceRendering> pair in beamRendering.FaceRendering)
                            {
                                if (pair.Value != null && pair.Value.FacetCount > 0 && pair.Value.VertexCount > 0)
                                {
                                    foreach (IFacetStrip facets in pair.Value.FacetStrips)
                                    {
                                        foreach (Facet facet in facets.GetFacets(FacetStripType.FlatFill))
                                        {
                                            // Face-local facet indices shifted by the vertices of
                                            // earlier faces, written before this face's vertices
                                            // are appended.
                                            facesIndices[facetCount++] = facet.Vertex0 + vertexOffset;
                                            facesIndices[facetCount++] = facet.Vertex1 + vertexOffset;
                                            facesIndices[facetCount++] = facet.Vertex2 + vertexOffset;
                                        }
                                    }

                                    foreach (FacetVertex vertex in pair.Value.Vertices)
                                    {
                                        Point3D p = vertex.Position;
                                        if (xMin > p.X)
                                            xMin = p.X;
                                        if (yMin > p.Y)
                                            yMin = p.Y;
                                        if (zMin > p.Z)
                                            zMin = p.Z;
                                        if (xMax < p.X)
                                            xMax = p.X;
                                        if (yMax < p.Y)
                                            yMax = p.Y;
                                        if (zMax < p.Z)
                                            zMax = p.Z;

                                        facesVertices[vertexOffset++] = new CustomVertex.PositionNormal(p, vertex.Normal);
                                    }
                                }
                            }

                            // body box for this model
                            box = new Box(xMin, yMin, zMin, xMax, yMax, zMax);
                        }

                        if (numSegments > 0)
                        {
                            // build vertex buffer data
                            edgesIndices = new int[numSegments * 2];

                            numSegments = 0;
                            // Edge segment indices are shifted by the offset recorded when the
                            // edge was first seen.
                            foreach (EdgeRendering edgeRendering in edgeDataOffsetMap.Values)
                            {
                                foreach (Segment segment in edgeRendering.segments)
                                {
                                    edgesIndices[numSegments++] = segment.Start + edgeRendering.offset;
                                    edgesIndices[numSegments++] = segment.End + edgeRendering.offset;
                                }
                            }
                        }
                    }
                }
                return facesVertices != null;
            }

            /// <summary>
            /// Build the graphics display structures linked to the managed Direct3D device.
            /// </summary>
            internal void EnsureGraphics()
            {
                // Same paging scheme as the outer EnsureGraphics, with a three-slot reserve for
                // triangles and a two-slot reserve for lines.
                if (dxFaces.Vertices == null)
                {
                    D3DHelper.MeshBuildData data = new D3DHelper.MeshBuildData();

                    // build offscreen faces vertex buffer
                    data.strideSize = CustomVertex.PositionNormal.StrideSize;
                    data.vbPagesList = new List<VertexBuffer>(32);
                    data.ibPagesList = new List<IndexBuffer>(32);
                    data.bodyDxRenderingList = new List<MeshRenderingRun>(32);
                    data.edgesDxRenderingList = new List<MeshRenderingRun>(32);
                    data.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
                    data.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / data.strideSize - 3;

                    D3DHelper.BuildFacesRendering(facesVertices, facesIndices, ref data);

                    if (data.ic > 0)
                        D3DHelper.AddPage(ref data);

                    if (data.vbPagesList.Count > 0)
                    {
                        dxFaces.Vertices = data.vbPagesList.ToArray();
                        dxFaces.Indices = data.ibPagesList.ToArray();
                    }

                    if (data.ic - data.bio > 0)
                    {
                        MeshRenderingRun bodyRendering = new MeshRenderingRun(data.bpc, data.bio, (data.ic - data.bio) / 3);
                        data.bodyDxRenderingList.Add(bodyRendering);
                    }

                    if (data.bodyDxRenderingList.Count > 0)
                        facesRendering = data.bodyDxRenderingList.ToArray();


                    // build offscreen edges vertex buffer
                    data.vc = 0;
                    // The face pages were already copied out by ToArray, so clearing the shared
                    // lists does not affect them.
                    data.ic = 0;
                    data.vbPagesList.Clear();
                    data.ibPagesList.Clear();
                    data.strideSize = CustomVertex.PositionOnly.StrideSize;
                    data.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 2;
                    data.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / data.strideSize - 2;

                    D3DHelper.BuildEdgesRendering(facesVertices, edgesIndices, ref data);

                    if (data.ic > 0)
                        D3DHelper.AddPage(ref data);

                    if (data.vbPagesList.Count > 0)
                    {
                        dxEdges.Vertices = data.vbPagesList.ToArray();
                        dxEdges.Indices = data.ibPagesList.ToArray();
                    }

                    // Trailing line run: two indices per line.
                    if (data.ic > data.io2)
                    {
                        MeshRenderingRun surfaceRendering = new MeshRenderingRun(data.pc2, data.io2, (data.ic - data.io2) / 2);
                        data.edgesDxRenderingList.Add(surfaceRendering);
                    }

                    if (data.edgesDxRenderingList.Count > 0)
                        edgesRendering = data.edgesDxRenderingList.ToArray();

                    // offscreen vertex & index buffer for box rendering
                    BodyDisplay.BuildBodyBoxMesh(ref box, ref boxVB);
                }
            }

            /// <summary>
            /// Draws the model bounding box.
            /// </summary>
            internal void DrawBodyBox()
            {
                if (boxVB != null)
                {
                    Gx.Device.SetVertexBuffer(0, boxVB, 0, CustomVertex.PositionNormal.StrideSize);
                    Gx.Device.SetIndexBuffer(GraphicsSceneContext.BoxIndices);
                    // 12 triangles, two per box side, drawn with the shared box index buffer.
                    Gx.Device.DrawIndexedTriangleList(24, 0, 12);
                }
            }

            /// <summary>
            /// Draws the graphics structure.
            /// </summary>
            internal void DrawFaces()
            {
                if (facesRendering != null)
                    Gx.Device.DrawFacets(ref dxFaces, facesRendering, CustomVertex.PositionNormal.StrideSize);
            }

            /// <summary>
            /// Draws the graphics structure.
            /// </summary>
            internal void DrawEdges()
            {
                if (edgesRendering != null)
                    Gx.Device.DrawLines(ref dxEdges, edgesRendering, CustomVertex.PositionOnly.StrideSize);
            }
        }
        #endregion

        /// <summary>
        /// Edge record on a <see cref="IBodyRendering"/>.
        /// </summary>
        internal struct EdgeRendering
        {
            /// <summary>
            /// Gives vertices offset.
            /// </summary>
            internal int offset;
            /// <summary>
            /// Gives segments sequence.
            /// </summary>
            internal ICollection<Segment> segments;

            /// <summary>
            /// Initializes a new instance of the <see cref="EdgeRendering"/> struct.
            /// </summary>
            /// <param name="offset">Offset.</param>
            /// <param name="segments">Segments list.</param>
            internal EdgeRendering(int offset, ICollection<Segment> segments)
            {
                // offset is the number of vertices of the faces placed before the face this edge
                // was first found on; the segment ends are local to that face.
                this.offset = offset;
                this.segments = segments;
            }
        }
    }

}
