/*
 * Draws meshing overlays in a GraphicsScene: concentric circles for inflation layers, translucent
 * face highlights with colored vertex markers and letter labels, and silver lines and spheres for
 * suppressed mesh edges and vertices. Each routine saves the device state it changes, using the
 * values the setters return, and restores that state before it returns, so callers see the device
 * as they left it. Vertex markers and labels are quads. Each quad is written as six entries that
 * share one point and differ only by a corner index. Batches of these quads go through the shared
 * Dynamic buffer in blocks of 600 entries. Suppressed-edge rendering builds a cache once per
 * render list, guarded by a flag on the RenderList, and then draws from that cache on every call.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using DxWrapper;
    using Matrix = OblaLio.Geometry.Matrix;

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Outlines circle c with a thick yellow polyline, then draws one circle per layer inside
        /// the previous one, with the same center and normal. Each step shrinks the radius by three
        /// times the current layer height and then multiplies the height by growthrate. Example:
        /// radius 10, first height 1, growth 1.2, three layers: the circles have radius 7 and 3.4,
        /// and the third step reaches -0.92 and is skipped.
        /// </summary>
        public void DrawInflationLayers(ICircle c, double firstlayerheight, double growthrate, UInt32 numLayers)
        {
            var radius = c.Radius;
            Point3D center = c.Origin;
            Direction normal = c.Direction;

            // Blending is enabled for the overlay; the previous blend state returned here is
            // restored after the last layer.
            int state = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            Point3D[] polyline = c.GetPolyline(new Interval(0, 2 * Math.PI), new PolylineAccuracy(0.039269908169872414, 10, 10));

            Gx.Device.BeginThickLine(false, false, false);
            Gx.Device.DrawThickPolyLine(polyline, -3, Color.Yellow);
            Gx.Device.EndThickLine();

            double h = firstlayerheight;
            for (UInt32 iLayer = 0; iLayer < numLayers; iLayer++)
            {
                radius -= 3.0 * h;
                // A negative radius skips the growth step as well, so the height stays fixed, the
                // radius only falls further, and every later layer is skipped too.
                if (radius < 0)
                    continue;

                h *= growthrate;
                Point3D[] polyline2 = new Circle(center, normal, radius).GetPolyline(new Interval(0, 2 * Math.PI), new PolylineAccuracy(0.039269908169872414, 10, 10));

                Gx.Device.BeginThickLine(false, false, false);
                Gx.Device.DrawThickPolyLine(polyline2, -1, Color.Yellow);
                Gx.Device.EndThickLine();
            }

            Gx.Device.SetBlendState(state);
        }


        /// <summary>
        /// Highlights the faces in translucent yellow. Then it draws circle markers for five vertex
        /// sets, letter labels for the side, corner and end sets, and finally a marker at the
        /// preselection point if one is given. A vertex in several sets gets one marker per set,
        /// drawn in the order all, ctrl-selected, side, corner, end. allVertices may be null; faces
        /// and the other four sets must not be, because their Count is read directly.
        /// </summary>
        public void DrawMeshingFaceStyle(HashSet<INominalFace> faces, HashSet<VertexKey> allVertices, HashSet<VertexKey> ctrlSelectedVertices, HashSet<VertexKey> sideVertices, HashSet<VertexKey> cornerVertices, HashSet<VertexKey> endVertices, Point3D? preselectionPoint, Color preselectionColor)
        {
            // With no faces the whole face pass is skipped, so no device state or material is
            // touched.
            if (faces.Count > 0)
            {
                int depthState = Gx.Device.SetDepthState(Device.DepthState2);
                int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                EffectHandle old = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                // material is a member of the scene; its diffuse, ambient and specular colors are
                // all overwritten with an alpha-60 yellow and keep that value after this method
                // returns.
                material.Diffuse = material.Ambient = material.Specular = ColorValue.FromArgb(60, 242, 242, 30);
                Gx.Device.SetMaterial(material);

                Gx.Device.BeginProgram();
                foreach (INominalFace face in faces)
                {
                    // Each face is drawn through its parent body's display. The parent must be an
                    // IDesignBody and the face an IDesignFace, or the casts throw.
                    GraphicsSceneContext.GetBodyDisplay((IDesignBody)face.Parent).DrawFace(((IDesignFace)face).ModelerFace);
                }
                // The same faces are drawn a second time under DepthState0, inside the same
                // program, before the original depth state is restored.
                Gx.Device.SetDepthState(Device.DepthState0);
                foreach (INominalFace face in faces)
                {
                    GraphicsSceneContext.GetBodyDisplay((IDesignBody)face.Parent).DrawFace(((IDesignFace)face).ModelerFace);
                }

                Gx.Device.EndProgram();
                Gx.Device.SetProgram(old);
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendstate);
            }

            if (allVertices?.Count > 0)
            {
                // All vertices get a size-4 marker; the categorized sets below use size 5.
                this.DrawVertices(allVertices, GraphicsSceneContext.Circle16, 4f, Color.GreenYellow);
            }
            if (ctrlSelectedVertices.Count > 0)
            {
                this.DrawVertices(ctrlSelectedVertices, GraphicsSceneContext.Circle16, 5f, Color.DarkMagenta);
            }
            if (sideVertices.Count > 0)
            {
                this.DrawVertices(sideVertices, GraphicsSceneContext.Circle16, 5f, Color.Red);
            }
            if (cornerVertices.Count > 0)
            {
                this.DrawVertices(cornerVertices, GraphicsSceneContext.Circle16, 5f, Color.DarkGreen);
            }
            if (endVertices.Count > 0)
            {
                this.DrawVertices(endVertices, GraphicsSceneContext.Circle16, 5f, Color.Blue);
            }

            Matrix viewToWorld = this.Projection.Inverse;
            Color background = Color.FromArgb(200, Color.Black);
            // Labels are moved off their vertex by 13 times pixelSize along the unit direction of
            // the inverse projection's X axis minus its Y axis. This places them diagonally beside
            // the markers rather than on them.
            Vector offset = (viewToWorld.DirX - viewToWorld.DirY).Direction * this.pixelSize * 13;
            if (sideVertices.Count > 0)
            {
                this.DrawLabels(sideVertices, GraphicsSceneContext.LabelS, offset, 6f, background);
            }
            if (cornerVertices.Count > 0)
            {
                this.DrawLabels(cornerVertices, GraphicsSceneContext.LabelC, offset, 6f, background);
            }
            if (endVertices.Count > 0)
            {
                this.DrawLabels(endVertices, GraphicsSceneContext.LabelE, offset, 6f, background);
            }

            if (preselectionPoint.HasValue)
            {
                // The preselection marker uses its own texture and the largest size, 6.5, and is
                // drawn after every marker and label.
                this.DrawVertex(preselectionPoint.Value, GraphicsSceneContext.CircleWithDot16, 6.5f, preselectionColor);
            }
        }

        /// <summary>
        /// Draws the given faces with the face-control shader, tinted by color at alpha 30 through
        /// the line color. Each item is converted with as to INominalFace and then used through its
        /// parent body display, so every item must be a face whose parent is an IDesignBody.
        /// </summary>
        private void DrawMatchControlLowFaces(HashSet<IEvaluation> lowfaces, Color color)
        {
            int depthState = Gx.Device.SetDepthState(Device.DepthState2);
            int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            EffectHandle old = Gx.Device.SetProgram(Device.ShaderFaceControl);
            ColorValue cv = ColorValue.FromColor(30, color);
            Gx.Device.SetLineColor(cv);

            Gx.Device.BeginProgram();
            foreach (var low in lowfaces)
            {
                var lowface = low as INominalFace;
                GraphicsSceneContext.GetBodyDisplay((IDesignBody)lowface.Parent).DrawFace(((IDesignFace)lowface).ModelerFace);
            }
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(old);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendstate);

        }

        /// <summary>
        /// Draws a single marker at vertex as one quad. The six entries share the same position;
        /// their fourth value runs 0, 1, 2, 2, 3, 0, so the triangle list forms two triangles over
        /// four corner indices that share corners 0 and 2.
        /// </summary>
        private void DrawVertex(Point3D vertex, Texture tex, float size, Color color)
        {
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Vector2 s = new Vector2(size, size);
            // The color goes to the color-quad shader once through SetQuadColors, unlike
            // DrawLabel, which stores it in each entry.
            float[] rgba = GetColorQuadColors(color);
            Texture old = Gx.Device.SetTexture(0, tex);
            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderColorQuad);
            Gx.Device.SetQuadSize(s);
            Gx.Device.SetQuadColors(rgba);
            Gx.Device.BeginProgram();
            GraphicsBufferPositionIndexed dynamicPositionIndexed = Gx.Device.DynamicPositionIndexed;
            // DynamicSmall is locked for exactly the six entries written below, and it must be
            // unlocked before it is bound and drawn.
            Gx.Device.DynamicSmall.Lock(6, dynamicPositionIndexed);
            float x = (float)vertex.X;
            float y = (float)vertex.Y;
            float z = (float)vertex.Z;
            dynamicPositionIndexed[0] = new CustomVertex.PositionIndexed(x, y, z, 0f);
            dynamicPositionIndexed[1] = new CustomVertex.PositionIndexed(x, y, z, 1f);
            dynamicPositionIndexed[2] = new CustomVertex.PositionIndexed(x, y, z, 2f);
            dynamicPositionIndexed[3] = new CustomVertex.PositionIndexed(x, y, z, 2f);
            dynamicPositionIndexed[4] = new CustomVertex.PositionIndexed(x, y, z, 3f);
            dynamicPositionIndexed[5] = new CustomVertex.PositionIndexed(x, y, z, 0f);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionIndexed.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, old);
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendstate);
        }

        /// <summary>
        /// Draws one marker per vertex in the set, as DrawVertex does, but batches the quads
        /// through the Dynamic buffer. Each vertex adds six entries, so the buffer, locked for 600,
        /// is flushed and relocked after every 100 vertices. Example: 250 vertices give two draws
        /// of 600 entries and a final draw of 300. An empty set, or an exact multiple of 100
        /// vertices, ends with a lock and unlock and no extra draw.
        /// </summary>
        private void DrawVertices(HashSet<VertexKey> vertices, Texture tex, float size, Color color)
        {
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Vector2 s = new Vector2(size, size);
            float[] rgba = GetColorQuadColors(color);
            Texture old = Gx.Device.SetTexture(0, tex);
            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderColorQuad);
            Gx.Device.SetQuadSize(s);
            Gx.Device.SetQuadColors(rgba);
            Gx.Device.BeginProgram();
            GraphicsBufferPositionIndexed dynamicPositionIndexed = Gx.Device.DynamicPositionIndexed;
            Gx.Device.Dynamic.Lock(600, dynamicPositionIndexed);
            int vertexCount = 0;
            foreach (VertexKey vertex in vertices)
            {
                float x = (float)vertex.X;
                float y = (float)vertex.Y;
                float z = (float)vertex.Z;
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 0f);
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 1f);
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 2f);
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 2f);
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 3f);
                dynamicPositionIndexed[vertexCount++] = new CustomVertex.PositionIndexed(x, y, z, 0f);
                // 600 is a multiple of six, so the check fires only after a vertex's sixth entry
                // and a quad is never split across two draws.
                if (vertexCount >= 600)
                {
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 600);
                    Gx.Device.Dynamic.Lock(600, dynamicPositionIndexed);
                    vertexCount = 0;
                }
            }
            // The unlock runs even when nothing is left to draw, so that it balances the most
            // recent Lock.
            Gx.Device.Dynamic.Unlock();
            if (vertexCount > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionIndexed.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
            }
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, old);
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendstate);
        }

        /// <summary>
        /// Draws one label texture at anchor plus offset with the colored-quad shader. The ARGB
        /// color is stored in each of the six entries rather than set once on the device, and the
        /// entries use the same two-triangle corner layout as DrawVertex.
        /// </summary>
        private void DrawLabel(Point3D anchor, Texture tex, Vector offset, float size, Color color)
        {
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Vector2 s = new Vector2(size, size);
            Texture old = Gx.Device.SetTexture(0, tex);
            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
            int rgba = color.ToArgb();
            Gx.Device.SetQuadSize(s);
            Gx.Device.BeginProgram();
            GraphicsBufferPositionColoredIndexed dynamicPositionColoredIndexed = Gx.Device.DynamicPositionColoredIndexed;
            Gx.Device.DynamicSmall.Lock(6, dynamicPositionColoredIndexed);
            Point3D point3D = anchor + offset;
            float x = (float)point3D.X;
            float y = (float)point3D.Y;
            float z = (float)point3D.Z;
            dynamicPositionColoredIndexed[0] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 0f);
            dynamicPositionColoredIndexed[1] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 1f);
            dynamicPositionColoredIndexed[2] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 2f);
            dynamicPositionColoredIndexed[3] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 2f);
            dynamicPositionColoredIndexed[4] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 3f);
            dynamicPositionColoredIndexed[5] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 0f);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColoredIndexed.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, old);
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendstate);
        }

        /// <summary>
        /// Batched form of DrawLabel for a vertex set, with the same 600-entry flushing as
        /// DrawVertices. Each label sits at its vertex plus offset, and all labels share one ARGB
        /// color. VertexKey coordinates are first made into a Point3D so the offset vector can be
        /// added, and are then narrowed to float.
        /// </summary>
        private void DrawLabels(HashSet<VertexKey> vertices, Texture tex, Vector offset, float size, Color color)
        {
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendstate = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            Vector2 s = new Vector2(size, size);
            Texture old = Gx.Device.SetTexture(0, tex);

            EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderQuadColored);
            int rgba = color.ToArgb();
            Gx.Device.SetQuadSize(s);
            Gx.Device.BeginProgram();

            GraphicsBufferPositionColoredIndexed dynamicPositionColoredIndexed = Gx.Device.DynamicPositionColoredIndexed;
            Gx.Device.Dynamic.Lock(600, dynamicPositionColoredIndexed);
            int vertexCount = 0;

            foreach (VertexKey vertex in vertices)
            {
                Point3D point3D = new Point3D(vertex.X, vertex.Y, vertex.Z) + offset;
                float x = (float)point3D.X;
                float y = (float)point3D.Y;
                float z = (float)point3D.Z;
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 0f);
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 1f);
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 2f);
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 2f);
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 3f);
                dynamicPositionColoredIndexed[vertexCount++] = new CustomVertex.PositionColoredIndexed(x, y, z, rgba, 0f);
                if (vertexCount >= 600)
                {
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 600);
                    Gx.Device.Dynamic.Lock(600, dynamicPositionColoredIndexed);
                    vertexCount = 0;
                }
            }
            Gx.Device.Dynamic.Unlock();
            if (vertexCount > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexCount);
            }
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, old);
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendstate);
        }


        /// <summary>
        /// Draws suppressed mesh edges as thick silver polylines and suppressed mesh vertices as
        /// small silver spheres for each part item in the render list. The first pass runs only
        /// while meshSuppressedEdgesGraphicsReady is false. It resolves each control's edges and
        /// vertices to body displays and records body visibility, and later calls reuse the result.
        /// The second pass walks the cached entries and applies the part transform and any pending
        /// body-display transform before drawing.
        /// </summary>
        private void RenderMeshSuppressedEdges(RenderList renderList)
        {
            if (!renderList.meshSuppressedEdgesGraphicsReady)
            {
                IHasVisualOverride vo = this.VisualOverrides;
                INominalBody currentBody = null;
                IBodyDisplay currentBodyDisplay = null;
                bool currentBodyVisible = false;

                foreach (RenderPartItem partItem in renderList.meshSuppressedEdgesItems)
                {
                    // currentBody is reset for each part item because visibility is read from the
                    // occurrence built from that part's path. The same body can therefore be
                    // visible in one part and hidden in another.
                    currentBody = null;
                    foreach (MeshEdgeSuppressedRenderItem meshEdge in partItem.meshSuppressedEdges)
                    {
                        IAnalysisMeshEdgeSettings meshEdgeControl = meshEdge.Control;

                        int count = 0;
                        // The array has room for every edge of the control, but only alive,
                        // explicitly suppressed edges are stored. count records how many leading
                        // slots are filled, and the draw pass reads only those.
                        meshEdge.graphics = new MeshEdgeSuppressedRenderItem.Graphics[meshEdgeControl.Edges.Count];
                        foreach (var edge in meshEdgeControl.Edges)
                        {
                            if (NominalHelper.IsAlive(edge))
                            {
                                // Body lookup, mesh validation and EnsureGraphics run only when
                                // the parent body changes, so consecutive edges of one body share
                                // one lookup.
                                if (currentBody != edge.Parent)
                                {
                                    currentBody = edge.Parent;
                                    // Visibility is captured here and reused for as long as the
                                    // cache flag stays set.
                                    currentBodyVisible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(partItem.path, currentBody), vo);
                                    currentBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currentBody);
                                    currentBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                                    currentBodyDisplay.EnsureGraphics();
                                }
                                if (meshEdgeControl.IsEdgeExplicitSuppressed(edge))
                                {
                                    meshEdge.graphics[count++] = new MeshEdgeSuppressedRenderItem.Graphics(edge, currentBodyVisible, currentBodyDisplay);
                                }
                            }
                        }
                        meshEdge.count = count;
                    }
                    foreach (MeshVertexSuppressedRenderItem meshVertex in partItem.meshSuppressedVertices)
                    {
                        IAnalysisMeshEdgeSettings meshVertexControl = meshVertex.Control;
                        int count = 0;
                        // Controls that are not vertex controls leave count at zero, so the draw
                        // pass skips them without reading graphics.
                        if (meshVertexControl.IsVertex)
                        {
                            meshVertex.graphics = new MeshVertexSuppressedRenderItem.Graphics[meshVertexControl.Vertices.Count];
                            foreach (OblaLio.IEdgePoint vertex in meshVertexControl.Vertices)
                            {
                                if (NominalHelper.IsAlive(vertex))
                                {
                                    // currentBody carries over from the edge loop, so the lookup
                                    // is skipped when the first vertex belongs to the same body as
                                    // the last edge.
                                    INominalBody body = vertex.GetParent<INominalBody>();
                                    if (currentBody != body)
                                    {
                                        currentBody = body;
                                        currentBodyVisible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(partItem.path, currentBody), vo);
                                        currentBodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)currentBody);
                                        currentBodyDisplay.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                                        currentBodyDisplay.EnsureGraphics();
                                    }
                                    meshVertex.graphics[count++] = new MeshVertexSuppressedRenderItem.Graphics(
                                         vertex, 
                                         currentBodyVisible, 
                                         currentBodyDisplay);
                                }
                            }
                        }
                        meshVertex.count = count;
                    }
                    renderList.meshSuppressedEdgesGraphicsReady = true;
                }
            }
            Device device = Gx.Device;
            int blendstate = device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = device.SetDepthState(Device.DepthState2);
            // The render state is changed for the whole draw pass and restored together with the
            // depth and blend states at the end.
            int renderState = device.SetRenderState(Device.RenderStateBiasN4096SlopeN10Cullnone);
            OblaLio.ColorValue silver = OblaLio.ColorValue.FromColor(250, System.Drawing.Color.Silver);
            // One transform level is pushed for the whole pass. Part transforms are set into it,
            // and the final PopTransform removes it.
            this.PushTransform();
            bool isTransformDirty = false;
            foreach (RenderPartItem partItem in renderList.meshSuppressedEdgesItems)
            {
                // A non-identity part transform is always set. An identity part resets the
                // transform only when the previous part left a non-identity one.
                if (!partItem.TransformIsIdentity)
                {
                    isTransformDirty = true;
                    this.SetTransform(partItem.Transform);
                }
                else if (isTransformDirty)
                {
                    isTransformDirty = false;
                    this.SetTransform(1);
                }
                bool transformIsDirty = false;
                // The current body display, and whether its pending transform has been pushed, are
                // tracked per part item and shared by the edge and vertex loops.
                IBodyDisplay currentBodyDisplay = null;
                foreach (MeshEdgeSuppressedRenderItem meshEdge in partItem.meshSuppressedEdges)
                {
                    for (int i = 0; i < meshEdge.count; i++)
                    {
                        if (meshEdge.graphics[i].isBodyVisible)
                        {
                            if (currentBodyDisplay != meshEdge.graphics[i].bodyDisplay)
                            {
                                currentBodyDisplay = meshEdge.graphics[i].bodyDisplay;
                                currentBodyDisplay.EnsureGraphics();
                                // The pending transform pushed for the previous display is popped
                                // before switching, so at most one extra level sits on top of the
                                // part transform.
                                if (transformIsDirty)
                                {
                                    this.PopTransform();
                                    transformIsDirty = false;
                                }
                                if (currentBodyDisplay.IsTransformPending)
                                {
                                    this.PushTransform();
                                    this.AddTransform(currentBodyDisplay.PendingTransform);
                                    transformIsDirty = true;
                                }
                            }
                            // Suppression is checked again at draw time, so an edge whose
                            // suppression was removed after the cache was built is not drawn.
                            if (meshEdge.Control.IsEdgeExplicitSuppressed(meshEdge.graphics[i].edge))
                            {
                                device.BeginThickLine(false, false, false);
                                OblaLio.Modeler.IEdge iedge = ((IDesignEdge)meshEdge.graphics[i].edge).ModelerEdge;
                                Vector3[] polyline;
                                // An edge for which the body display returns no adjusted polyline
                                // draws nothing, though the thick-line begin and end still run.
                                if (currentBodyDisplay.TryGetEdgePolylineAdj(iedge, out polyline))
                                {
                                    device.DrawThickPolyLine(polyline, -6.5, (System.Drawing.Color)silver);
                                    device.FlushThickLine();
                                }
                                device.EndThickLine();
                            }
                        }
                    }
                }
                foreach (MeshVertexSuppressedRenderItem meshVertex in partItem.meshSuppressedVertices)
                {
                    for (int i = 0; i < meshVertex.count; i++)
                    {
                        if (meshVertex.graphics[i].isBodyVisible)
                        {
                            if (currentBodyDisplay != meshVertex.graphics[i].bodyDisplay)
                            {
                                currentBodyDisplay = meshVertex.graphics[i].bodyDisplay;
                                currentBodyDisplay.EnsureGraphics();
                                if (transformIsDirty)
                                {
                                    this.PopTransform();
                                    transformIsDirty = false;
                                }
                                if (currentBodyDisplay.IsTransformPending)
                                {
                                    this.PushTransform();
                                    this.AddTransform(currentBodyDisplay.PendingTransform);
                                    transformIsDirty = true;
                                }
                            }
                            OblaLio.Geometry.Point3D origin = (meshVertex.graphics[i].vertex.Point);
                            // The sphere radius is PixelSize times 5, which ties it to the scene's
                            // pixel size.
                            this.DrawSphere(origin, PixelSize * 5.0, Color.Silver, DepthBuffer.Full);
                        }
                    }
                }
                // A pending transform still pushed when the part ends is popped here, so it does
                // not carry into the next part.
                if (transformIsDirty)
                {
                    this.PopTransform();
                }
            }
            this.PopTransform(isTransformDirty);
            device.SetRenderState(renderState);
            device.SetDepthState(depthState);
            device.SetBlendState(blendstate);
        }

    }
}
