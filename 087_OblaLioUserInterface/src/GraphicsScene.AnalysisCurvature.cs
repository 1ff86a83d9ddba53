/*
 * Renders the scene's analysis overlays: face curvature shading, edge curvature combs, dihedral
 * combs, face normals and quick-interference lines. Before they draw, several methods dim the
 * scene unless it is already dimmed. They save the device blend, depth, render or shader state
 * they change and restore it before returning. For each body key they push the occurrence
 * transform from master and, in some methods, the body display's pending transform, draw that
 * key's entries, then pop once. CreateFaceMesh builds the vertex and index buffers and rendering
 * runs that DrawAnalysisFaceCurvature later walks, filling the shared D3DHelper staging buffers
 * chunk by chunk.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using Point=OblaLio.Geometry.Point3D;
using OblaLio.Sketch;
using OblaLio.Modeler;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using ColorHSV = OblaLio.ColorHsv;

#endregion

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IDisposable, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        #region rendering

        /// <summary>
        /// Shades the faces in drawInfo by a per-vertex curvature value with the face-curvature
        /// shader, which blends between two materials built from the min and max colors in options.
        /// </summary>
        public void DrawAnalysisFaceCurvature(AnalysisFacesCurvatureDrawInfo drawInfo, IAnalysisFaceCurvatureOptions options)
        {
            if (!this.isSceneDimmed)
                DimScene(160);
            // When both flags are set, the curvature update runs before the graphics update.
            if (drawInfo.needUpdateFaceCurvature)
                drawInfo.UpdateFaceCurvature();
            if (drawInfo.needUpdateFaceCurvatureGraphics)
                drawInfo.UpdateFaceCurvatureGraphics();



            // Each setter returns the previous state. These values are restored at the end in
            // reverse order, with the shader program first.
            int prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            int prevDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
            // The render state is only read here, because it is changed for each face below.
            int prevRenderState = Gx.Device.RenderState;
            EffectHandle prevEffect = Gx.Device.SetProgram(Device.ShaderFaceCurvature);

            int opacity = 255;
            Color faceCurvMinColor;
            if (options.IsDefaultFaceCurvMinColor)
                faceCurvMinColor = options.DefaultFaceCurvMinColor;
            else
                faceCurvMinColor = options.FaceCurvMinColor;
            // SetBodyMaterial writes the material field, so the field is read into a local right
            // after each call, before the next call overwrites it.
            SetBodyMaterial(faceCurvMinColor, FinishStyle.Metal, opacity);
            Material curvMax = material;

            // The same Color local is reused here for the max color.
            if (options.IsDefaultFaceCurvMaxColor)
                faceCurvMinColor = options.DefaultFaceCurvMaxColor;
            else
                faceCurvMinColor = options.FaceCurvMaxColor;
            SetBodyMaterial(faceCurvMinColor, FinishStyle.Metal, opacity);
            Material curvMin = this.material;

            // The material built from the min color is passed first and the one built from the max
            // color second, whatever the local names say.
            Gx.Device.SetMaterial(curvMax, curvMin);

            foreach (var e in drawInfo.Faces)
            {
                // transformPushed keeps exactly one PopTransform for the single PushTransform,
                // even when both the occurrence and the pending transform are added.
                bool transformPushed = false;
                // If this body is an occurrence, draw the entity in the context of the occurrence
                INominalBodyOcc bodyOcc = e.Key as INominalBodyOcc;
                if (bodyOcc != null && !bodyOcc.TransformFromMaster.IsIdentity)
                {
                    transformPushed = true;
                    PushTransform();
                    AddTransform(bodyOcc.TransformFromMaster);
                }
                // add special transform
                IBodyDisplay body = GraphicsSceneContext.GetBodyDisplay(Occurrence.GetMaster(e.Key));
                // The pending transform is looked up on the master's body display and is added
                // after the occurrence transform.
                if (body != null && body.IsTransformPending)
                {
                    if (!transformPushed)
                        PushTransform();
                    AddTransform(body.PendingTransform);
                    transformPushed = true;
                }

                foreach (var f in e.Value)
                {
                    AnalysisFaceCurvatureDrawInfo face = f.Value;
                    // Faces whose buffers were never created are skipped. An empty buffer array
                    // just draws nothing.
                    if (face.dxVertexBuffer != null)
                    {
                        Gx.Device.BeginProgram();
                        int stride = CustomVertex.PositionNormalIndexed.StrideSize;
                        Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN5Cullccw);
                        // Every run is drawn twice, first with counter-clockwise and then with
                        // clockwise culling, so both windings of each triangle get drawn. Each run
                        // names its buffer pair, first index and triangle count.
                        foreach (var mrr in face.faceRendering)// render F_mF_n
                        {
                            int bufferIndex = mrr.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, face.dxVertexBuffer[bufferIndex], 0, stride);
                            Gx.Device.SetIndexBuffer(face.dxIndexBuffer[bufferIndex]);
                            // The vertex count is the buffer size in bytes divided by the stride,
                            // e.g. a 3200-byte buffer with a 32-byte stride gives 100 vertices.
                            Gx.Device.DrawIndexedTriangleList(face.dxVertexBuffer[bufferIndex].Size / stride, mrr.startIndex, mrr.primitiveCount);
                        }
                        Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN5Cullcw);
                        foreach (var mrr in face.faceRendering)// render F_pF_n
                        {
                            int bufferIndex = mrr.bufferIndex;
                            Gx.Device.SetVertexBuffer(0, face.dxVertexBuffer[bufferIndex], 0, stride);
                            Gx.Device.SetIndexBuffer(face.dxIndexBuffer[bufferIndex]);
                            Gx.Device.DrawIndexedTriangleList(face.dxVertexBuffer[bufferIndex].Size / stride, mrr.startIndex, mrr.primitiveCount);
                        }
                        Gx.Device.EndProgram();
                    }
                }

                if (transformPushed)
                    PopTransform();
            }

            Gx.Device.SetProgram(prevEffect);
            Gx.Device.SetRenderState(prevRenderState);

            Gx.Device.SetDepthState(prevDepthState);
            Gx.Device.SetBlendState(prevBlendState);
        }

        /// <summary>
        /// Converts one face's tessellation into Direct3D buffers for the curvature shader.
        /// Triangles are copied through the shared staging buffers D3DHelper.GraphicsBuffer and
        /// D3DHelper.IndexBuffer. Whenever either could overflow, the staged data is uploaded as a
        /// new vertex/index buffer pair and staging restarts at zero. Results land in
        /// di.dxVertexBuffer and di.dxIndexBuffer and, when the mesh has vertices, in
        /// di.faceRendering.
        /// </summary>
        internal static void CreateFaceMesh(AnalysisFaceCurvatureDrawInfo di, FaceInfo faceMesh, AnalysisFacesCurvatureDrawInfo drawInfo)
        {
            DxWrapper.Direct3D.VertexFormats vFormat = CustomVertex.PositionNormalIndexed.Format;
            int vertexSize = CustomVertex.PositionNormalIndexed.StrideSize;

            // These are the staging capacities in vertices and in 16-bit indices, and they bound
            // the size of one uploaded pair.
            int maxIndices = D3DHelper.IndexBuffer.Length;
            int maxVertices = D3DHelper.GraphicsBuffer.Size / vertexSize;

            // Maps a tessellation vertex number to its slot in the current chunk, or to -1 if it
            // is not yet written there. A vertex shared by several triangles is therefore stored
            // once per chunk.
            PagedArray<int> previouslySeenIndex = null;

            List<VertexBuffer> vertexBuffers = new List<VertexBuffer>();
            List<IndexBuffer> indexBuffers = new List<IndexBuffer>();


            int currentVertex = 0, currentIndex = 0;

            DxWrapper.Device dxDevice = Gx.Device;


            if (faceMesh.FacetsVerticesCount > 0)
            {
                // Curvature values are normalized to 0..1 over the range stored in drawInfo. A
                // zero-width range uses 1 as the divisor.
                double min = drawInfo.absMinFaceCurvature;
                double diff = drawInfo.absMaxFaceCurvature - drawInfo.absMinFaceCurvature;
                if (Accuracy.LengthIsZero(diff))
                    diff = 1.0;

                // previouslySeenIndex is always null at this point, so the map is always
                // allocated, sized to the vertex count.
                if (previouslySeenIndex == null || previouslySeenIndex.Length < faceMesh.FacetsVerticesCount)
                    previouslySeenIndex = new PagedArray<int>(faceMesh.FacetsVerticesCount, 32768);

                int Length = faceMesh.FacetsVerticesCount;
                for (int i = 0; i < Length; i++)
                    previouslySeenIndex[i] = -1;

                // A run records its buffer pair (the pair's position in indexBuffers), its first
                // index and its triangle count.
                List<MeshRenderingRun> runs = new List<MeshRenderingRun>();
                int initialIndex, initialStartIndex;
                initialIndex = indexBuffers.Count;
                initialStartIndex = currentIndex;

                FacetsIndices facetsIndices = faceMesh.GetFacetsIndices();
                FacetsVertices facetsVertices = faceMesh.GetFacetsVertices();
                // t advances only inside the inner loop, three indices per pass, so the index list
                // is read as a whole number of triangles.
                for (int t = 0; t < faceMesh.FacetsIndicesCount; )
                {
                    // A triangle is staged only if three more vertices and three more indices fit,
                    // the worst case for one triangle. Otherwise the block below flushes first and
                    // the same triangle is retried on an empty chunk.
                    if (currentVertex + 3 <= maxVertices && currentIndex + 3 <= maxIndices)
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            int n = facetsIndices[t];
                            // When a vertex first appears in the current chunk, its position,
                            // normal and normalized curvature are appended to the staging vertex
                            // buffer.
                            if (previouslySeenIndex[n] < 0)
                            {
                                Point3D pt = facetsVertices[n].Position;
                                Direction norm = facetsVertices[n].Normal;

                                // Example: min 0.1, max 0.5 and a value of 0.3 give (0.3 - 0.1) /
                                // 0.4 = 0.5. With equal min and max the divisor is 1, so the
                                // result is the plain offset from min.
                                float value = (float)((di.gaussValues[n] - min) / diff);
                                D3DHelper.GraphicsBuffer.SetData(currentVertex,
                                new CustomVertex.PositionNormalIndexed(pt.X, pt.Y, pt.Z, norm.X, norm.Y, norm.Z, value));

                                previouslySeenIndex[n] = currentVertex++;
                            }
                            n = previouslySeenIndex[n];
                            // The stored index is the chunk-local slot, cast to 16 bits.
                            D3DHelper.IndexBuffer[currentIndex++] = (ushort)n;
                            t++;
                        }
                    }
                    // Flushes when the next triangle might not fit. The staged data becomes one
                    // buffer pair and one run, and the run's buffer index is indexBuffers.Count
                    // before the add, which is the new pair's position.
                    if (currentIndex + 3 > maxIndices || currentVertex + 3 > maxVertices)
                    {
                        VertexBuffer vBuf = Gx.Device.CreateVertexBuffer(currentVertex * vertexSize, Usage.Dynamic | Usage.WriteOnly);
                        vBuf.Lock<CustomVertex.PositionNormalIndexed>(currentVertex).Write(D3DHelper.GraphicsBuffer, currentVertex * vertexSize);
                        vBuf.Unlock();
                        vertexBuffers.Add(vBuf);

                        // The index buffer takes currentIndex * 2 bytes, two per ushort index.
                        IndexBuffer iBuf = Gx.Device.CreateIndexBuffer(currentIndex * 2, Usage.Dynamic | Usage.WriteOnly);
                        iBuf.Lock<ushort>(currentIndex).Write(D3DHelper.IndexBuffer, currentIndex);
                        iBuf.Unlock();
                        indexBuffers.Add(iBuf);

                        MeshRenderingRun run = new MeshRenderingRun(initialIndex, initialStartIndex, (currentIndex - initialStartIndex) / 3);
                        runs.Add(run);

                        // After the first flush, every run starts at index 0 of its own buffer
                        // pair.
                        initialIndex = indexBuffers.Count;
                        initialStartIndex = 0;

                        // The whole map is reset because chunk-local slots mean nothing in the
                        // next chunk. Vertices used again there are staged again.
                        for (int i = 0; i < Length; i++)
                            previouslySeenIndex[i] = -1;

                        currentVertex = 0;
                        currentIndex = 0;
                    }
                }

                // The last, partly filled buffer gets its run here; it is uploaded below only if
                // it holds any indices. If the loop flushed exactly at the end, no run is added.
                MeshRenderingRun mr = new MeshRenderingRun(initialIndex, initialStartIndex, (currentIndex - initialStartIndex) / 3);
                if (currentIndex > 0)
                    runs.Add(mr);

                // faceRendering is replaced only when the face has vertices. With none, its old
                // value stays while the buffer arrays below become empty.
                di.faceRendering = new MeshRenderingRun[runs.Count];
                runs.CopyTo(di.faceRendering);

            }

            // Uploads the last, partly filled chunk that matches the run added above. If the loop
            // ended right after a flush, currentIndex is 0 and nothing is uploaded.
            if (currentIndex > 0)
            {
                VertexBuffer vBuf = Gx.Device.CreateVertexBuffer(currentVertex * vertexSize, Usage.Dynamic | Usage.WriteOnly);
                vBuf.Lock<CustomVertex.PositionNormalIndexed>(currentVertex).Write(D3DHelper.GraphicsBuffer, currentVertex * vertexSize);
                vBuf.Unlock();
                vertexBuffers.Add(vBuf);

                IndexBuffer iBuf = Gx.Device.CreateIndexBuffer(currentIndex * 2, Usage.Dynamic | Usage.WriteOnly);
                iBuf.Lock<ushort>(currentIndex).Write(D3DHelper.IndexBuffer, currentIndex);
                iBuf.Unlock();
                indexBuffers.Add(iBuf);
            }

            di.dxVertexBuffer = new VertexBuffer[vertexBuffers.Count];
            vertexBuffers.CopyTo(di.dxVertexBuffer);
            di.dxIndexBuffer = new IndexBuffer[indexBuffers.Count];
            indexBuffers.CopyTo(di.dxIndexBuffer);
        }

        /// <summary>
        /// Draws a curvature comb on each edge or sketch curve in drawInfo: segments from sample
        /// points along scaled vectors. Samples are cached on each entry and recomputed only when
        /// missing or when the density option has changed.
        /// </summary>
        public void DrawAnalysisEdgeCurvature(AnalysisEdgesCurvatureDrawInfo drawInfo, IAnalysisEdgeCurvatureOptions options)
        {
            IHasVisualOverride vo = this.VisualOverrides;

            // A value of -1 means step and height are not yet chosen. The first entry visited
            // fixes both for the whole call: from the current pixel size if that entry is
            // recomputed, or from its cache if it is not.
            double step = -1;
            double height = -1;
            // maxCurvature tracks the largest max over all entries. If it stays Double.MinValue,
            // nothing is drawn.
            double maxCurvature = Double.MinValue;

            if (!this.isSceneDimmed)
                DimScene(160);

            foreach (var e in drawInfo.Edges)
            {
                foreach (var f in e.Value)
                {
                    AnalysisCurvatureEdgeDrawInfo analysis = f.Value;

                    if (analysis.rendering == null || analysis.density != options.EdgeCurvatureDensity)
                    {
                        ITrimmedCurve curve;
                        // A key that is not a design edge is treated as a sketch curve.
                        IDesignEdge designEdge = f.Key as IDesignEdge;
                        if (designEdge != null)
                            curve = designEdge.ModelerEdge;
                        else
                            curve = (f.Key as ISketchCurve).TrimmedCurve;
                        // The density is stored before sampling, so a failed sampling is not
                        // retried until the density option changes.
                        analysis.density = options.EdgeCurvatureDensity;
                        if (step < 0)
                        {
                            // Example: a pixel size of 0.01 and density 5 give a step of 0.05 and
                            // a base comb height of 0.4, which is 40 pixels.
                            step = PixelSize * analysis.density;
                            height = PixelSize * 40;
                        }
                        analysis.step = step;

                        double min, max;
                        System.Collections.Generic.IList<Pair<Point3D, Vector>> rendering;
                        // Results are kept only when sampling succeeds and the largest curvature
                        // is above zero. Otherwise the entry keeps its earlier rendering, min and
                        // max.
                        if (EdgeHelper.TryGetCurvatures(curve, step, out rendering, out min, out max) && Accuracy.CompareLength(max, 0) > 0)
                        {
                            analysis.rendering = rendering;
                            analysis.min = min;
                            analysis.max = max;
                            analysis.height = height;
                        }
                    }
                    else if (step < 0)
                    {
                        step = analysis.step;
                        height = analysis.height;
                    }
                    // The cached max takes part here even when this call did not resample the
                    // entry.
                    if (maxCurvature < analysis.max)
                        maxCurvature = analysis.max;
                }
            }
            if (maxCurvature > Double.MinValue)
            {
                Color bgColor = Color.FromArgb(100, Color.White);
                // Scales so that a vector whose length equals maxCurvature becomes 40 pixels times
                // the scale: height 0.4, maxCurvature 8 and scale 1 turn a vector of length 8 into
                // a segment 0.4 long.
                height = height / maxCurvature * options.EdgeCurvatureScale;

                int prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                // One blend state change and one thick-line batch cover all keys.
                Gx.Device.BeginThickLine(false, false, false);
                foreach (var e in drawInfo.Edges)
                {
                    bool transformPushed = false;
                    ITransformOcc occ = e.Key as ITransformOcc;
                    if (occ != null && !occ.TransformFromMaster.IsIdentity)
                    {
                        transformPushed = true;
                        PushTransform();
                        AddTransform(occ.TransformFromMaster);
                    }
                    foreach (var f in e.Value)
                    {
                        AnalysisCurvatureEdgeDrawInfo analysis = f.Value;
                        if (analysis.rendering != null)
                        {
                            Color color;
                            if (options.IsDefaultEdgeCurvatureColor)
                            {
                                // The default comb color is the body key's color, else the curve's
                                // own color, else green. It is converted to HLS so it can be
                                // adjusted.
                                ColorHls defaultColor = (ColorHls)Color.Green;
                                IHasColor ihc = e.Key as IHasColor;
                                if (ihc != null)
                                    defaultColor = (ColorHls)AppearanceHelper.GetColor(ihc, vo);
                                else
                                {
                                    ihc = f.Key as IHasColor;
                                    if (ihc != null)
                                        defaultColor = (ColorHls)AppearanceHelper.GetColor(ihc, vo);
                                }
                                // Gray colors get hue 120 and keep their low saturation, other
                                // colors get full saturation, and all get lightness 0.2.
                                if (defaultColor.Saturation < .0001)
                                    defaultColor.Hue = 120;
                                else
                                    defaultColor.Saturation = 1;
                                defaultColor.Light = (float).2;
                                color = defaultColor;
                            }
                            else
                                color = options.EdgeCurvatureColor;
                            // Two passes over the same samples: the -4 width in translucent white
                            // first, then -1 in the comb color, so the colored lines lie on top of
                            // the white ones.
                            foreach (var p in analysis.rendering)
                            {
                                Point3D pt0 = p.First;
                                Point3D pt1 = pt0 + p.Second * height;
                                Gx.Device.DrawThickLine(pt0, pt1, -4, bgColor);
                            }
                            foreach (var p in analysis.rendering)
                            {
                                Point3D pt0 = p.First;
                                Point3D pt1 = pt0 + p.Second * height;
                                Gx.Device.DrawThickLine(pt0, pt1, -1, color);
                            }
                        }
                    }

                    // The queued lines are flushed while this key's transform is still pushed.
                    Gx.Device.FlushThickLine();
                    if (transformPushed)
                        PopTransform();
                }
                Gx.Device.EndThickLine();
                Gx.Device.SetBlendState(prevBlendState);
            }
        }

        /// <summary>
        /// Calls ClearCurvature on every key returned by the host window's sweep sketch displays.
        /// </summary>
        public void ClearSketchCurvature()
        {
            foreach (var e in this.HostWindow.DemandSweepSketchDisplays())
                e.Key.ClearCurvature();
        }

        /// <summary>
        /// Draws dihedral combs for the edges in info in the same two-pass thick-line style as the
        /// curvature combs. Sampling is left to info.CheckUpdate, and this method only reads
        /// info.maxDihedral, info.height and each entry's rendering.
        /// </summary>
        public void DrawAnalysisDihedral(AnalysisEdgesDihedralDrawInfo info, IAnalysisDihedralOptions options)
        {
            IHasVisualOverride vo = this.VisualOverrides;

            if (!this.isSceneDimmed)
                DimScene(160);

            info.CheckUpdate(this, options);
            double maxDihedral = info.maxDihedral;

            if (maxDihedral > Double.MinValue)
            {
                Color bgColor = Color.FromArgb(100, Color.White);
                // Example: height 0.4, maxDihedral 2 and scale 1.5 give dY = 0.3 per unit of
                // vector length.
                double dY = info.height / maxDihedral * options.EdgeDihedralScale;

                int prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                Gx.Device.BeginThickLine(false, false, false);
                foreach (var e in info.Edges)
                {
                    bool transformPushed = false;
                    INominalBodyOcc occ = e.Key as INominalBodyOcc;
                    if (occ != null && !occ.TransformFromMaster.IsIdentity)
                    {
                        transformPushed = true;
                        PushTransform();
                        AddTransform(occ.TransformFromMaster);
                    }
                    foreach (var f in e.Value)
                    {
                        AnalysisDihedralEdgeDrawInfo analysis = f.Value;
                        if (analysis.rendering != null)
                        {
                            Color color;
                            if (options.IsDefaultEdgeDihedralColor)
                            {
                                // Here the default color comes only from the body key.
                                ColorHls defaultColor = (ColorHls)AppearanceHelper.GetColor(e.Key, vo);
                                if (defaultColor.Saturation < .0001)
                                    defaultColor.Hue = 120;
                                else
                                    defaultColor.Saturation = 1;
                                defaultColor.Light = (float).2;
                                color = defaultColor;
                            }
                            else
                                color = options.EdgeDihedralColor;
                            foreach (var p in analysis.rendering)
                            {
                                Point3D pt0 = p.First;
                                Point3D pt1 = pt0 + p.Second * dY;
                                Gx.Device.DrawThickLine(pt0, pt1, -4, bgColor);
                            }

                            foreach (var p in analysis.rendering)
                            {
                                Point3D pt0 = p.First;
                                Point3D pt1 = pt0 + p.Second * dY;
                                Gx.Device.DrawThickLine(pt0, pt1, -1, color);
                            }
                        }
                    }
                    Gx.Device.FlushThickLine();
                    if (transformPushed)
                        PopTransform();
                }
                Gx.Device.EndThickLine();
                Gx.Device.SetBlendState(prevBlendState);
            }
        }

        /// <summary>
        /// Shows face normals either as arrows, with a cylinder shaft and cone head per sample, or
        /// by shading the faces with separate front and back materials through the face-normal
        /// shader.
        /// </summary>
        public void DrawAnalysisNormal(
            Dictionary<INominalBody, IAnalysisNormalFaceDrawInfo> faces, IAnalysisNormalOptions options)
        {
            if (options.ShowFaceNormalAs == AnalysisNormalShowFaceNormalAs.Arrow)
            {
                double pixSize = PixelSize;
                // Sizes scale with the pixel size: a 20-pixel shaft with a 2-pixel radius, and a
                // head as long as the shaft with a 5-pixel base radius narrowing to 0.
                double height = 20 * pixSize;
                double radius = 2 * pixSize;
                double headRadius = 5 * pixSize;

                Color normalColor = Color.FromArgb(100, Color.LightBlue);

                foreach (var e in faces)
                {
                    // The occurrence transform is used only when the master has a body display and
                    // the key is an occurrence. For each sample, AddTransform[i] decides whether
                    // it is applied.
                    Matrix mat = Matrix.Identity;
                    if (GraphicsSceneContext.GetBodyDisplay(e.Key.GetMaster() as IDesignBody) != null && e.Key is INominalBodyOcc)
                    {
                        INominalBodyOcc occ = e.Key as INominalBodyOcc;
                        if (!occ.TransformFromMaster.IsIdentity)
                            mat = occ.TransformFromMaster;
                    }

                    IAnalysisNormalFaceDrawInfo face = e.Value;
                    if (face.Origins != null)
                    {
                        // Directions and AddTransform are indexed with the same i, so each needs
                        // at least as many entries as Origins.
                        for (int i = 0; i < face.Origins.Count; i++)
                        {
                            OblaLio.Geometry.Point3D origin = face.Origins[i];
                            OblaLio.Geometry.Direction direction = face.Directions[i];
                            if (face.AddTransform[i])
                            {
                                origin = mat * origin;
                                direction = mat * direction;
                            }
                            Point3D end = origin + height * direction;
                            Point3D head = end + height * direction;

                            DrawCylinder(origin, end, radius, normalColor, DepthBuffer.NoOccludeDepth, true, true, false);
                            DrawCone(end, head, headRadius, 0, normalColor, DepthBuffer.NoOccludeDepth, true, true, false);
                        }
                    }
                }
            }
            else
            {
                // This shaded mode draws with the NoOccludeDepth buffer mode. At the end it
                // restores the program, depth state and blend state and sets the buffer mode back
                // to Normal.
                int prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                int prevDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
                SetDepthBuffer(DepthBuffer.NoOccludeDepth);

                if (!this.isSceneDimmed)
                    DimScene(160);

                IHasVisualOverride vo = this.VisualOverrides;
                EffectHandle prevEffect = Gx.Device.SetProgram(Device.ShaderFaceNormal);
                Gx.Device.BeginProgram();

                foreach (var e in faces)
                {
                    IDesignBody master = Occurrence.GetMaster(e.Key) as IDesignBody;
                    IBodyDisplay body = GraphicsSceneContext.GetBodyDisplay(master);
                    // Bodies without a display are skipped.
                    if (body == null)
                        continue;

                    body.EnsureGraphics();
                    bool transformPushed = false;
                    // If this body is an occurrence, draw the entity in the context of the occurrence
                    if (e.Key is INominalBodyOcc)
                    {
                        INominalBodyOcc bodyOcc = e.Key as INominalBodyOcc;
                        if (!bodyOcc.TransformFromMaster.IsIdentity)
                        {
                            transformPushed = true;
                            PushTransform();
                            AddTransform(bodyOcc.TransformFromMaster);
                        }
                    }
                    // add special transform
                    if (body.IsTransformPending)
                    {
                        if (!transformPushed)
                            PushTransform();
                        AddTransform(body.PendingTransform);
                        transformPushed = true;
                    }

                    // Faces are drawn twice: first with the DoBlendNoWrite blend state and no new
                    // material, then with the front/back material pair under DoBlendDoWrite.
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
                    if (e.Value.Faces != null)
                        body.DrawFaces(e.Value.Faces);

                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                    // The base color is the body's overlay appearance resolved against the body's
                    // own color.
                    Color color = OverlayAppearanceExt.ResolveColor(HostWindow.GetOverlayAppearance(master), AppearanceHelper.GetColor(master, vo));

                    int opacity = 200;
                    ColorHSV col = (ColorHSV)color;
                    // A non-default front color option replaces the base color.
                    if (!options.IsDefaultFrontSideColor)
                        col = options.FrontSideColor;

                    Color faceColor = Color.FromArgb(opacity, col);
                    SetBodyMaterial(faceColor, FinishStyle.Metal, opacity);
                    Material front = material;

                    // The default back color is the bitwise complement of the base ARGB: red (R255
                    // G0 B0) becomes cyan (R0 G255 B255). The complemented alpha is replaced by
                    // opacity 200 below.
                    if (options.IsDefaultBackSideColor)
                        col = Color.FromArgb(~color.ToArgb());
                    else
                        col = options.BackSideColor;
                    faceColor = Color.FromArgb(opacity, col);
                    SetBodyMaterial(faceColor, FinishStyle.Metal, opacity);
                    Material back = material;

                    Gx.Device.SetMaterial(front, back);
                    if (e.Value.Faces != null)
                        body.DrawFaces(e.Value.Faces);

                    if (transformPushed)
                        PopTransform();
                }
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(prevEffect);

                SetDepthBuffer(DepthBuffer.Normal);

                Gx.Device.SetDepthState(prevDepthState);
                Gx.Device.SetBlendState(prevBlendState);
            }
        }

        /// <summary>
        /// Draws the interference polylines over everything, then redraws the source bodies on a
        /// cleared depth buffer so they do not hide the lines. Any exception is swallowed, so a
        /// failure leaves the overlay incomplete; the device states are still restored.
        /// </summary>
        public void DrawAnalysisQuickInterference(ICollection<INominalBody> nomBodies, List<IList<Point3D[]>> polylines)
        {
            IHasVisualOverride vo = this.HostWindow.VisualOverrides;
            int prevBlendState = 0, prevDepthState = 0;
            // These flags record which states were changed, so the catch block restores only
            // those.
            bool depthModeSet = false, statesSet = false;
            try
            {
                // With no polylines nothing is drawn and the scene is not dimmed.
                if (polylines.Count > 0)
                {
                    SetDepthBuffer(DepthBuffer.NoOccludeDepth);
                    depthModeSet = true;

                    // The line color comes from the current layer: gray gets hue 120, other colors
                    // get saturation 0.8, and all get lightness 0.45.
                    ColorHls hl = (ColorHls)this.HostWindow.RootContext.CurrentLayer.Color;
                    if (hl.Saturation < 0.0001)
                        hl.Hue = 120;
                    else
                        hl.Saturation = (float).8;
                    hl.Light = (float).45;    // to have a brighter color
                    Color lineColor = hl;

                    if (!this.isSceneDimmed)
                        DimScene(200);
                    prevBlendState = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    prevDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
                    statesSet = true;

                    foreach (var e in polylines)
                        foreach (var f in e)
                            DrawLine(f, 2, lineColor, false);
                    ClearDepthBuffer();
                    DrawIntersectionSourceBodies(nomBodies, vo);
                    Gx.Device.SetBlendState(prevBlendState);
                    Gx.Device.SetDepthState(prevDepthState);
                    // The second clear leaves an empty depth buffer for whatever is drawn next.
                    ClearDepthBuffer();
                    SetDepthBuffer(DepthBuffer.Normal);
                }
            }
            catch (Exception e)
            {
                // The exception is only written to debug output and is not rethrown.
                System.Diagnostics.Debug.WriteLine(e);
                if (statesSet)
                {
                    Gx.Device.SetBlendState(prevBlendState);
                    Gx.Device.SetDepthState(prevDepthState);
                }
                if (depthModeSet)
                    SetDepthBuffer(DepthBuffer.Normal);
            }
        }

        #endregion
    }
}
