/*
 * Measures how far a body's replacement faces deviate from the bodies they replaced and turns the
 * result into Direct3D buffers with a per-vertex scalar. UpdateRendering frees the old buffers and
 * measures a deviation at each tessellation vertex of each live new face against all old bodies.
 * It normalises those values against the measured range, then packs triangles into shared staging
 * buffers. These are flushed into paired vertex and index buffers whenever either fills.
 * EdgeDisplayOptions is a separate immutable set of edge visibility flags. Dispose frees the
 * buffers and also disposes the old bodies.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using VertexFormats = DxWrapper.Direct3D.VertexFormats;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Each readonly flag is fixed once by the constructor, from the argument in the same position.
    /// </summary>
    public struct EdgeDisplayOptions
    {
        public readonly bool ShowRegularEdges;
        public readonly bool ShowLaminarEdges;
        public readonly bool ShowTangentEdges;
        public readonly bool ShowSilhouetteEdges;
        public readonly bool ShowSoftEdges;

        public readonly bool ShowMeshEdges;
        public readonly bool ShowMeshOpenEdges;
        public readonly bool ShowMeshNonManifoldEdges;

        public EdgeDisplayOptions(bool showRegularEdges, bool showLaminarEdges, bool showTangentEdges, bool showSilhouetteEdges,
            bool showSoftEdges, bool showMeshEdges, bool showMeshOpenEdges, bool showMeshNonManifold)
        {
            ShowRegularEdges = showRegularEdges;
            ShowLaminarEdges = showLaminarEdges;
            ShowTangentEdges = showTangentEdges;
            ShowSilhouetteEdges = showSilhouetteEdges;
            ShowSoftEdges = showSoftEdges;
            ShowMeshEdges = showMeshEdges;
            ShowMeshOpenEdges = showMeshOpenEdges;
            ShowMeshNonManifoldEdges = showMeshNonManifold;
        }
    }

    public abstract class AnalysisReplaceFaceAccuracyInfo : IDisposable
    {
        // hidden members are for internal use
        internal INominalBody body;
        internal Matrix transformFromMaster;
        IFace[] newFaces;
        ISolidBody[] oldBodies;
        /// <summary>
        /// Display state captured by the last UpdateRendering; DisposeGraphics resets it to
        /// ObjectId.Empty.
        /// </summary>
        internal ObjectId updateState;
        internal int tessellationQuality;

        internal VertexBuffer[] dxVertexBuffer;
        internal IndexBuffer[] dxIndexBuffer;

        internal double min;
        internal double max;
        /// <summary>
        /// Stays -1 until a rendering pass measures at least one face; then it holds the largest
        /// accepted deviation.
        /// </summary>
        internal double actualDeviation;

        /// <summary>
        /// The replacement faces of the body (its occurrence placed by transformFromMaster) and
        /// the bodies as they were before, which the deviations are measured against.
        /// </summary>
        protected AnalysisReplaceFaceAccuracyInfo(INominalBody body, Matrix transformFromMaster, IFace[] newFaces, ISolidBody[] oldBodies)
        {
            this.body = body;
            this.transformFromMaster = transformFromMaster;
            this.newFaces = newFaces;
            this.oldBodies = oldBodies;
            actualDeviation = -1;
        }

        public bool IsDeleted
        {
            get { return body.IsDeleted; }
        }

        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public IFace[] GetNewFaces
        {
            get { return newFaces; }
        }

        internal void UpdateRendering(
            IBodyDisplay bodyDisplay)
        {
            // Starting from freed buffers means a pass with no measurable face leaves no buffers;
            // min and max start inverted so the first accepted distance sets both.
            DisposeGraphics();
            actualDeviation = -1;
            min = double.MaxValue;
            max = -min;
            List<Pair<FaceInfo, PagedArray<double>>> facesInfo = new List<Pair<FaceInfo, PagedArray<double>>>();

            var dxdevice = Gx.Device;
            foreach (IFace face in newFaces)
            {
                IFaceInfo faceInfo;
                // Faces that are deleted, unknown to the display or without tessellation vertices
                // are skipped and get no deviation array.
                if (!face.IsDeleted &&
                    bodyDisplay.PerFaceInfo.TryGetValue(face, out faceInfo) &&
                    faceInfo.FacetsVerticesCount > 0)
                {
                    // 128 * 256 bytes per page, which is 4096 doubles.
                    PagedArray<double> deviations = new PagedArray<double>(faceInfo.FacetsVerticesCount, 128 * 256);
                    int vertexIndex = 0;
                    FacetsVertices facesVertices = faceInfo.GetFacetsVertices();
                    for (int i = 0; i < facesVertices.Count; i++)
                    {
                        FaceVertex v = facesVertices[i];
                        double amount = 0;
                        foreach (ISolidBody oldBody in oldBodies)
                        {
                            Line line = new Line(v.Position, v.Normal);
                            IList<ISelectedGeometry> intersections =
                                ((IBodyWithFacesInternal)oldBody).SelectGeometry(line, null, Accuracy.LengthAccuracy, false);
                            if (intersections.Count == 0)
                            {
                                line = new Line(v.Position, -v.Normal);
                                intersections = ((IBodyWithFacesInternal)oldBody).SelectGeometry(line, null, Accuracy.LengthAccuracy, false);
                            }
                            // maxAmount ends as the nearest hit distance, or double.MaxValue when
                            // neither line hit anything; it caps the projection distance below.
                            double maxAmount = double.MaxValue;
                            foreach (ISelectedGeometry hit in intersections)
                            {
                                amount = (hit.Point - v.Position).Magnitude;
                                if (maxAmount > amount)
                                    maxAmount = amount;
                            }
                            // Scans the old body's faces for a projection whose offset from the
                            // vertex is longer than length accuracy and parallel to the surface
                            // normal there; the first such face gives the deviation, capped by the
                            // nearest hit, and updates min and max.
                            foreach (IFace oldFace in ((IBodyWithFacesInternal)oldBody).Faces)
                            {
                                ISurfaceEvaluation projection = oldFace.ProjectPointToSurface(v.Position);
                                Point3D prj = projection.Point;
                                amount = (prj - v.Position).Magnitude;
                                if (amount > Accuracy.LengthAccuracy)
                                {
                                    Direction trueN = (prj - v.Position).Direction;
                                    Direction projN = projection.Normal;
                                    if (trueN.IsParallelTo(projN))
                                    {
                                        if (amount > maxAmount)
                                            amount = maxAmount;
                                        if (min > amount)
                                            min = amount;
                                        if (max < amount)
                                            max = amount;
                                        break;
                                    }
                                }
                            }
                        }
                        // The stored value is what amount holds after the last old body: an
                        // accepted distance, or else the last computed distance, which then does
                        // not enter min and max.
                        deviations[vertexIndex++] = amount;
                    }

                    facesInfo.Add(new Pair<FaceInfo, PagedArray<double>>((FaceInfo)faceInfo, deviations));
                }
            }

            if (facesInfo.Count > 0)
            {
                // Every measured vertex lay within length accuracy of the old bodies.
                if (max < min)
                    min = max = 0;
                actualDeviation = max;
                // A zero-width range is widened to 1 so the division below stays finite; each
                // value then maps to its plain offset from min.
                double interval = max - min;
                if (Accuracy.LengthIsZero(interval))
                    interval = 1.0;

                VertexFormats vFormat = CustomVertex.PositionNormalIndexed.Format;
                int sizeOfVertex = CustomVertex.PositionNormalIndexed.StrideSize;
                int indexBufferLength = D3DHelper.IndexBuffer.Length;
                // Capacity of the shared staging vertex buffer, counted in vertices.
                int gfxBufferIndexMax = D3DHelper.GraphicsBuffer.Size / sizeOfVertex;
                // Maps a face's vertex index to its slot in the staging buffer, with -1 meaning
                // not yet staged; it is reallocated only when too small and reset for each face.
                PagedArray<int> vertexLookup = null;
                List<VertexBuffer> vbs = new List<VertexBuffer>();
                List<IndexBuffer> ibs = new List<IndexBuffer>();
                int fangCount = 0;
                int polyCount = 0;
                int gfxBufferIndex = 0;
                int vbIndex = 0;
                foreach (Pair<FaceInfo, PagedArray<double>> item in facesInfo)
                {
                    FaceInfo faceInfo = item.First;
                    if (faceInfo.FacetsVerticesCount > 0)
                    {
                        if (vertexLookup == null || vertexLookup.Length < faceInfo.FacetsVerticesCount)
                            vertexLookup = new PagedArray<int>(faceInfo.FacetsVerticesCount, 128 * 256);
                        int vCount = faceInfo.FacetsVerticesCount;
                        for (int i = 0; i < vCount; i++)
                            vertexLookup[i] = -1;

                        FacetsIndices facesIndices = faceInfo.GetFacetsIndices();
                        FacetsVertices facesVertices = faceInfo.GetFacetsVertices();

                        for (int counter = 0; counter < facesIndices.Count; )
                        {
                            // A whole triangle is emitted only when three more vertices and three
                            // more indices fit, so no triangle is split across flushed buffers.
                            if (gfxBufferIndex + 3 <= gfxBufferIndexMax && vbIndex + 3 <= indexBufferLength)
                            {
                                for (int i = 0; i < 3; i++)
                                {
                                    // first fill in the graphics buffer
                                    int index = facesIndices[counter];
                                    if (vertexLookup[index] < 0)
                                    {
                                        Point3D p = facesVertices[index].Position;
                                        Direction n = facesVertices[index].Normal;
                                        // Normalised deviation, e.g. min 0.1, max 0.5 and value
                                        // 0.3 give 0.5; values below min clamp to 0.
                                        float d = (float)((item.Second[index] - min) / interval);
                                        if (d < 0) d = 0;

                                        D3DHelper.GraphicsBuffer.SetData(gfxBufferIndex,
                                            new CustomVertex.PositionNormalIndexed(p.X, p.Y, p.Z, n.X, n.Y, n.Z, d));
                                        vertexLookup[index] = gfxBufferIndex++;
                                    }

                                    // now fill in the index buffer
                                    index = vertexLookup[index];
                                    // Indices are 16-bit and refer to slots in the current staging
                                    // batch, which restarts at 0 after each flush.
                                    D3DHelper.IndexBuffer[vbIndex++] = (ushort)index;
                                    counter++;
                                }
                            }
                            // Flushing copies the staged vertices and indices into new device
                            // buffers, appended at matching positions so vbs and ibs stay
                            // parallel, then starts a fresh batch.
                            if (vbIndex + 3 > indexBufferLength || gfxBufferIndex + 3 > gfxBufferIndexMax)
                            {
                                // flush vertices buffer

                                VertexBuffer vb = Gx.Device.CreateVertexBuffer(gfxBufferIndex * sizeOfVertex, Usage.WriteOnly);
                                vb.Lock<CustomVertex.PositionNormalIndexed>(gfxBufferIndex, LockFlags.None).Write(
                                    D3DHelper.GraphicsBuffer,
                                    gfxBufferIndex * sizeOfVertex);
                                vb.Unlock();
                                vbs.Add(vb);

                                // now flush Index buffer
                                IndexBuffer ib = Gx.Device.CreateIndexBuffer(vbIndex * 2, Usage.WriteOnly);
                                ib.Lock<UInt16>(vbIndex, LockFlags.None).Write(D3DHelper.IndexBuffer, vbIndex);

                                ib.Unlock();
                                ibs.Add(ib);

                                // Only the current face's lookup entries are reset, because its
                                // staged slots are gone; later triangles of this face stage their
                                // shared vertices again in the new batch.
                                for (int i = 0; i < vCount; i++)
                                    vertexLookup[i] = -1;
                                gfxBufferIndex = vbIndex = 0;
                            }
                        }
                        fangCount += faceInfo.FacetsVerticesCount;
                        polyCount += faceInfo.FacetsIndicesCount / 3;
                    }
                }

                // Whatever is still staged after the last face becomes a final buffer pair.
                if (vbIndex > 0)
                {
                    // remainder                    
                    VertexBuffer vb = Gx.Device.CreateVertexBuffer(gfxBufferIndex * sizeOfVertex, Usage.WriteOnly);

                    if (vFormat == CustomVertex.PositionNormal.Format)
                    {
                        vb.Lock<CustomVertex.PositionNormal>(gfxBufferIndex, LockFlags.None).Write(
                            D3DHelper.GraphicsBuffer,
                            gfxBufferIndex * sizeOfVertex);
                    }
                    else
                    {
                        vb.Lock<CustomVertex.PositionNormalIndexed>(gfxBufferIndex, LockFlags.None).Write(
                            D3DHelper.GraphicsBuffer,
                            gfxBufferIndex * sizeOfVertex);
                    }

                    vb.Unlock();
                    vbs.Add(vb);

                    // now flush Index buffer
                    IndexBuffer ib = Gx.Device.CreateIndexBuffer(vbIndex * 2, Usage.WriteOnly);
                    ib.Lock<UInt16>(vbIndex, LockFlags.None).Write(D3DHelper.IndexBuffer, vbIndex);
                    ib.Unlock();
                    ibs.Add(ib);
                }

                // Index i of both arrays holds one flushed batch; DisposeGraphics later walks
                // these arrays.
                dxVertexBuffer = new VertexBuffer[vbs.Count];
                vbs.CopyTo(dxVertexBuffer);

                dxIndexBuffer = new IndexBuffer[ibs.Count];
                ibs.CopyTo(dxIndexBuffer);
            }
            // Recorded whether or not any face was measured.
            updateState = bodyDisplay.UpdateState;
            tessellationQuality = bodyDisplay.TessellationQuality;
        }

        /// <summary>
        /// Nulls both arrays after disposing them, so a second call disposes nothing.
        /// </summary>
        public void DisposeGraphics()
        {
            if (dxVertexBuffer != null)
            {
                foreach (VertexBuffer vb in dxVertexBuffer)
                    vb.Dispose();
                dxVertexBuffer = null;
            }
            if (dxIndexBuffer != null)
            {
                foreach (IndexBuffer ib in dxIndexBuffer)
                    ib.Dispose();
                dxIndexBuffer = null;
            }
            updateState = ObjectId.Empty;
        }
        /// <summary>
        /// Also disposes every old body, so this object owns them; newFaces is only released, not
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            DisposeGraphics();
            if (oldBodies != null)
            {
                foreach (ISolidBody body in oldBodies)
                    body.Dispose();
                oldBodies = null;
            }
            newFaces = null;
        }
    }
}
