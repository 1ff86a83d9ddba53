/*
 * Turns the body's wire segments into Direct3D vertex buffers, and optionally index buffers, and
 * issues the draw calls for faces, regular and tangent edges, and the edges of an analysis mesh.
 * BuildWireRendering walks each rendering set's pairs of entries in vertexIndex and copies the
 * referenced points into the shared staging arrays of D3DHelper. Whenever a staging array would
 * overflow, it copies what it holds into a new device buffer, and it records one RenderingRun per
 * set in the target rendering. The drawing methods bind device buffers chosen by each run's buffer
 * index and draw triangle or line lists from the run's start and primitive count. Face drawing
 * does nothing until isFacetingReady is set, and the mesh-edge path chooses between mesh and body
 * renderings by the GraphicsSceneContext display flags and by whether the mesh is still pending.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay
    {
        #region Private Methods

        /// <summary>
        /// Fills rendering with device buffers for every set in renderingSet. With useLineWeight,
        /// each segment is written as two fresh vertices and only vertex buffers are produced.
        /// Otherwise vertices are indexed, and a segment that starts where the previous one ended
        /// reuses that vertex, so each vertex buffer gets an index buffer at the same list
        /// position. Each set gets one RenderingRun stored at dxRange[set.dxRenderingStart].
        /// Exceptions are caught and logged rather than rethrown.
        /// </summary>
        private void BuildWireRendering(BodyWireRendering rendering, bool useLineWeight, bool useLineCaps, LineWeightInfo lineWeightInfo)
        {
            // In vertexIndex, the entries at positions k and k+1 are the two ends of one segment,
            // and each entry is an index into the vertex point array.
            int[] tempVertexIndex = this.vertexIndex;
            Point3D[] tempVertex = this.vertex;
            // vertexN counts vertices staged in D3DHelper.GraphicsBuffer and indexN counts entries
            // staged in D3DHelper.IndexBuffer since the last flush; both return to zero each time
            // the staged contents are copied into a device buffer.
            int vertexN = 0;
            int indexN = 0;
            if (useLineWeight)
            {
                // In this branch the staging index array is never written; indexN only advances in
                // step with vertexN so that the same capacity test on both arrays applies.
                List<VertexBuffer> listVertexBuffer = new List<VertexBuffer>();
                // indexSize is the number of ushort slots in the staging index array.
                // vertexBufferSize is how many PositionOnly vertices the staging graphics buffer
                // holds: its byte size divided by the stride, so a 1200-byte buffer at a 12-byte
                // stride would hold 100 vertices.
                int indexSize = D3DHelper.IndexBuffer.Length;
                int vertexBufferSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize;
                try
                {

                    for (int i = 0; i < this.renderingSet.Length; ++i)
                    {
                        WireRenderingSet set = this.renderingSet[i];
                        int entryCount = 0; //this is mostly for counting draw calls
                        // Only a set with vertices can force a flush here, so an empty set never
                        // creates a new buffer; the test asks for room for two vertices and two
                        // index slots.
                        if (set.vertexCount > 0 && ((vertexN + 2 > vertexBufferSize) || (indexN + 2 > indexSize)))
                        {
                            // Flush: creates a write-only device buffer sized to exactly vertexN
                            // staged vertices, copies that many vertices' bytes from the staging
                            // buffer through a lock, and unlocks it so the device can use it.
                            VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                            vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                            vb.Unlock();

                            // The new buffer's position in listVertexBuffer is the buffer index
                            // that runs created after this flush refer to.
                            listVertexBuffer.Add(vb);

                            vertexN = 0;
                            indexN = 0;
                        }
                        // The run records the index of the buffer being filled, equal to the count
                        // of buffers already flushed, and the staging offset where this set
                        // starts; its entry count is filled in after the set is written. In this
                        // branch that start equals vertexN, because both counters advance by two
                        // per segment.
                        RenderingRun wr = new RenderingRun(listVertexBuffer.Count, indexN, 0);
                        if (set.vertexCount > 0)
                        {
                            int indexPointTo = set.indexStart;
                            // indexStop is one past the set's last entry in vertexIndex.
                            int indexStop = set.indexStart + set.indexCount;
                            Point3D point3D;
                            // The first segment of a set is written before the loop; room for it
                            // was ensured before the run was created.
                            int tempVertIndex = tempVertexIndex[indexPointTo++];
                            point3D = tempVertex[tempVertIndex];
                            // SetData writes at the current staging slot, and the post-increment
                            // moves vertexN to the next free slot.
                            D3DHelper.GraphicsBuffer.SetData(vertexN++, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                            tempVertIndex = tempVertexIndex[indexPointTo++];
                            point3D = tempVertex[tempVertIndex];
                            D3DHelper.GraphicsBuffer.SetData(vertexN++, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                            indexN += 2;
                            entryCount += 2; //2 points = 1 line

                            // Each iteration that has room consumes two entries of vertexIndex,
                            // which is one segment.
                            while (indexPointTo < indexStop)
                            {
                                // When this room check fails, the else branch flushes and the loop
                                // repeats without advancing indexPointTo, so the same segment is
                                // then written at the start of the emptied staging arrays.
                                if ((vertexN + 2 <= vertexBufferSize) && (indexN + 2 <= indexSize))
                                {
                                    tempVertIndex = tempVertexIndex[indexPointTo++];
                                    point3D = tempVertex[tempVertIndex];
                                    D3DHelper.GraphicsBuffer.SetData(vertexN++, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                                    tempVertIndex = tempVertexIndex[indexPointTo++];
                                    point3D = tempVertex[tempVertIndex];
                                    D3DHelper.GraphicsBuffer.SetData(vertexN++, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                                    indexN += 2;
                                    entryCount += 2;
                                }
                                else
                                {
                                    // time to flush and start a new VB/IB
                                    VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                                    vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                                    vb.Unlock();

                                    listVertexBuffer.Add(vb);

                                    // Resetting the counters sends the rest of the set to the
                                    // fresh staging contents.
                                    vertexN = 0;
                                    indexN = 0;
                                }
                            }
                        }
                        // In this branch entryCount is the number of vertices written for the set,
                        // two per segment, so three segments give 6.
                        wr.entryCount = entryCount;
                        rendering.dxRange[set.dxRenderingStart] = wr;
                        // dxRenderingCount becomes 1 only when the set wrote something; for a set
                        // without vertices it is left unchanged, while its run still stores an
                        // entry count of zero.
                        if (entryCount > 0) set.dxRenderingCount = 1;
                    }

                    // don't forget stuff from the current buffer
                    if (indexN > 0)
                    {
                        // The last, partly filled staging contents are flushed after the loop;
                        // when nothing was staged since the previous flush, no empty buffer is
                        // created.
                        VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                        vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                        vb.Unlock();

                        listVertexBuffer.Add(vb);
                    }

                    // Buffers are stored in flush order, so a run's buffer index addresses
                    // dxVertex directly.
                    rendering.dxVertex = new VertexBuffer[listVertexBuffer.Count];
                    listVertexBuffer.CopyTo(rendering.dxVertex);
                }
                catch (Exception e)
                {
                    // Failures are logged and not rethrown.
                    DebugOrTrace.WriteLine(OblaLio.Debug.FormatExceptionDebugOutput(e));
                }
            }
            else
            {
                // Indexed branch: every flush produces a vertex buffer and an index buffer
                // together, so one buffer index selects a matching pair.
                List<VertexBuffer> listVertexBuffer = new List<VertexBuffer>();
                List<IndexBuffer> listIndexBuffer = new List<IndexBuffer>();
                int indexSize = D3DHelper.IndexBuffer.Length;
                int vertexBufferSize = D3DHelper.GraphicsBuffer.Size / CustomVertex.PositionOnly.StrideSize;
                try
                {
                    for (int i = 0; i < this.renderingSet.Length; ++i)
                    {
                        WireRenderingSet set = this.renderingSet[i];
                        int entryCount = 0; //this is mostly for counting draw calls
                        // This is the same pre-set flush test as in the line-weight branch; here
                        // the flush also writes the staged ushort indices into a new index buffer.
                        if (set.vertexCount > 0 && ((vertexN + 2 > vertexBufferSize) || (indexN + 2 > indexSize)))
                        {
                            VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                            vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                            vb.Unlock();

                            listVertexBuffer.Add(vb);

                            // The index buffer holds indexN 16-bit entries, which is indexN *
                            // sizeof(ushort) bytes, copied from the staging index array.
                            IndexBuffer ib = Gx.Device.CreateIndexBuffer(indexN * sizeof(ushort), Usage.WriteOnly);
                            ib.Lock<ushort>(indexN, LockFlags.None).Write(D3DHelper.IndexBuffer, indexN);
                            ib.Unlock();

                            listIndexBuffer.Add(ib);

                            vertexN = 0;
                            indexN = 0;
                        }
                        // Here the start is an offset into the index buffer. Because shared
                        // vertices let indexN run ahead of vertexN, the two counters cannot be
                        // used interchangeably.
                        RenderingRun wr = new RenderingRun(listVertexBuffer.Count, indexN, 0);
                        if (set.vertexCount > 0)
                        {
                            int indexPointTo = set.indexStart;
                            // The set's first segment always gets two new vertices, each staged at
                            // slot vertexN and referenced by an index entry that holds that slot
                            // number.
                            int tempVertIndex = tempVertexIndex[indexPointTo++];
                            Point3D point3D = tempVertex[tempVertIndex];
                            D3DHelper.GraphicsBuffer.SetData(vertexN, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                            // The index entry stores the staging slot, not the source index,
                            // because the device buffer holds only the staged copies; the cast
                            // keeps each slot number in 16 bits.
                            D3DHelper.IndexBuffer[indexN++] = (ushort)vertexN++;
                            tempVertIndex = tempVertexIndex[indexPointTo++];
                            point3D = tempVertex[tempVertIndex];
                            D3DHelper.GraphicsBuffer.SetData(vertexN, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                            D3DHelper.IndexBuffer[indexN++] = (ushort)vertexN++;
                            entryCount += 2;

                            while (indexPointTo < set.indexStart + set.indexCount)
                            {
                                // A segment that begins at the source vertex written last
                                // (tempVertIndex) can reuse the staged vertex at slot vertexN - 1,
                                // so it needs one vertex slot instead of two but still two index
                                // slots. Example: segments (5,7) then (7,9) stage points 5, 7 and
                                // 9 in slots 0, 1 and 2, with indices 0, 1, 1, 2.
                                bool sameAsLast = tempVertIndex == tempVertexIndex[indexPointTo];
                                // Because sharing lowers the vertex requirement, a shared segment
                                // still fits when only one vertex slot remains.
                                if ((vertexN + (sameAsLast ? 1 : 2) <= vertexBufferSize) && (indexN + 2 <= indexSize))
                                {
                                    if (sameAsLast)
                                    {
                                        // Skips the shared start entry and points the index at the
                                        // vertex already staged.
                                        indexPointTo++;
                                        D3DHelper.IndexBuffer[indexN++] = (ushort)(vertexN - 1);
                                    }
                                    else
                                    {
                                        tempVertIndex = tempVertexIndex[indexPointTo++];
                                        point3D = tempVertex[tempVertIndex];
                                        D3DHelper.GraphicsBuffer.SetData(vertexN, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                                        D3DHelper.IndexBuffer[indexN++] = (ushort)vertexN++;
                                    }
                                    // The segment's end vertex is always staged as a new vertex,
                                    // and it becomes tempVertIndex for the next comparison.
                                    tempVertIndex = tempVertexIndex[indexPointTo++];
                                    point3D = tempVertex[tempVertIndex];
                                    D3DHelper.GraphicsBuffer.SetData(vertexN, new DxWrapper.CustomVertex.PositionOnly(point3D.X, point3D.Y, point3D.Z));
                                    D3DHelper.IndexBuffer[indexN++] = (ushort)vertexN++;
                                    // entryCount counts index entries, two per segment, whether or
                                    // not a vertex was shared.
                                    entryCount += 2;
                                }
                                else
                                {
                                    // flush it
                                    VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                                    vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                                    vb.Unlock();

                                    listVertexBuffer.Add(vb);

                                    IndexBuffer ib = Gx.Device.CreateIndexBuffer(indexN * sizeof(ushort), Usage.WriteOnly);
                                    ib.Lock<ushort>(indexN, LockFlags.None).Write(D3DHelper.IndexBuffer, indexN);
                                    ib.Unlock();

                                    listIndexBuffer.Add(ib);

                                    vertexN = 0;
                                    indexN = 0;
                                    // After a flush vertexN is 0, so slot vertexN - 1 does not
                                    // exist. No entry that indexes the point array can be -1, so
                                    // the repeated segment is staged with two new vertices.
                                    tempVertIndex = -1;
                                }
                            }
                        }
                        // Halving turns index entries into a line count: the (5,7),(7,9) example
                        // gives entryCount 4 and a run of 2 lines.
                        wr.entryCount = entryCount / 2;
                        // The run is stored at the set's dxRenderingStart slot, replacing whatever
                        // run that slot held.
                        rendering.dxRange[set.dxRenderingStart] = wr;
                        if (entryCount > 0) set.dxRenderingCount = 1;
                    }
                    // don't forget stuff from the current buffer
                    if (indexN > 0)
                    {
                        VertexBuffer vb = Gx.Device.CreateVertexBuffer(vertexN * CustomVertex.PositionOnly.StrideSize, Usage.WriteOnly);
                        vb.Lock(vertexN * CustomVertex.PositionOnly.StrideSize, LockFlags.None).Write(D3DHelper.GraphicsBuffer, vertexN * CustomVertex.PositionOnly.StrideSize);
                        vb.Unlock();

                        listVertexBuffer.Add(vb);

                        IndexBuffer ib = Gx.Device.CreateIndexBuffer(indexN * sizeof(ushort), Usage.WriteOnly);
                        ib.Lock<ushort>(indexN, LockFlags.None).Write(D3DHelper.IndexBuffer, indexN);
                        ib.Unlock();

                        listIndexBuffer.Add(ib);
                    }
                    // Both arrays are built from lists filled in lockstep, so dxVertex and
                    // dxVertexIndex end with equal length.
                    rendering.dxVertex = new VertexBuffer[listVertexBuffer.Count];
                    listVertexBuffer.CopyTo(rendering.dxVertex);
                    rendering.dxVertexIndex = new IndexBuffer[listIndexBuffer.Count];
                    listIndexBuffer.CopyTo(rendering.dxVertexIndex);
                }
                catch (Exception e)
                {
                    DebugOrTrace.WriteLine(OblaLio.Debug.FormatExceptionDebugOutput(e));
                    // A dxVertexIndex that already holds as many buffers as this call built counts
                    // as a completed build. Only otherwise is every vertex and index buffer
                    // created in this call disposed.
                    if (rendering.dxVertexIndex == null || rendering.dxVertexIndex.Length != listIndexBuffer.Count)
                    {
                        foreach (VertexBuffer vb in listVertexBuffer) vb.Dispose();
                        foreach (IndexBuffer ib in listIndexBuffer) ib.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Draws triangle runs from the mesh's surface set. For each run it binds the vertex buffer
        /// and index buffer at run.bufferIndex and draws run.primitiveCount triangles starting at
        /// index run.startIndex. The vertex count passed is the bound buffer's byte size divided by
        /// the PositionNormalIndexed stride, which is all vertices in that buffer; a 3600-byte
        /// buffer at a 36-byte stride gives 100.
        /// </summary>
        internal void DrawMelmedexMeshFace(MeshRenderingRun[] faceRendering)
        {
            int strideSize = CustomVertex.PositionNormalIndexed.StrideSize;
            MeshRenderingSet dxFaces = melmedexMesh.surfSet;

            foreach (MeshRenderingRun run in faceRendering)
            {
                int index = run.bufferIndex;
                IndexBuffer ib = dxFaces.Indices[index];

                Gx.Device.SetVertexBuffer(0, dxFaces.Vertices[index], 0, strideSize);
                Gx.Device.SetIndexBuffer(ib);
                Gx.Device.DrawIndexedTriangleList(dxFaces.Vertices[index].Size / strideSize, (int)run.startIndex, (int)run.primitiveCount);
            }
        }

        #endregion

        /// <summary>
        /// Draw the face. If faceting needs a refresh, the face may not be drawn.
        /// </summary>
        /// <param name="face"></param>
        public void DrawFace(IFace face)
        {
            IFaceInfo info;
            // Nothing is drawn, and no error is raised, while faceting is not ready, when the face
            // has no entry in perFaceInfo, or when its FaceRendering is null.
            if (this.isFacetingReady)
            {
                if (this.perFaceInfo.TryGetValue(face, out info))
                {
                    FaceInfoInternal faceInfo = (FaceInfoInternal)(FaceInfo)info;
                    if (faceInfo.FaceRendering != null)
                    {
                        // Each run's bufferIndex selects a vertex and index buffer pair in the
                        // part display's face buffers. The vertex count is that buffer's size
                        // divided by this.strideSize.
                        MeshRenderingSet dxFaces = this.partDisplay.dxFaces;
                        foreach (MeshRenderingRun run in faceInfo.FaceRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, dxFaces.Vertices[index], 0, this.strideSize);
                            Gx.Device.SetIndexBuffer(dxFaces.Indices[index]);
                            Gx.Device.DrawIndexedTriangleList(dxFaces.Vertices[index].Size / this.strideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draw the collection of faces passed in. If faceting needs a refresh, the face may not be drawn.
        /// </summary>
        /// <param name="faces"></param>
        public void DrawFaces(ICollection<IDesignFace> faces)
        {
            // Each design face is drawn as DrawFace draws its ModelerFace. A design face with no
            // modeler face or no recorded info is skipped, and an empty collection draws nothing.
            if (this.isFacetingReady)
            {
                foreach (IDesignFace face in faces)
                {
                    IFace mface = face.ModelerFace;
                    IFaceInfo info;
                    if (mface != null && perFaceInfo.TryGetValue(mface, out info))
                    {
                        FaceInfoInternal faceInfo = (FaceInfoInternal)(FaceInfo)info;
                        if (faceInfo.FaceRendering != null)
                        {
                            MeshRenderingSet dxFaces = this.partDisplay.dxFaces;
                            foreach (MeshRenderingRun run in faceInfo.FaceRendering)
                            {
                                int index = run.bufferIndex;
                                Gx.Device.SetVertexBuffer(0, dxFaces.Vertices[index], 0, this.strideSize);
                                Gx.Device.SetIndexBuffer(dxFaces.Indices[index]);
                                Gx.Device.DrawIndexedTriangleList(dxFaces.Vertices[index].Size / this.strideSize,
                                    (int)run.startIndex, (int)run.primitiveCount);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draw the 'standard' outline for the body.
        /// </summary>
        public void DrawRegularEdges()
        {
            // Draws from the part display's shared edge buffers using the regular-edge range; when
            // there is no range, nothing is drawn.
            if (this.regularEdgesRange != null)
            {
                Gx.Device.DrawLines(ref this.partDisplay.dxEdges, this.regularEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Draws the same as the public DrawRegularEdges; DrawRegularEdges(true) reaches the
        /// outline through this method.
        /// </summary>
        internal void DrawBodyRegularEdges()
        {
            if (this.regularEdgesRange != null)
            {
                Gx.Device.DrawLines(ref this.partDisplay.dxEdges, this.regularEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Draws edges for the analysis-mesh view in a fixed order: first the body's regular edges
        /// while the mesh is pending, then the body-specific categories, then the face-specific
        /// ones, and last the mesh and body edge renderings. For each category, a mesh rendering is
        /// used when its display flag is on and it exists. Otherwise the matching body rendering is
        /// drawn, but only once the mesh is no longer pending. Mesh renderings are drawn run by run
        /// as indexed line lists from melmedexMesh.edgeSet, and body renderings through DrawLines
        /// on the same edge set.
        /// </summary>
        internal void DrawMeshRegularEdges()
        {
            // While the mesh is pending, the body's regular outline is drawn in its place; once it
            // is no longer pending this is skipped and the renderings below are drawn.
            if (melmedexMesh.pending == true && regularEdgesRange != null)
            {
                Gx.Device.DrawLines(ref this.partDisplay.dxEdges, this.regularEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }

            // Runs on every call, between the outline above and the mesh edge drawing below.
            Gx.Device.FlushDrawPrimitives();

            // Body-specific categories: for new, bad and old edges, either the mesh or the body
            // rendering is drawn, never both, because the body rendering sits in an else branch.
            if (GraphicsSceneContext.AmiShowBodySpecifiMesh)
            {
                //
                // mesh edges from details of the body
                //
                if (melmedexMesh.partialEdgeRendering != null)
                {
                    // Partial edges are drawn whenever they exist, regardless of pending or any
                    // other flag.
                    Gx.Device.DrawLines(
                        ref melmedexMesh.edgeSet,
                        this.melmedexMesh.partialEdgeRendering,
                        CustomVertex.PositionOnly.StrideSize);
                }

                // The else branch below is taken both when AmiShowMeshed is off and when the mesh
                // rendering is null.
                if (GraphicsSceneContext.AmiShowMeshed && melmedexMesh.bodySpec.meshNewEdgeRendering != null)
                {
                    // ColorValue.Empty means there is no override colour, so runs are drawn with
                    // the device's current line colour; otherwise the override colour is set only
                    // for these runs.
                    if (GraphicsSceneContext.amiGoodMeshEdgeColor == ColorValue.Empty)
                    {
                        foreach (MeshRenderingRun run in melmedexMesh.bodySpec.meshNewEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            // Each run selects a vertex and index buffer pair in edgeSet by
                            // bufferIndex. The vertex count is the whole buffer, its size divided
                            // by the PositionOnly stride, and primitiveCount lines are drawn from
                            // startIndex.
                            Gx.Device.SetVertexBuffer(0, melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                    }
                    else
                    {
                        // The current colour is saved and restored after the loop, so later
                        // categories use the colour that was set before.
                        ColorValue backup = Gx.Device.LineColor;
                        ColorValue wireColor = GraphicsSceneContext.amiGoodMeshEdgeColor;

                        Gx.Device.SetLineColor(wireColor);

                        foreach (MeshRenderingRun run in melmedexMesh.bodySpec.meshNewEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                        Gx.Device.SetLineColor(backup);
                    }
                }
                else if (melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyNewEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyNewEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }





                // Failed edges follow the same pattern, with amiFailedMeshEdgeColor as the
                // optional override.
                if (GraphicsSceneContext.AmiShowFailed && melmedexMesh.bodySpec.meshBadEdgeRendering != null)
                {
                    if (GraphicsSceneContext.amiFailedMeshEdgeColor == ColorValue.Empty)
                    {
                        foreach (MeshRenderingRun run in melmedexMesh.bodySpec.meshBadEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                    }
                    else
                    {
                        ColorValue backup = Gx.Device.LineColor;
                        ColorValue wireColor = GraphicsSceneContext.amiFailedMeshEdgeColor;

                        Gx.Device.SetLineColor(wireColor);

                        foreach (MeshRenderingRun run in melmedexMesh.bodySpec.meshBadEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                        Gx.Device.SetLineColor(backup);
                    }
                }
                else if (melmedexMesh.pending == false && this.melmedexMesh.bodySpec.bodyBadEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyBadEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                // Dirty edges have no colour override.
                if (GraphicsSceneContext.AmiShowDirty && melmedexMesh.bodySpec.meshOldEdgeRendering != null)
                {
                    foreach (MeshRenderingRun run in melmedexMesh.bodySpec.meshOldEdgeRendering)
                    {
                        int index = run.bufferIndex;
                        Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                        Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                        Gx.Device.DrawIndexedLineList(
                            melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                            (int)run.startIndex, (int)run.primitiveCount);
                    }
                }
                else if (melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyOldEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref this.melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyOldEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                // Defeatured edges come only from a body rendering and require the mesh not to be
                // pending; here they are drawn run by run rather than through DrawLines.
                if (GraphicsSceneContext.AmiShowDefeatured && melmedexMesh.pending == false && this.melmedexMesh.bodySpec.bodyDefEdgeRendering != null)
                {
                    foreach (MeshRenderingRun run in melmedexMesh.bodySpec.bodyDefEdgeRendering)
                    {
                        int index = run.bufferIndex;
                        Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                        Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                        Gx.Device.DrawIndexedLineList(
                            melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                            (int)run.startIndex, (int)run.primitiveCount);
                    }
                }
            }
            else
            {
                // Without body-specific display, the body renderings for new, bad and old edges
                // are drawn whenever the mesh is not pending and they exist, with no per-category
                // display flag; only defeatured edges also need their flag.
                if (melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyNewEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyNewEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyBadEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyBadEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyOldEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyOldEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (GraphicsSceneContext.AmiShowDefeatured && melmedexMesh.pending == false && melmedexMesh.bodySpec.bodyDefEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodySpec.bodyDefEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }
            }


            // Face-specific categories follow the body-specific ones above, but use the faceSpec
            // renderings, and there is no partial-edge step.
            if (GraphicsSceneContext.AmiShowFaceSpecifiMesh)
            {
                //
                // after this point use face specific Rendering instead of body
                //
                if (GraphicsSceneContext.AmiShowMeshed && melmedexMesh.faceSpec.meshNewEdgeRendering != null)
                {
                    if (GraphicsSceneContext.amiGoodMeshEdgeColor == ColorValue.Empty)
                    {
                        foreach (MeshRenderingRun run in melmedexMesh.faceSpec.meshNewEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                    }
                    else
                    {
                        ColorValue backup = Gx.Device.LineColor;
                        ColorValue wireColor = GraphicsSceneContext.amiGoodMeshEdgeColor;

                        Gx.Device.SetLineColor(wireColor);

                        foreach (MeshRenderingRun run in melmedexMesh.faceSpec.meshNewEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                        Gx.Device.SetLineColor(backup);
                    }
                }
                else if (melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyNewEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyNewEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }



                if (GraphicsSceneContext.AmiShowFailed && melmedexMesh.faceSpec.meshBadEdgeRendering != null)
                {
                    if (GraphicsSceneContext.amiFailedMeshEdgeColor == ColorValue.Empty)
                    {
                        foreach (MeshRenderingRun run in melmedexMesh.faceSpec.meshBadEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                    }
                    else
                    {
                        ColorValue backup = Gx.Device.LineColor;
                        ColorValue wireColor = GraphicsSceneContext.amiFailedMeshEdgeColor;

                        Gx.Device.SetLineColor(wireColor);

                        foreach (MeshRenderingRun run in melmedexMesh.faceSpec.meshBadEdgeRendering)
                        {
                            int index = run.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                            Gx.Device.DrawIndexedLineList(
                                melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                                (int)run.startIndex, (int)run.primitiveCount);
                        }
                        Gx.Device.SetLineColor(backup);
                    }
                }
                else if (melmedexMesh.pending == false && this.melmedexMesh.faceSpec.bodyBadEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyBadEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                // As in the body branch, outdated edges are drawn in the current line colour.
                if (GraphicsSceneContext.AmiShowDirty && melmedexMesh.faceSpec.meshOldEdgeRendering != null)
                {
                    foreach (MeshRenderingRun run in melmedexMesh.faceSpec.meshOldEdgeRendering)
                    {
                        int index = run.bufferIndex;
                        Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                        Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                        Gx.Device.DrawIndexedLineList(
                            melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                            (int)run.startIndex, (int)run.primitiveCount);
                    }
                }
                else if (melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyOldEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref this.melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyOldEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (GraphicsSceneContext.AmiShowDefeatured && melmedexMesh.pending == false && this.melmedexMesh.faceSpec.bodyDefEdgeRendering != null)
                {
                    foreach (MeshRenderingRun run in melmedexMesh.faceSpec.bodyDefEdgeRendering)
                    {
                        int index = run.bufferIndex;
                        Gx.Device.SetVertexBuffer(0, this.melmedexMesh.edgeSet.Vertices[index], 0, CustomVertex.PositionOnly.StrideSize);
                        Gx.Device.SetIndexBuffer(melmedexMesh.edgeSet.Indices[index]);
                        Gx.Device.DrawIndexedLineList(
                            melmedexMesh.edgeSet.Vertices[index].Size / CustomVertex.PositionOnly.StrideSize,
                            (int)run.startIndex, (int)run.primitiveCount);
                    }
                }
            }
            else
            {
                // As in the body case, when face-specific display is off, the face-specific body
                // renderings are drawn once the mesh is not pending.
                if (melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyNewEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyNewEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyBadEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyBadEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyOldEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyOldEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }

                if (GraphicsSceneContext.AmiShowDefeatured && melmedexMesh.pending == false && melmedexMesh.faceSpec.bodyDefEdgeRendering != null)
                {
                    Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.faceSpec.bodyDefEdgeRendering, CustomVertex.PositionOnly.StrideSize);
                }
            }

            //
            // for actual mesh edge Rendering
            //

            if (GraphicsSceneContext.AmiShowMeshed && melmedexMesh.pending == false && melmedexMesh.meshEdgeRendering != null)
            {
                // These two renderings are drawn last in the call: the mesh one only with
                // AmiShowMeshed, the body one whenever the mesh is not pending and it exists.
                Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.meshEdgeRendering, CustomVertex.PositionOnly.StrideSize);
            }

            if (melmedexMesh.pending == false && melmedexMesh.bodyEdgeRendering != null)
            {
                Gx.Device.DrawLines(ref melmedexMesh.edgeSet, melmedexMesh.bodyEdgeRendering, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Draw the regular edges of the body, or those of its analysis mesh.
        /// </summary>
        /// <param name="useBody"></param>
        internal void DrawRegularEdges(bool useBody)
        {
            // true draws the body outline from the part display's edge buffers. false takes the
            // mesh path, which itself draws that outline while the mesh is pending.
            if (useBody)
            {
                DrawBodyRegularEdges();
            }
            else
            {
                DrawMeshRegularEdges();
            }
        }

        /// <summary>
        /// Draw the 'tangent' outline for the body. Tangent edges are those where the adjacent faces
        /// meet smoothly.
        /// </summary>
        internal void DrawTangentEdges()
        {
            // Uses the same buffers as the regular outline, selected by tangentEdgesRange; when
            // the range is null, nothing is drawn.
            if (this.tangentEdgesRange != null)
            {
                Gx.Device.DrawLines(ref this.partDisplay.dxEdges, this.tangentEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }

        /// <summary>
        /// Draw the 'tangent' outline for the body. Tangent edges are those where the adjacent faces
        /// meet smoothly.
        /// </summary>
        /// <param name="useBody"></param>
        internal void DrawTangentEdges(bool useBody)
        {
            // Dispatches like DrawRegularEdges(bool): true calls DrawBodyTangentEdges and false
            // calls DrawMeshTangentEdges.
            if (useBody)
            {
                DrawBodyTangentEdges();
            }
            else
            {
                DrawMeshTangentEdges();
            }
        }

        /// <summary>
        /// Draws the same as the parameterless DrawTangentEdges; DrawTangentEdges(true) reaches the
        /// tangent outline through this method.
        /// </summary>
        internal void DrawBodyTangentEdges()
        {
            if (this.tangentEdgesRange != null)
            {
                Gx.Device.DrawLines(ref this.partDisplay.dxEdges, this.tangentEdgesRange, CustomVertex.PositionOnly.StrideSize);
            }
        }
    }
}
