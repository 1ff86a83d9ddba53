/*
 * Draws debugging aids into the Direct3D scene. Picking under the cursor, or under the recorded
 * mouse-down point, highlights the nearest facet or facet edge. It then shows the vertex normals,
 * an interpolated normal at the hit, a coordinate label at each corner and, when a draft analysis
 * tool is active, a draft value next to the cursor. Other routines draw the facet sets, polylines,
 * circles and point clouds queued in the static GraphicsSceneContext lists, creating their GPU
 * buffers on first use and storing them back in those lists. Every routine keeps the previous
 * state returned by each device setter and restores it before returning, so later rendering sees
 * the state it expects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;
using OblaLio.Collections;

using DxWrapper;
using Box = OblaLio.Geometry.Box;
using static OblaLio.D3DHelper;
using OblaLio.UserInterface;
using OblaLio.Win32;

using Matrix = OblaLio.Geometry.Matrix;
using ScratchIndexBuffer = ushort[];
using ScratchGraphicsBuffer = DxWrapper.GraphicsBuffer;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        // Code usefull for debugging
        // Hit on a facet will display its coordinates on screen
        private void ShowDebugFacetsCoordinates(){
            // Picks with the ray at the recorded mouse-down point when there is one, otherwise
            // with the live cursor ray, so the highlight stays on a clicked facet while the mouse
            // moves.
            RenderList renderList = GetRenderList();
            ICursorRay ray = this.DownPoint == null ? this.CursorRay : GetCursorRay(this.DownPoint.Value.X, this.DownPoint.Value.Y);
            // Facet hits and whole-mesh hits are merged by keeping the smallest DistanceAlong.
            // Because the comparison is strict, the earlier hit wins a tie, and facet hits are
            // scanned first. If both lists are empty, closestHit stays null and no device state is
            // touched.
            SelectionHitList hits = DebugSelectFacets(renderList, ray, null);
            SelectionHit closestHit = null;
            double minDist = double.MaxValue;
            foreach (SelectionHit hit in hits)
            {
                if(hit.DistanceAlong < minDist)
                {
                    minDist = hit.DistanceAlong;
                    closestHit = hit;
                }
            }
            foreach (SelectionHit hit in SelectMeshes(renderList, ray, null))
            {
                if (hit.DistanceAlong < minDist)
                {
                    minDist = hit.DistanceAlong;
                    closestHit = hit;
                }
            }
            if (closestHit != null)
            {
                // Each setter returns the state it replaces. The three old values are restored at
                // the end of this block in the order fill mode, blend, depth.
                int oldBlendState = DxWrapper.Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                int oldDepthState = DxWrapper.Gx.Device.SetDepthState(Device.DepthState0);
                FillMode oldFillMode = DxWrapper.Gx.Device.SetFillMode(FillMode.Solid);
                
                IMesh mesh = null;
                MeshPointCode pointType = MeshPointCode.Invalid;
                MeshHitInfoInternal lastHitInfo = null;
                ParamUV? uv0 = null, uv1 = null, uv2 = null;
                // A MeshHitInfoInternal target means the facet itself was hit, and its texture
                // coordinates are taken. A MeshPoint target gives an edge or vertex code and its
                // owning mesh but no UVs, so the labels for such hits show no u and v lines.
                MeshHitInfoInternal facetHit = closestHit.Target as MeshHitInfoInternal;

                if (facetHit != null)
                {
                    lastHitInfo = facetHit;
                    pointType = MeshPointCode.Facet;
                    uv0 = facetHit.T0;
                    uv1 = facetHit.T1;
                    uv2 = facetHit.T2;
                }
                else
                {
                    MeshPoint point = closestHit.Target as MeshPoint;
                    if (point != null)
                    {
                        pointType = point.Code;
                        lastHitInfo = point.MeshHitInfoInternal;
                        mesh = ((IEvaluation)point).Parent as IMesh;
                    }
                }
                if (lastHitInfo != null)
                {
                    Point3D hitPoint = lastHitInfo.HitPoint;
                    Point3D p0 = lastHitInfo.P0;
                    Point3D p1 = lastHitInfo.P1;
                    Point3D p2 = lastHitInfo.P2;
                    Direction norm = Direction.Zero;
                    Direction n0 = lastHitInfo.N0;
                    Direction n1 = lastHitInfo.N1;
                    Direction n2 = lastHitInfo.N2;
                    // Only the MeshPoint path sets mesh, so only that path maps the corners and
                    // normals through the mesh's MasterTransform. In the facet path the corners
                    // stay as stored in the hit, and an identity transform is skipped.
                    if (mesh != null)
                    {
                        Matrix transform = mesh.MasterTransform;
                        if (transform.IsIdentity == false)
                        {
                            p0 = transform * p0;
                            p1 = transform * p1;
                            p2 = transform * p2;
                            n0 = transform * n0;
                            n1 = transform * n1;
                            n2 = transform * n2;
                        }
                    }
                    
                    DxWrapper.Gx.Device.BeginThickLine(false, false, false);

                    //--------------------
                    // Determine always on top depth selection
                    //--------------------
                    float z =
                        HostWindow.EdgeDisplayOptions.ShowMeshEdges
                        ? -2.5f
                        : 0;
                    // The alpha of 200 out of 255 keeps the red highlight slightly see-through.
                    Color col = Color.FromArgb(200, Color.Red);

                    // The green normal's length grows with the fourth root of zoomFit / zoom. For
                    // example, a ratio of 16 gives 2, so scale is 2 * pixelSize and the green line
                    // is 40 * pixelSize long.
                    double scale = Math.Pow(zoomFit / zoom, 0.25);
                    scale *= pixelSize;

                    //--------------------
                    // Always draw triangles as red
                    //--------------------
                    if (pointType == MeshPointCode.Edge0)
                    {
                        DxWrapper.Gx.Device.DrawThickLine(p0, p1, z, col);
                    }
                    else if (pointType == MeshPointCode.Edge1)
                    {
                        DxWrapper.Gx.Device.DrawThickLine(p1, p2, z, col);
                    }
                    else if (pointType == MeshPointCode.Edge2)
                    {
                        DxWrapper.Gx.Device.DrawThickLine(p2, p0, z, col);
                    }
                    else if (pointType == MeshPointCode.Facet)
                    {
                        DxWrapper.Gx.Device.DrawThickLine(p0, p1, z, col);
                        DxWrapper.Gx.Device.DrawThickLine(p1, p2, z, col);
                        DxWrapper.Gx.Device.DrawThickLine(p2, p0, z, col);
                        col = Color.FromArgb(200, Color.Blue);
                        double offsetScale = pixelSize * 20;
                        DxWrapper.Gx.Device.DrawThickLine(p0, p0 + n0 * offsetScale, 0, col);
                        DxWrapper.Gx.Device.DrawThickLine(p1, p1 + n1 * offsetScale, 0, col);
                        DxWrapper.Gx.Device.DrawThickLine(p2, p2 + n2 * offsetScale, 0, col);
                        // Draw face normal
                        double bar0, bar1, bar2;
                        // Weights the three vertex normals by the hit point's barycentric
                        // coordinates to get a smooth shading normal at the hit. For a hit at the
                        // centroid each weight is 1/3. The norm value stays Zero for non-facet
                        // hits.
                        Barycentric(hitPoint, p0, p1, p2, out bar0, out bar1, out bar2);
                        norm = (bar0 * n0 + bar1 * n1 + bar2 * n2).Direction;
                        DxWrapper.Gx.Device.DrawThickLine(hitPoint, hitPoint + norm * scale * 20, 0, Color.FromArgb(200, Color.Green));
                    }
                    // The thick-line batch must be closed before DrawCone, which draws outside it.
                    DxWrapper.Gx.Device.EndThickLine();

                    //--------------------
                    // Draw normals on vertices
                    //--------------------
                    if (pointType == MeshPointCode.Facet)
                    {
                        // Each cone sits between 20 and 30 pixelSize out along its normal, with a
                        // radius of 2 pixelSize. It starts where the blue line from the previous
                        // block ends, so the pair reads as an arrow. The green cone likewise caps
                        // the green line at scale * 20.
                        col = Color.Blue;

                        double metricScale = pixelSize * 10;
                        double metricOffset = pixelSize * 20;

                        DrawCone(p0 + n0 * metricOffset, p0 + n0 * (metricOffset + metricScale), pixelSize * 2, 0, col, DepthBuffer.Normal);
                        DrawCone(p1 + n1 * metricOffset, p1 + n1 * (metricOffset + metricScale), pixelSize * 2, 0, col, DepthBuffer.Normal);
                        DrawCone(p2 + n2 * metricOffset, p2 + n2 * (metricOffset + metricScale), pixelSize * 2, 0, col, DepthBuffer.Normal);
                        DrawCone(hitPoint + norm * scale * 20, hitPoint + norm * (scale * 20 + pixelSize * 10), pixelSize * 2, 0, Color.Green, DepthBuffer.Normal);
                    }

                    // The vertex order is rotated in each call so that the first point is the
                    // labelled corner and the other two tell ShowDebugFacetVertex which way the
                    // triangle extends. The labels are drawn for edge and vertex hits as well as
                    // facet hits.
                    ShowDebugFacetVertex(lastHitInfo.FacetIndex, 0, p0, p1, p2, uv0);
                    ShowDebugFacetVertex(lastHitInfo.FacetIndex, 1, p1, p2, p0, uv1);
                    ShowDebugFacetVertex(lastHitInfo.FacetIndex, 2, p2, p0, p1, uv2);

                    //===========================
                    // Draft angle
                    //===========================
                    if (pointType == MeshPointCode.Facet)
                    {
                        // The draft value is shown only for a facet hit while the host window's
                        // active tool implements IAnalysisDraftTool. The draft direction is +Z
                        // unless the tool supplies its own.
                        IAnalysisDraftTool activeTool = this.hostWindow.ActiveTool as IAnalysisDraftTool;
                        if (activeTool != null){
                            IAnalysisDraftOptions draftOption = activeTool.DraftToolOptions;

                            Direction draftDirection = Direction.DirZ;
                            if(activeTool.DraftDirectionDrawInfo != null)
                            {
                                draftDirection = activeTool.DraftDirectionDrawInfo.Direction;
                            }
                            // The draft value is dot(draftDirection, norm) minus
                            // sin(DraftDirectionAngle), computed in double and again in float so
                            // both precisions can be compared. With DraftDirectionBoth both terms
                            // are made non-negative first. For example, a normal opposite the
                            // draft direction gives dot -1, which becomes 1, so with a sine of 0.5
                            // the result is 0.5.
                            double val = Vector.Dot(draftDirection, norm);
                            float val2 = (float)val;
                            double val3 = Math.Sin(draftOption.DraftDirectionAngle);
                            float val4 = (float)val3;

                            if(draftOption.DraftDirectionBoth){
                                if(val < 0){
                                    val = -val;
                                }
                                if(val2 < 0){
                                    val2 = -val2;
                                }
                                if(val3 < 0){
                                    val3 = -val3;
                                }
                                if(val4 < 0){
                                    val4 = -val4;
                                }
                            }

                            val = val - val3;
                            val2 = val2 - val4;
                            
                            string debugFacetString = String.Format("draft: {0} ({1}f)", val, val2);
                            // The text box sits 32 pixels right of and 5 pixels below the cursor,
                            // in client coordinates.
                            Point textPos = PointToClient(Cursor.Position);

                            textPos.X += 32;
                            textPos.Y += 5;

                            // Display text in scene only
                            using (System.Drawing.Font GugueFont = new System.Drawing.Font("Courier", 8))
                            using (DxWrapper.Font f = DxWrapper.Gx.Device.CreateFont(GugueFont))
                            {
                                Rectangle strDim = DxWrapper.Gx.Device.MeasureString(f, debugFacetString, DrawStringFormat.Left);
                                strDim.Location = textPos;

                                // Draw a rectangle behind the text
                                int transI = System.Drawing.Color.FromArgb(180, Color.White).ToArgb();
                                float z2 = 0.0f;
                                float w = 1f;
                                int x = textPos.X - 2;
                                int y = textPos.Y - 2;
                                int width2 = strDim.Width + 4;
                                int height = strDim.Height + 4;
                                GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
                                DxWrapper.Gx.Device.Dynamic.Lock(4, dynamicTransformedColored);
                                dynamicTransformedColored[0] = new DxWrapper.CustomVertex.TransformedColored((float)x, (float)y, z2, w, transI);
                                dynamicTransformedColored[1] = new DxWrapper.CustomVertex.TransformedColored((float)(x + width2), (float)y, z2, w, transI);
                                dynamicTransformedColored[2] = new DxWrapper.CustomVertex.TransformedColored((float)x, (float)(y + height), z2, w, transI);
                                dynamicTransformedColored[3] = new DxWrapper.CustomVertex.TransformedColored((float)(x + width2), (float)(y + height), z2, w, transI);
                                DxWrapper.Gx.Device.Dynamic.Unlock();
                                // The previous shader program is saved and put back after the
                                // quad, so the text and later draws run under the program they
                                // expect.
                                EffectHandle prog = Gx.Device.SetProgram(Device.ShaderTransformedColored);
                                DxWrapper.Gx.Device.BeginProgram();
                                DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.Dynamic, 0, CustomVertex.TransformedColored.StrideSize);
                                DxWrapper.Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
                                DxWrapper.Gx.Device.EndProgram();
                                DxWrapper.Gx.Device.SetProgram(prog);

                                // Display text
                                DxWrapper.Gx.Device.DrawString(f, debugFacetString, strDim, DrawStringFormat.Left, Color.FromArgb(180, Color.Black));
                            }
                        }
                    }
                }
                // Reset rendering
                DxWrapper.Gx.Device.SetFillMode(oldFillMode);
                DxWrapper.Gx.Device.SetBlendState(oldBlendState);
                DxWrapper.Gx.Device.SetDepthState(oldDepthState);
            }
        }

        /// <summary>
        /// Solves for the barycentric weights of p in triangle abc by projecting p - a onto the
        /// edge vectors b - a and c - a. The point p need not lie in the plane, because it is
        /// projected. For example, with a at the origin, b = (1,0,0), c = (0,1,0) and p =
        /// (0.25,0.25,0): d00 = d11 = 1, d01 = 0, d20 = d21 = 0.25, so v = w = 0.25 and u = 0.5.
        /// </summary>
        private static void Barycentric(Point3D p, Point3D a, Point3D b, Point3D c, out double u, out double v, out double w)
        {
           
            Vector v0 = b - a; 
            Vector v1 = c - a; 
            Vector v2 = p - a;
            double d00 = Vector.Dot(v0, v0);
            double d01 = Vector.Dot(v0, v1);
            double d11 = Vector.Dot(v1, v1);
            double d20 = Vector.Dot(v2, v0);
            double d21 = Vector.Dot(v2, v1);
            // If the edge vectors are parallel or zero, the Gram determinant is zero. Replacing it
            // with 1 avoids a division by zero, and the weights are then the raw numerators.
            double denom = (d00 * d11 - d01 * d01);
            if (denom == 0.0)
                denom = 1.0;
            v = (d11 * d20 - d01 * d21) / denom;
            w = (d00 * d21 - d01 * d20) / denom;
            // The out parameter u weights a, v weights b and w weights c, and the three always sum
            // to 1.
            u = 1.0 - v - w;
        }

        /// <summary>
        /// Draws one corner's label: the triangle index, vertex slot and position, plus u and v
        /// when a UV is given. The label sits on a white box beside the projected corner.
        /// </summary>
        private void ShowDebugFacetVertex(int facet, int vtx, Point3D v0, Point3D v1, Point3D v2, ParamUV? t0)
        {
            string debugFacetString;
            if (t0 != null)
            {
                debugFacetString = String.Format("tri: {0} vtx: {1}\r\nx: {2}\r\ny: {3}\r\nz: {4}\r\nu: {5}\r\nv: {6}", facet, vtx, v0.X, v0.Y, v0.Z, t0.Value.U, t0.Value.V);
            }
            else
            {
                debugFacetString = String.Format("tri: {0} vtx: {1}\r\nx: {2}\r\ny: {3}\r\nz: {4}", facet, vtx, v0.X, v0.Y, v0.Z);
            }
            Point3D p0 = v0;
            Point3D p1 = v1;
            Point3D p2 = v2;
            // All three corners are projected to screen space, because the placement logic only
            // needs the 2D screen positions.
            this.Project(ref p0);
            this.Project(ref p1);
            this.Project(ref p2);

            DxWrapper.Font ft = DxWrapper.Gx.Device.GetFont(DxWrapper.Device.Arial9, this.DpiScale);
            Rectangle strDim = DxWrapper.Gx.Device.MeasureString(ft, debugFacetString, DrawStringFormat.Left);

            Point textPos = new Point((int)p0.X, (int)p0.Y);
            // The X and Y of mid are (p1 - p0) + (p2 - p0), the screen direction in which the
            // triangle extends from this corner. The label is pushed to the opposite side on each
            // axis, 8 pixels off the corner. For example, p0 = (100,100), p1 = (140,100) and p2 =
            // (100,60) give mid = (40,-40), so the label goes to X = 100 - width - 8 and Y = 108.
            Point3D mid = new Point3D(p1.X+p2.X-2*p0.X, p1.Y+p2.Y-2*p0.Y, 0);
            if (mid.X >= 0)
            {
                if (mid.Y <= 0)
                {
                    textPos.X -= strDim.Width + 8;
                    textPos.Y += 8;
                }
                else
                {
                    textPos.X -= strDim.Width + 8;
                    textPos.Y -= strDim.Height + 8;
                }
            }
            else
            {
                if (mid.Y >= 0)
                {
                    textPos.X += 8;
                    textPos.Y -= strDim.Height + 8;
                }
                else
                {
                    textPos.X += 8;
                    textPos.Y += 8;
                }
            }
            strDim.Location = textPos;

            int transI = System.Drawing.Color.FromArgb(200, Color.White).ToArgb();
            float z2 = 10.0f;
            float w = 1f;
            int x = textPos.X - 2;
            int y = textPos.Y - 2;
            int width2 = strDim.Width + 4;
            int height = strDim.Height + 4;
            // The backing box is built the same way as the draft box, but it is padded by 2
            // pixels, uses alpha 200 and a z of 10, and is written through DynamicSmall.
            GraphicsBufferTransformedColored dynamicTransformedColored = DxWrapper.Gx.Device.DynamicTransformedColored;
            DxWrapper.Gx.Device.DynamicSmall.Lock(4, dynamicTransformedColored);
            dynamicTransformedColored[0] = new DxWrapper.CustomVertex.TransformedColored((float)x, (float)y, z2, w, transI);
            dynamicTransformedColored[1] = new DxWrapper.CustomVertex.TransformedColored((float)(x + width2), (float)y, z2, w, transI);
            dynamicTransformedColored[2] = new DxWrapper.CustomVertex.TransformedColored((float)x, (float)(y + height), z2, w, transI);
            dynamicTransformedColored[3] = new DxWrapper.CustomVertex.TransformedColored((float)(x + width2), (float)(y + height), z2, w, transI);
            DxWrapper.Gx.Device.DynamicSmall.Unlock();
            EffectHandle prog = DxWrapper.Gx.Device.SetProgram(Device.ShaderTransformedColored);
            DxWrapper.Gx.Device.BeginProgram();
            DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            DxWrapper.Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetProgram(prog);
            DxWrapper.Gx.Device.DrawString(ft, debugFacetString, strDim, DrawStringFormat.Left, Color.FromArgb(200, Color.Black));
        }

        /// <summary>
        /// Produces face mesh in the scene
        /// </summary>
        private void VisualDebugOpaqueFacets()
        {
            // Nothing is drawn, and no state is changed, while no debug facet sets are queued.
            if (GraphicsSceneContext.debugFacetsList.Count > 0)
            {
                bool showEdges = false;

                int oldDepth = DxWrapper.Gx.Device.SetDepthState(Device.DepthState3);
                int oldRend = DxWrapper.Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                EffectHandle oldProg;
                // One of four Phong shader variants is chosen from whether clipping is on and
                // whether a clip view is set. The same choice is repeated for the edge pass below.
                if (isClipping)
                {
                    if (HostWindow.IsClipViewSet)
                        oldProg = DxWrapper.Device.ShaderMeshPhongClipClipView;
                    else
                        oldProg = DxWrapper.Device.ShaderMeshPhongClip;
                }
                else
                {
                    if (HostWindow.IsClipViewSet)
                        oldProg = DxWrapper.Device.ShaderMeshPhongClipView;
                    else
                        oldProg = DxWrapper.Device.ShaderMeshPhong;
                }
                oldProg = DxWrapper.Gx.Device.SetProgram(oldProg);
                DxWrapper.Gx.Device.BeginProgram();
                for (int i = 0; i < GraphicsSceneContext.debugFacetsList.Count; i++)
                {
                    GraphicsSceneContext.VisualDebugFacet visFacet = GraphicsSceneContext.debugFacetsList[i];
                    // GPU buffers are built on the first draw, and rebuilt when the first cached
                    // vertex buffer has been disposed.
                    if (visFacet.faceSet.Vertices == null || visFacet.faceSet.Vertices[0].IsDisposed)
                    {
                        visFacet.faceSet = new MeshRenderingSet();
                        var info = new MeshBuildInfo();
                        MeshBuildData data = new MeshBuildData();

                        data.strideSize = CustomVertex.PositionNormal.StrideSize;
                        data.vbPagesList = new System.Collections.Generic.List<VertexBuffer>(32);
                        data.ibPagesList = new System.Collections.Generic.List<DxWrapper.IndexBuffer>(32);
                        data.bodyDxRenderingList = new System.Collections.Generic.List<MeshRenderingRun>(32);
                        data.faceDxRenderingList = new System.Collections.Generic.List<MeshRenderingRun>(32);
                        data.edgesDxRenderingList = new System.Collections.Generic.List<MeshRenderingRun>(32);
                        // The scratch limits are set three entries below the capacity of the
                        // shared D3DHelper index and vertex buffers.
                        data.tmpIndexBufferSize = D3DHelper.IndexBuffer.Length - 3;
                        data.tmpPositionBufferSize = D3DHelper.GraphicsBuffer.Size / data.strideSize - 3;

                        // Queued entries carry either raw vertex, normal and index arrays, or a
                        // connected mesh, and BuildMesh is overloaded for each form.
                        if (visFacet.connectedMesh == null)
                        {
                            info.BuildMesh(visFacet.vertices, visFacet.normals, visFacet.indices, ref data);
                        }
                        else
                        {
                            info.BuildMesh(visFacet.connectedMesh, ref data);
                        }

                        // Records the run of the last partial page, then adds the page (which resets
                        // ic and bio). The run covers the indices added after bio, and dividing by 3
                        // turns the index count into a triangle count.
                        if (data.ic > 0)
                        {// build buffer
                            if (data.ic - data.bio > 0)
                            {
                                data.bodyDxRenderingList.Add(new MeshRenderingRun(data.bpc, data.bio, (data.ic - data.bio) / 3));
                            }
                            OblaLio.D3DHelper.AddPage(ref data);
                        }

                        // The faceRuns value is set only when at least one run was produced.
                        // Otherwise it stays null and the entry is skipped in the fill pass below.
                        if (data.vbPagesList.Count > 0)
                        {
                            visFacet.faceSet.Vertices = data.vbPagesList.ToArray();
                            visFacet.faceSet.Indices = data.ibPagesList.ToArray();
                        }
                        if (data.bodyDxRenderingList.Count > 0)
                        {
                            visFacet.faceRuns = data.bodyDxRenderingList.ToArray();
                        }
                        // Writes the entry back with its new buffers and runs, so later frames
                        // reuse them instead of rebuilding.
                        GraphicsSceneContext.debugFacetsList[i] = visFacet;

                    }
                    if (visFacet.faceRuns != null)
                    {
                        // SetBodyMaterial fills the shared material field, so it must run before
                        // SetMaterial passes that field to the device.
                        SetBodyMaterial(visFacet.facetColor, FinishStyle.Wire, 255);
                        DxWrapper.Gx.Device.SetMaterial(material);
                        DxWrapper.Gx.Device.DrawFacets(ref visFacet.faceSet, visFacet.faceRuns, CustomVertex.PositionNormal.StrideSize);
                    }
                    // An edgeColor whose ARGB value is zero means no edges for that entry. If any
                    // entry has a non-zero edgeColor, the wireframe pass below runs.
                    if (visFacet.edgeColor.ToArgb() != 0)
                    {
                        showEdges = true;
                    }
                }
                DxWrapper.Gx.Device.EndProgram();
                DxWrapper.Gx.Device.SetProgram(oldProg);
                DxWrapper.Gx.Device.SetRenderState(oldRend);

                if (showEdges)
                {
                    // The second pass redraws the same runs in wireframe with blending and a matte
                    // material at 50. It draws only the entries that have an edge color, and it
                    // keeps the depth state from the first pass.
                    FillMode oldMode = DxWrapper.Gx.Device.SetFillMode(FillMode.Wireframe);
                    int oldBlend = DxWrapper.Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    oldRend = DxWrapper.Gx.Device.SetRenderState(Device.RenderStateDefault);
                    if (isClipping)
                    {
                        if (HostWindow.IsClipViewSet)
                            oldProg = DxWrapper.Device.ShaderMeshPhongClipClipView;
                        else
                            oldProg = DxWrapper.Device.ShaderMeshPhongClip;
                    }
                    else
                    {
                        if (HostWindow.IsClipViewSet)
                            oldProg = DxWrapper.Device.ShaderMeshPhongClipView;
                        else
                            oldProg = DxWrapper.Device.ShaderMeshPhong;
                    }
                    oldProg = Gx.Device.SetProgram(oldProg);
                    DxWrapper.Gx.Device.BeginProgram();
                    for (int i = 0; i < GraphicsSceneContext.debugFacetsList.Count; i++)
                    {
                        GraphicsSceneContext.VisualDebugFacet visFacet = GraphicsSceneContext.debugFacetsList[i];
                        if (visFacet.edgeColor.ToArgb() != 0)
                        {
                            SetBodyMaterial(visFacet.edgeColor, FinishStyle.Matte, 50);
                            DxWrapper.Gx.Device.SetMaterial(material);
                            DxWrapper.Gx.Device.DrawFacets(ref visFacet.faceSet, visFacet.faceRuns, CustomVertex.PositionNormal.StrideSize);
                        }
                    }
                    DxWrapper.Gx.Device.EndProgram();
                    DxWrapper.Gx.Device.SetProgram(oldProg);
                    DxWrapper.Gx.Device.SetFillMode(oldMode);
                    DxWrapper.Gx.Device.SetRenderState(oldRend);
                    DxWrapper.Gx.Device.SetBlendState(oldBlend);
                }
                // The depth state is restored last because both passes share it.
                DxWrapper.Gx.Device.SetDepthState(oldDepth);
            }
        }

        /// <summary>
        /// Produce debug lines, points etc in the scene
        /// </summary>
        private void VisualDebugtEtc()
        {
            int oldBlend = DxWrapper.Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = DxWrapper.Gx.Device.SetDepthState(Device.DepthState0);
            // The banner is centered horizontally 10 pixels from the top. For example, a 300-pixel
            // string in an 800-pixel view starts at X = 250.
            string debugstr = "Visual debug, hit Esc, F10 or F5 to quit";
            DxWrapper.Font debugFont = DxWrapper.Gx.Device.GetFont(DxWrapper.Device.Arial10, this.DpiScale);
            Rectangle strDim = DxWrapper.Gx.Device.MeasureString(debugFont, debugstr, DrawStringFormat.NoClip);
            int textPosX = (this.Width - strDim.Width) / 2;
            int textPosY = (int)(10);
            strDim = new Rectangle(textPosX, textPosY, strDim.Width, strDim.Height);
            DxWrapper.Gx.Device.DrawString(debugFont, debugstr, strDim, DrawStringFormat.NoClip, Color.Red);
            // Polylines and circle markers share one thick-line batch, and the batch is opened
            // only when either list has entries.
            if (GraphicsSceneContext.debugPolyList.Count + GraphicsSceneContext.debugPointList.Count > 0)
            {
                DxWrapper.Gx.Device.BeginThickLine();
                foreach (Triple<System.Collections.Generic.IList<Point3D>, Color, float> poly in GraphicsSceneContext.debugPolyList)
                {
                    // Polylines stored as arrays use the array overload directly, and any other
                    // IList goes through the list overload.
                    Point3D[] p = poly.First as Point3D[];
                    if (p != null)
                        DxWrapper.Gx.Device.DrawThickPolyLine(p, poly.Third, poly.Second);
                    else
                        DxWrapper.Gx.Device.DrawThickPolyLine(poly.First, poly.Third, poly.Second);
                }

                Direction screenDirZ = this.ScreenDirZ;
                double metricScaleOffset;
                foreach (GraphicsSceneContext.VisualDebugPoint c in GraphicsSceneContext.debugPointList)
                {
                    const int PrecitionScaleCircle = 6;
                    // A radius of 0 means 2 pixels, a negative radius means that many pixels, and
                    // a positive radius is used as a model-space length. For example, a radius of
                    // -3 with PixelSize 0.01 gives 0.03.
                    metricScaleOffset = c.radius;
                    if (metricScaleOffset == 0)
                    {
                        metricScaleOffset = 2 * this.PixelSize;
                    }
                    else if (metricScaleOffset < 0)
                    {
                        metricScaleOffset = -metricScaleOffset * this.PixelSize;
                    }
                    // A point with a zero direction gets a circle facing the viewer, taken from
                    // the screen Z direction.
                    Direction qDir = c.dir.IsZero ? screenDirZ : c.dir;
                    Point3D[] points = ((ICurve)new Circle(c.point, qDir, metricScaleOffset)).GetPolyline(new Interval(0, 2 * Math.PI), (PolylineAccuracy)PrecitionScaleCircle);
                    DxWrapper.Gx.Device.DrawThickPolyLine(points, 0, c.color);
                }
                DxWrapper.Gx.Device.EndThickLine();
            }
            if (GraphicsSceneContext.debugPointsList.Count > 0)
            {
                EffectHandle prog = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderDebugSphere);
                DxWrapper.Gx.Device.BeginProgram();
                for (int i = 0; i < GraphicsSceneContext.debugPointsList.Count; i++)
                {
                    Quadruple<Vector4f[], VertexBuffer, float, ColorValue> p = GraphicsSceneContext.debugPointsList[i];
                    // Each entry holds the point positions, a cached vertex buffer, the point size
                    // and the color. The vertex buffer is created on the first draw, and again
                    // after disposal, at 16 bytes per Vector4f. For example, 10 points take 160
                    // bytes.
                    if (p.Second == null || p.Second.IsDisposed)
                    {
                        int npn = p.First.Length;
                        VertexBuffer vertexBufferPage = DxWrapper.Gx.Device.CreateVertexBuffer(npn * 16, DxWrapper.Usage.WriteOnly);
                        vertexBufferPage.Lock(npn * 16, DxWrapper.LockFlags.None).Write<Vector4f>(p.First, npn * 16);
                        vertexBufferPage.Unlock();
                        p.Second = vertexBufferPage;
                        // The entry is written back so that later frames find the created buffer.
                        GraphicsSceneContext.debugPointsList[i] = p;
                    }
                    // Opaque point sets use depth state 3 and translucent ones use depth state 0.
                    // The setting carries over to the next entry and is reset to the saved value
                    // at the end.
                    if (p.Fourth.A == 255)
                        DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);
                    else
                        DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                    DxWrapper.Gx.Device.SetLineWidth(p.Third);
                    DxWrapper.Gx.Device.SetLineColor(p.Fourth);
                    DxWrapper.Gx.Device.SetVertexBuffer(0, p.Second, 0, 16);
                    DxWrapper.Gx.Device.DrawPrimitives(DxWrapper.PrimitiveType.PointList, 0, p.First.Length);
                }
                DxWrapper.Gx.Device.EndProgram();
                DxWrapper.Gx.Device.SetProgram(prog);
                // The redrawAll flag is raised on every call that draws point sets.
                redrawAll = true;
            }
            DxWrapper.Gx.Device.SetDepthState(oldDepth);
            DxWrapper.Gx.Device.SetBlendState(oldBlend);
        }

        /// <summary>
        /// Runs a caller's drawing delegate inside a complete scene. A failed debug assertion
        /// returns early, a lost device skips drawing, and the document traversal read lock is held
        /// for the whole scene.
        /// </summary>
        public void DebugDrawSomething(DebugDrawFunction drawFunction)
        {
            using (GraphicsSceneContext.BeginPaintInternal())
            {
                if (OblaLio.Debug.AssertFailed)
                {
                    return;
                }
                if (!graphicsDevice.IsDeviceLost)
                {
                    using (new OblaLio.Document.TraversalLock(LockType.Read))
                    {
                        if (BeginScene(false))
                        {
                            // The matrices, render target and viewport are set before the
                            // callback, so it draws into this scene's surface with the current
                            // view.
                            SetupRenderMatrices();
                            DxWrapper.Gx.Device.SetRenderTarget(0, this.deviceSurface);
                            DxWrapper.Gx.Device.Viewport = this.viewPort;
                            // Call the debug drawing function
                            drawFunction(this);
                            EndScene();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the points through the matrix into a new array. Null input yields the shared
        /// empty array, and a null matrix is treated as identity.
        /// </summary>
        private static void TransformPointArray(Matrix matrix, IList<Point3D> inPoints, out Point3D[] array)
        {
            if (inPoints == null)
            {
                array = EmptyArray<Point3D>.Default;
            }
            else
            {
                if (matrix == null)
                {
                    matrix = Matrix.Identity;
                }
                array = new Point3D[inPoints.Count];
                for (int i = 0; i < array.Length; i++)
                {
                    array[i] = matrix * inPoints[i];
                }
            }
        }

        [Conditional("DEBUG")]
        public void DoDebugDrawBox(Matrix currentMatrix, Box box, Color currentColor)
        {
        }

        /// <summary>
        /// Calls to this method are kept only in builds that define the DEBUG symbol. It draws a
        /// small colored ball sprite at the transformed point.
        /// </summary>
        [Conditional("DEBUG")]
        public void DoDebugDrawPoint(Matrix currentMatrix, Point3D point, Color currentColor)
        {
            SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallColored.png", currentMatrix * point, Vector.Zero, currentColor);
        }


        [Conditional("DEBUG")]
        public void DoDebugDrawPolyline(Matrix currentMatrix, IList<Point3D> points, Color currentColor)
        {
        }

        /// <summary>
        /// Calls to this method are kept only in DEBUG builds. A segment needs at least two points,
        /// so null, empty or single-point input returns without drawing.
        /// </summary>
        [Conditional("DEBUG")]
        public void DoDebugDrawPolyline(Matrix currentMatrix, IList<Point3D> points, Color currentColor, float width)
        {
            if (points == null)
            {
                return;
            }
            if (points.Count == 0)
            {
                return;
            }
            if (points.Count <= 1)
            {
                return;
            }
            Point3D[] p;
            // The points are moved into scene space before DrawPolyline, and the input list is
            // left unchanged.
            TransformPointArray(currentMatrix, points, out p);
            this.DrawPolyline(p, false, currentColor, width);
        }

        [Conditional("DEBUG")]
        public void DoDebugDrawTrimmedCurve(Matrix trans, ITrimmedCurve trimCurve, Color color)
        {
        }
    }
}
