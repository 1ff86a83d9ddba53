/*
 * Draws and picks blocking-model vertices, edges and edge points. Vertex and edge-point Draw each
 * pick a colour from the item's associated design or dimension and hand it to the shared static
 * DrawPoint. DrawPoint saves the device states it changes, draws one textured quad from four
 * vertices at a single position, and restores those states. Edge Draw goes through the thick-line
 * pipeline, using either projected polylines or segment points. An unselected edge gets a faint
 * pass and then a solid pass; a selected edge gets a wide pass and then a lighter, narrower pass.
 * On a miss, each hit test returns SelectionHit.Empty.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Drawing;
    using DxWrapper;
    using BlockModeler;
    using Geometry;

    [Extension(typeof(OblaLio.IBlockVertex))]
    public class BlockVertexDrawMethods : IDrawMethods
    {
        /// <summary>
        /// The class has no instance fields, so this one shared object can serve every vertex.
        /// </summary>
        public static BlockVertexDrawMethods Instance = new BlockVertexDrawMethods();

        //==========================================================================
        public static Color GetVertexColor(IBlockVertex blkVertex)
        {
            // The associated design decides first: IEdgePoint gives red, INominalEdge gives green,
            // and any other design keeps purple. With no design, dimension 0 gives red and
            // dimension 3 gives cyan; for example, dimension 1 stays purple.
            var color = Color.Purple;
            var assocDesign = blkVertex.AssocDesign;
            if (assocDesign != null)
            {
                // IEdgePoint is checked before INominalEdge, so a design matching both types is
                // drawn red.
                if (assocDesign is IEdgePoint)
                    color = Color.Red;
                else if (assocDesign is INominalEdge)
                    color = Color.Green;
            }
            else if (blkVertex.Dimension == 0)
                color = Color.Red;      // Corner point
            else if (blkVertex.Dimension == 3)
                color = Color.Cyan;     // Vol point

            return color;
        }
        //==========================================================================
        public void Draw(DrawMethodsParams data)
        {
            var blkVertex = data.Master as IBlockVertex;

            // Liveness is checked on the vertex and then on its parent before any state is read
            // from them.
            if (blkVertex.IsAlive() == false)
                return;               // Vertex Block no longer exists

            if (blkVertex.Parent.IsAlive() == false)
                return;               // parent Block no longer exists

            // hide dupes
            if (!blkVertex.SuperNode)
                return;

            // hide interior nodes
            if (blkVertex.MinEdgeLength >= BlockingGlobals.PJ_UNLIMITED)
                return;

            var color = GetVertexColor(blkVertex);

            var p = blkVertex.Position;

            // Highlighted vertices get a quad size of 6.5 instead of 5.5; edge points use 5.5 and
            // 4.5, so they draw one step smaller.
            float r = data.SelectionStyle.IsHighlight ? 6.5f : 5.5f;
            DrawPoint(p, r, color);
        }
        //==========================================================================
        internal static void DrawPoint(Point3D position, float r, Color color)
        {
            // One colour is expanded into the set of quad colours passed to SetQuadColors below.
            var colors = GraphicsScene.GetColorQuadColors(color);
            // Each setter returns the previous state, and the end of this method restores all
            // four. Leaving any of them unrestored would carry this blend, depth, shader or
            // texture into later draws.
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            var depthState = Gx.Device.SetDepthState(Device.DepthState0);
            var oldShader = Gx.Device.SetProgram(Device.ShaderColorQuad);
            var texture = Gx.Device.SetTexture(0, GraphicsSceneContext.Circle32);
            // Both quad dimensions are r, so the point is drawn square at the requested size.
            Gx.Device.SetQuadSize(new Vector2(r, r));
            Gx.Device.SetQuadColors(colors);
            Gx.Device.BeginProgram();
            var dynamicVB = Gx.Device.DynamicPositionIndexed;
            // Exactly four vertices are locked, one for each corner of the strip drawn below.
            Gx.Device.DynamicSmall.Lock(4, dynamicVB);
            // Coordinates are narrowed from Point3D's values to float for the vertex format.
            var x = (float)position.X;
            var y = (float)position.Y;
            var z = (float)position.Z;
            // All four vertices share one position and differ only in their fourth value (0, 1, 3,
            // 2). This is the order the four-vertex triangle strip walks them, so any spread on
            // screen comes from the quad size and that value rather than from the positions.
            dynamicVB[0] = new CustomVertex.PositionIndexed(x, y, z, 0.0F);
            dynamicVB[1] = new CustomVertex.PositionIndexed(x, y, z, 1.0F);
            dynamicVB[2] = new CustomVertex.PositionIndexed(x, y, z, 3.0F);
            dynamicVB[3] = new CustomVertex.PositionIndexed(x, y, z, 2.0F);
            // The buffer is unlocked before it is bound and drawn.
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionIndexed.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            // Prior states are put back in the reverse order they were set.
            Gx.Device.SetTexture(0, texture);
            Gx.Device.SetProgram(oldShader);
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthState(depthState);
        }
        //==========================================================================
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            // The two-argument form forwards to the three-argument overload with a null plane.
            return GetSelectionHit(subject, cursorRay, null);
        }
        //==========================================================================
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, IPlane masterSpacePlane)
        {
            var blkVertex = subject as IBlockVertex;
            var pt = blkVertex.Position;

            // The point counts as hit when SelectPoint accepts it for the ray and the squared hit
            // radius.
            if (PointHelper.SelectPoint(pt, cursorRay.Ray, cursorRay.HitRadiusSquared))
            {
                var t = cursorRay.Ray.ProjectPoint(pt).Param;
                return new SelectionHit(blkVertex, pt, t);
            }

            // A miss returns SelectionHit.Empty, not null.
            return SelectionHit.Empty;
        }
        //==========================================================================
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }
        //==========================================================================
        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    //==============================================================================
    [Extension(typeof(OblaLio.IBlockEdge))]
    public class BlockEdgeDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Stateless shared instance, as for the vertex class.
        /// </summary>
        public static BlockEdgeDrawMethods Instance = new BlockEdgeDrawMethods();

        //==========================================================================
        public void Draw(DrawMethodsParams data)
        {
            var blkEdge = data.Master as IBlockEdge;

            if (blkEdge.IsAlive() == false)
                return;               // Edge Block no longer exists

            if (blkEdge.Parent.IsAlive() == false)
                return;               // parent Block no longer exists

            // The old blend state is kept and restored only after EndThickLine, at the very end of
            // Draw.
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            bool isClipping, isClipView;
            // Clipping follows the scene only for an unselected draw; any selection style turns
            // both clip flags off before BeginThickLine.
            if (data.SelectionStyle.IsEmpty)
            {
                isClipping = data.Scene.IsClipping;
                isClipView = data.Scene.HostWindow.IsClipViewSet;
            }
            else
            {
                isClipping = false;
                isClipView = false;
            }

            // Computed once per edge, but used only when AmiShowConnectivityEdges is set.
            var con_color = GetBlockEdgeConnectivityColor(blkEdge);

            Gx.Device.BeginThickLine(false, isClipping, isClipView);
            // The projected shape needs both the global flag and non-null PolyLines. Otherwise the
            // segment-point branch runs.
            if (BlockingVisibility.UseProjectedShape && blkEdge.PolyLines != null)
            {
                // ix walks PolyLineDimensions in step with PolyLines, so that list needs an entry
                // for every polyline.
                var ix = 0;
                if (data.SelectionStyle.IsEmpty)
                {
                    // First pass: every polyline at alpha 80 of 255 under DepthState0, giving a
                    // faint copy beneath the solid pass.
                    var oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);

                    foreach (var poly in blkEdge.PolyLines)
                    {
                        var dim = blkEdge.PolyLineDimensions[ix];
                        var polyColor = Color.Purple;
                        // Normal mode colours by dimension (1 green, 3 cyan, anything else
                        // purple). Connectivity mode gives every polyline the edge's single
                        // connectivity colour.
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (dim == 1)
                                polyColor = Color.Green;
                            else if (dim == 3)
                                polyColor = Color.Cyan;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickPolyLine(poly, -1, Color.FromArgb(80, polyColor));
                        ix++;
                    }
                    // Flushing here ends the faint pass before the depth and render states change
                    // for the solid one.
                    Gx.Device.FlushThickLine();

                    Gx.Device.SetDepthState(Device.DepthState3);        // Line over Shading
                    // The biased render state applies only to the solid pass and is restored right
                    // after its flush.
                    int oldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);

                    // ix is reset because the second pass walks the same dimension list again.
                    ix = 0;
                    foreach (var poly in blkEdge.PolyLines)
                    {
                        var dim = blkEdge.PolyLineDimensions[ix];
                        var polyColor = Color.Purple;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (dim == 1)
                                polyColor = Color.Green;
                            else if (dim == 3)
                                polyColor = Color.Cyan;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickPolyLine(poly, -1, polyColor);
                        ix++;
                    }
                    Gx.Device.FlushThickLine();
                    Gx.Device.SetRenderState(oldRenderState);

                    // The depth state is restored last, after the render state.
                    Gx.Device.SetDepthState(oldDepthState);
                }
                else
                {
                    // Selected branch: the depth state is left alone, and the wide pass draws
                    // dimension 3 in blue instead of cyan.
                    foreach (var poly in blkEdge.PolyLines)
                    {
                        var dim = blkEdge.PolyLineDimensions[ix];
                        var polyColor = Color.Purple;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (dim == 1)
                                polyColor = Color.Green;
                            else if (dim == 3)
                                polyColor = Color.Blue;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickPolyLine(poly, -4.5, polyColor);
                        ix++;
                    }

                    // The highlight in the master space is brighter
                    double selectionThicknessModifier = data.SelectionStyle.IsPrimaryOrSecondary && data.SelectionStyle.IsHighlight ? -4 : -2.5;

                    // The second selected pass draws lighter tones at a weight of -4 for a primary
                    // or secondary highlight, or -2.5 otherwise, on top of the -4.5 pass.
                    ix = 0;
                    foreach (var poly in blkEdge.PolyLines)
                    {
                        var dim = blkEdge.PolyLineDimensions[ix];
                        var polyColor = Color.Lavender;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (dim == 1)
                                polyColor = Color.LightGreen;
                            else if (dim == 3)
                                polyColor = Color.LightCyan;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickPolyLine(poly, selectionThicknessModifier, polyColor);
                        ix++;
                    }
                }
            }
            else
            {
                Point3D[] segPoints;
                int[] segDims;
                // A present EdgeCurve takes precedence; otherwise the edge's raw segment points
                // and dimensions are drawn.
                if (blkEdge.EdgeCurve == null)
                {
                    segPoints = blkEdge.SegmentPoints;
                    segDims = blkEdge.SegmentDimensions;
                }
                else
                {
                    segPoints = blkEdge.EdgeCurve.PolyLine;
                    segDims = blkEdge.EdgeCurve.PolyLineDimensions;
                }

                if (data.SelectionStyle.IsEmpty)
                {
                    int oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);		// Always on top

                    // In this branch the weight is set once per pass with SetThickLineWeight, not
                    // passed with each line as in the polyline branch.
                    Gx.Device.SetThickLineWeight(-1);
                    // Segment ix joins points ix and ix+1, so n points give n-1 segments, and
                    // segDims is read by each segment's start index. Fewer than two points draws
                    // nothing.
                    for (var ix = 0; ix < (segPoints.Length - 1); ix++)
                    {
                        var polyColor = Color.Purple;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (segDims[ix] == 1)
                                polyColor = Color.Green;
                            else if (segDims[ix] == 3)
                                polyColor = Color.Cyan;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickLine(segPoints[ix], segPoints[ix + 1], Color.FromArgb(80, polyColor));
                    }
                    Gx.Device.FlushThickLine();

                    Gx.Device.SetDepthState(Device.DepthState3);        // Line over Shading
                    int oldRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN1Slope0Cullnone);

                    // The solid pass here uses weight -2, where the polyline branch uses -1.
                    Gx.Device.SetThickLineWeight(-2);
                    for (var ix = 0; ix < (segPoints.Length - 1); ix++)
                    {
                        var polyColor = Color.Purple;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (segDims[ix] == 1)
                                polyColor = Color.Green;
                            else if (segDims[ix] == 3)
                                polyColor = Color.Cyan;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickLine(segPoints[ix], segPoints[ix + 1], polyColor);
                    }
                    Gx.Device.FlushThickLine();
                    Gx.Device.SetRenderState(oldRenderState);

                    Gx.Device.SetDepthState(oldDepthState);
                }
                else
                {
                    Gx.Device.SetThickLineWeight(-4.5); 

                    for (var ix = 0; ix < (segPoints.Length - 1); ix++)
                    {
                        var polyColor = Color.Purple;
                        if (!GraphicsSceneContext.AmiShowConnectivityEdges)
                        {
                            if (segDims[ix] == 1)
                                polyColor = Color.Green;
                            else if (segDims[ix] == 3)
                                polyColor = Color.Blue;
                        }
                        else
                            polyColor = con_color;
                        Gx.Device.DrawThickLine(segPoints[ix], segPoints[ix + 1], polyColor);
                    }

                    // The highlight in the master space is brighter
                    if (data.SelectionStyle.IsPrimaryOrSecondary && data.SelectionStyle.IsHighlight)
                        Gx.Device.SetThickLineWeight(-4);
                    else
                        Gx.Device.SetThickLineWeight(-2.5);

                    // This light pass always colours by segDims and ignores
                    // AmiShowConnectivityEdges, unlike the light pass in the polyline branch.
                    for (var ix = 0; ix < (segPoints.Length - 1); ix++)
                    {
                        var polyColor = Color.Lavender;
                        if (segDims[ix] == 1)
                            polyColor = Color.LightGreen;
                        else if (segDims[ix] == 3)
                            polyColor = Color.LightCyan;
                        Gx.Device.DrawThickLine(segPoints[ix], segPoints[ix + 1], polyColor);
                    }
                }
            }
            // EndThickLine pairs with the BeginThickLine call before the branch split, and runs
            // for every path through Draw.
            Gx.Device.EndThickLine();

            Gx.Device.SetBlendState(blendState);
        }
        //==========================================================================
        internal static Color GetBlockEdgeConnectivityColor(IBlockEdge blkEdge)
        {
            // NCount picks the colour: 2 gives double-shared, 3 gives triple-shared, and above 3
            // gives multi-shared. Any other value, such as 0 or 1, keeps the laminar colour; for
            // example, NCount 5 gives MultiSharedEdgeColor.
            var N = 0;
            // Show current desire in base part of Blocking on "bad" edges
            N = blkEdge.NCount;

            var c_color = UserSettings.Default.LaminarEdgeColor;
            if (N == 2)
                c_color = UserSettings.Default.DoubleSharedEdgeColor;
            else if (N == 3)
                c_color = UserSettings.Default.TripleSharedEdgeColor;
            else if (N > 3)
                c_color = UserSettings.Default.MultiSharedEdgeColor;
            return c_color;

        }
        //==========================================================================
        void DrawEdgeMidPoints(Point3D[] segPoints, int[] segDims, bool clip, bool clipView)
        {
            // Draws the interior points (index 1 to Length-2) as coloured points. The four shader
            // variants cover the clip and clip-view combinations.
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
            var shader = (clip
                ? (clipView ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip)
                : (clipView ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored));
            // SetProgram returns the previous shader, which is kept in the same variable and
            // restored at the end.
            shader = Gx.Device.SetProgram(shader);
            var dynamicVB = Gx.Device.DynamicPositionColored;
            // The first lock size is Length-1 capped at 500, which is an upper bound on the
            // interior point count.
            var n = segPoints.Length - 1;
            if (n > 500)
                n = 500;
            Gx.Device.Dynamic.Lock(n, dynamicVB);
            Gx.Device.SetLineWidth(2.4F);
            Gx.Device.BeginProgram();
            int count = 0;
            // Worked case with 1203 points: interior indices 1 to 1201 give 1201 points. At ix 501
            // a full batch of 500 is drawn and 500 more are locked. At ix 1001 another 500 are
            // drawn and the lock shrinks to 1202-1001 = 201. The last 201 points go out after the
            // loop.
            for (var ix = 1; ix < segPoints.Length - 1; ix++)
            {
                var color = Color.Lavender;
                if (segDims[ix] == 1)
                    color = Color.MediumSeaGreen;
                else if (segDims[ix] == 3)
                    color = Color.Cyan;

                // Fill Buffer up to buffer size
                if (count >= n)
                {
                    Gx.Device.Dynamic.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, count);
                    // The size of the next batch is the remaining point count, capped at the
                    // buffer size.
                    n = (segPoints.Length - 1) - ix;
                    if (n > 500)
                        n = 500;
                    Gx.Device.Dynamic.Lock(n, dynamicVB);
                    count = 0;
                }

                // Each colour comes from the point's own dimension (1 sea green, 3 cyan, else
                // lavender).
                dynamicVB[count++] = new CustomVertex.PositionColored(segPoints[ix], color.ToArgb());
            }
            // The last lock is always unlocked, but a draw is issued only when the final batch
            // holds points.
            Gx.Device.Dynamic.Unlock();
            if (count > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, count);
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(shader);
            Gx.Device.SetDepthState(oldDepthState);
        }
        //==========================================================================
        internal static OblaLio.Geometry.Box GetEdgeBoundingBox(IBlockEdge blkEdge)
        {
            // Builds the union of boxes over every projected polyline. Without polylines it uses
            // the curve's polyline when a curve exists, otherwise the segment points. The
            // UseProjectedShape flag that Draw checks is not consulted here.
            var vbox = Geometry.Box.Empty;

            if (blkEdge.PolyLines != null)
            {
                foreach (var poly in blkEdge.PolyLines)
                    vbox += new Geometry.Box(poly);
            }
            else
            {
                var ePtList = (blkEdge.EdgeCurve != null) ? blkEdge.EdgeCurve.PolyLine : blkEdge.SegmentPoints;
                vbox += new Geometry.Box(ePtList);
            }
            return vbox;
        }
        //==========================================================================
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var blkEdge = subject as IBlockEdge;
            // The cast is used only to read the ray for the hit parameter.
            var cray = cursorRay as CursorRay;

            var ePtList = blkEdge.EdgePolyline;
            for (int ix = 0; ix < ePtList.Length; ix++)
            {
                // IsSelectPolyline tests the whole EdgePolyline against the cursor ray and returns
                // the picked point on the first success.
                if (CursorRay.IsSelectPolyline(cursorRay, ePtList, out Point3D point1))
                {
                    var t = cray.Ray.ProjectPoint(point1).Param;
                    return new SelectionHit(blkEdge, point1, t);
                }
            }

            // An empty polyline, or a polyline the ray misses, returns SelectionHit.Empty.
            return SelectionHit.Empty;
        }
        //==========================================================================
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }
        //==========================================================================
        public bool RenderingIsClipped
        {
            get { return false; }
        }

    }

    //==============================================================================
    [Extension(typeof(OblaLio.IBlockEdgePoint))]
    public class BlockEdgePointDrawMethods : IDrawMethods
    {
        public static BlockEdgePointDrawMethods Instance = new BlockEdgePointDrawMethods();

        //==========================================================================
        public static Color GetVertexColor(IBlockEdgePoint blkEdgePoint)
        {
            var blkEdge = blkEdgePoint.Parent;

            // Only the dimension decides (1 sea green, 3 cyan, otherwise purple); unlike the
            // vertex colour, no associated design is consulted.
            var color = Color.Purple;
            if (blkEdgePoint.Dimension == 1)
                color = Color.MediumSeaGreen;
            else if (blkEdgePoint.Dimension == 3)
                color = Color.Cyan;
            return color;
        }
        //==========================================================================
        public void Draw(DrawMethodsParams data)
        {
            var blkEdgePoint = data.Master as IBlockEdgePoint;

            if (blkEdgePoint.IsAlive() == false)
                return;               // Edge Point no longer exists

            // Liveness is checked up two levels, point to edge to block, before drawing.
            var blkEdge = blkEdgePoint.Parent;

            if (blkEdge.IsAlive() == false)
                return;               // Edge Block no longer exists

            if (blkEdge.Parent.IsAlive() == false)
                return;               // parent Block no longer exists

            var color = GetVertexColor(blkEdgePoint);

            var p = blkEdgePoint.Position;

            float r = data.SelectionStyle.IsHighlight ? 5.5f : 4.5f;
            // Reuses the vertex DrawPoint, so edge points get the same textured quad and the same
            // state save and restore.
            BlockVertexDrawMethods.DrawPoint(p, r, color);
        }

        //==========================================================================
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return GetSelectionHit(subject, cursorRay, null);
        }

        //==========================================================================
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay, IPlane masterSpacePlane)
        {
            var blkEdgePoint = subject as IBlockEdgePoint;
            var pt = blkEdgePoint.Position;

            // Same radius test as for vertices, using the squared hit radius.
            if (PointHelper.SelectPoint(pt, cursorRay.Ray, cursorRay.HitRadiusSquared))
            {
                var t = cursorRay.Ray.ProjectPoint(pt).Param;
                return new SelectionHit(blkEdgePoint, pt, t);
            }

            // A miss returns SelectionHit.Empty, matching the other block pickers.
            return SelectionHit.Empty;
        }
        //==========================================================================
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }
        //==========================================================================
        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
