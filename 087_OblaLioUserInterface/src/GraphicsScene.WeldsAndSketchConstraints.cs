/*
 * Renders weld markers and sketch-constraint icons through the shared Gx.Device. Spot welds are
 * batched as small textured quads in the dynamic vertex buffer. Weld objects are drawn as thick
 * polylines, with end-point sprites when highlighted; RenderRootPartWeldObjects walks a view's
 * render list, applies each part's transform and passes each weld's geometry to
 * DrawWeldObjectGeometry. For sketch constraints, CheckUpdateVisibleSketchConstraints rebuilds the
 * cached visibleSketchConstraints and sketchConstraints when the render list's update token
 * changes. DrawSketchConstraints then draws those cached icons from a texture atlas, plus the open
 * item's box and chain. The device-drawing methods save the states they change and set them back
 * before returning, and the dynamic buffer is always unlocked before a draw.
 */
namespace OblaLio.UserInterface
{
	using System;
	using System.Drawing;
	using System.Collections.Generic;
	using System.Linq;

	using OblaLio;
	using DxWrapper;
	using Matrix = OblaLio.Geometry.Matrix;
	using OblaLio.Geometry;

    public abstract unsafe partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Draw spot-welds in a way that thries to match the resolution requirements of the active viewport
		/// </summary>
		/// <param name="context"></param>
		/// <param name="geometry"></param>
		/// <param name="ignoreVisibility"></param>
		/// <param name="pointVisibility"></param>
		/// <param name="selectionStyle"></param>
		/// <param name="optquadsize"></param>
		/// <param name="useZBuffer"></param>
		/// <param name="transform">new places of welds</param>
		public void DrawSpotWeldGeometry(IEvalContext context, ISpotWeldGeometry geometry, bool ignoreVisibility,
            IDictionary<IEvaluation, bool> pointVisibility, SelectionStyle selectionStyle, double? optquadsize,
            bool useZBuffer,Matrix transform)
        {
            // Null input, invalid geometry or a missing visibility map returns here, before any
            // device state has been changed.
            if (context == null || geometry == null || !geometry.IsValid || pointVisibility == null)
                return;

            // Counts primary weld points plus generated mate points. This only sizes the vertex
            // batch; the loops below guard against overrun by flushing, not by this count.
            var totalweldpoints = ((int)geometry.TotalMatesGenerated + geometry.WeldPairs.Length);
            if (totalweldpoints <= 0)
                return;

            // The previous blend and depth states are returned here and put back in the finally
            // block, so an exception while drawing still restores them.
            int priorBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int priorDepthState = Gx.Device.SetDepthState(Device.DepthState0);
            try
            {
                // A highlight or primary selection paints every point red, replacing all three
                // per-kind colors.
                bool useHighlit = selectionStyle.IsHighlight || selectionStyle.IsPrimary;

                int highlitcolor = Color.Red.ToArgb();
                int normal = (useHighlit ? highlitcolor : SpotWeldDrawMethods.ValidColor.ToArgb());
                int matelesspoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MatelessColor.ToArgb());
                int practicalpoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MateColor.ToArgb());

                // Resolution

                double nominalsize = useHighlit ? 7 : 5.5d;
                // Above zoom 4 the points shrink with the base-4 log of the zoom. At zoom 16 the
                // log is 2, so 5.5 becomes 2.75; at zoom 4 the log is 1, so the size is continuous
                // at the threshold.
                if (this.Zoom > 4)
                {
                    nominalsize /= Math.Log(this.Zoom,4d);
                }
                // An explicit optquadsize replaces the nominal size entirely, including the zoom
                // scaling.
                double quadsize = optquadsize != null ? optquadsize.Value : nominalsize;

                bool isVisible = false;

                var size = totalweldpoints * 6 + 6; // A triple point must use 2 triangles. A quad point must use two triangles. The extra 6 at the end is to ensure there's room for an additional flush out point set
                // The capacity is rounded down to a multiple of 6, and the uncapped size is one
                // too. Each visible point writes exactly 6 vertices, so idx lands on size exactly
                // and the idx >= size test flushes before any write past the locked range.
                var maxsize = Gx.Device.DynamicSize / 6 * 6;
                if (size > maxsize)
                    size = maxsize;
                var points = Gx.Device.DynamicPositionColoredIndexed;

                // Every Lock in this method is paired with an Unlock before the next draw, and the
                // last one is closed after the loops.
                Gx.Device.Dynamic.Lock(size, points);

                // SetProgram and SetTexture return the program and texture they replace; both are
                // put back after EndProgram.
                var prog = Gx.Device.SetProgram(Device.ShaderQuadColored);
                var xy = new Vector2((float)quadsize, (float)quadsize);
                // The quad size goes to the shader once for the whole batch, so every point in one
                // call has the same screen size.
                Gx.Device.SetQuadSize(xy);
                var texture = Gx.Device.SetTexture(0, GraphicsSceneContext.WeldPoint16);
                Gx.Device.BeginProgram();

                int idx = 0;
                for (int i = 0; i < geometry.WeldPairs.Length; i++)
                {
                    var p = geometry.WeldPairs[i].First;
                    var practical = geometry.WeldPairs[i].Second;
                    var ispractical = (practical != null);
                    Point3D position = Point3D.Origin;

                    // A point is drawn when ignoreVisibility is set, or when its nominal face is a
                    // key in pointVisibility mapped to true. A null face or a face missing from
                    // the map hides it.
                    var nomFace = p.GetNominalFace(context);
                    isVisible = ignoreVisibility;
                    if (!isVisible && nomFace != null)
                    {
                        if (pointVisibility.ContainsKey(nomFace))
                            isVisible = pointVisibility[nomFace];
                    }


                    if (isVisible)
                    {
                        position = transform * p.Location;
                        // A primary point with mates gets the normal color; one whose Second is
                        // null gets the mateless color.
                        var pcol = ispractical ? normal : matelesspoint;
                        // Two triangles, corners 0-1-2 and 2-3-0, share one position; the corner
                        // index is the only thing that tells the six vertices apart.
                        points[idx++] = new CustomVertex.PositionColoredIndexed(position,pcol,0);
                        points[idx++] = new CustomVertex.PositionColoredIndexed(position, pcol, 1);
                        points[idx++] = new CustomVertex.PositionColoredIndexed(position, pcol, 2);

                        points[idx++] = new CustomVertex.PositionColoredIndexed(position, pcol, 2);
                        points[idx++] = new CustomVertex.PositionColoredIndexed(position, pcol, 3);
                        points[idx++] = new CustomVertex.PositionColoredIndexed(position, pcol, 0);

                        // Full batch: unlock, bind, draw, then relock and restart at 0. The
                        // program stays begun across flushes.
                        if (idx >= size)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, idx);
                            Gx.Device.Dynamic.Lock(size, points);
                            idx = 0;
                        }
                    }

                    // Mate points take the practicalpoint color and are tested against their own
                    // nominal faces, so they can show even when their primary point is hidden.
                    if (ispractical)
                    {
                        for (int j = 0; j < practical.Length; j++)
                        {
                            nomFace = practical[j].GetNominalFace(context);
                            isVisible = ignoreVisibility;
                            if (!isVisible && nomFace != null)
                            {
                                if (pointVisibility.ContainsKey(nomFace))
                                    isVisible = pointVisibility[nomFace];
                            }

                            if (isVisible)
                            {
                                position = transform * practical[j].Location;
                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 0);
                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 1);
                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 2);

                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 2);
                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 3);
                                points[idx++] = new CustomVertex.PositionColoredIndexed(position, practicalpoint, 0);

                                if (idx >= size)
                                {
                                    Gx.Device.Dynamic.Unlock();
                                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, idx);
                                    Gx.Device.Dynamic.Lock(size, points);
                                    idx = 0;
                                }
                            }
                        }
                    }
                }
                // This Unlock pairs with the last Lock and runs even when nothing was written. The
                // draw is skipped when no vertices are pending, for example when every point was
                // hidden.
                Gx.Device.Dynamic.Unlock();
                if (idx > 0)
                {
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColoredIndexed.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, idx);
                }

                Gx.Device.EndProgram();

                // Restores the texture and program saved before BeginProgram; blend and depth are
                // restored in the finally block.
                Gx.Device.SetTexture(0, texture);

                Gx.Device.SetProgram(prog);
            }
            finally
            {
                Gx.Device.SetDepthState(priorDepthState);
                Gx.Device.SetBlendState(priorBlendState);
            }
        }
        /// <summary>
        /// Builds the view's render list for rootPart under trans and draws the weld objects of its
        /// weldObjectItems entries. The loop is bounded by filletWeldCnt, not by the array length.
        /// </summary>
        protected void RenderRootPartWeldObjects(IAbstractView iView, IComponent[] basePath, IPart rootPart, Matrix trans)
        {
            var renderlist = iView.GetRenderList(
                new RenderListBuildData(
                iView,
                rootPart,
                basePath,
                trans,
                HostWindow));

            for (int i = 0; i < renderlist.filletWeldCnt; i++)
            {
                var itm = renderlist.weldObjectItems[i];
                this.DrawPartWeldObjects(iView, itm);
            }
        }
        /// <summary>
        /// Skips items with no weldObjects. A non-identity item transform is pushed onto the scene
        /// transform stack for the draw and popped in the finally block. The flag keeps an identity
        /// item from popping a transform it never pushed.
        /// </summary>
        private void DrawPartWeldObjects(IAbstractView iView, RenderPartItem item)
        {
            // Objects
            {
                if (item.weldObjects != null)
                {
                    bool shouldTerminateTransformPush = false;
                    if (!item.TransformIsIdentity)
                    {
                        shouldTerminateTransformPush = true;
                        PushTransform();
                        AddTransform(item.Transform);
                    }
                    try
                    {
                        DrawTransformedPartWeldObjects(iView, item);
                    }
                    finally
                    {
                        if (shouldTerminateTransformPush)
                            PopTransform();
                    }
                }
            }
        }
        /// <summary>
        /// Draws each visible RenderWeldItem whose weld exists and is not deleted. The geometry
        /// comes from the weld's equivalent occurrence along item.path; a null occurrence, null
        /// geometry or invalid geometry skips that weld without error.
        /// </summary>
        private void DrawTransformedPartWeldObjects(IAbstractView iView, RenderPartItem item)
        {
            var path = item.path;
            foreach (var wi in item.weldObjects)
            {
                if (wi != null && wi is RenderWeldItem && wi.IsVisible)
                {
                    var weld = wi.Weld;

                    if (weld != null && !weld.IsDeleted)
                    {
                        var geimap = Occurrence.GetEquivalentOccurrence(item.path, weld);
                        if (geimap != null)
                        {
                            var geometry = geimap.Geometry;
                            if (geometry != null && geometry.IsValid)
                            {
                                // These weld objects are always drawn with SelectionStyle.None, so
                                // DrawWeldObjectGeometry takes its non-highlight path and draws no
                                // end-point sprites.
                                DrawWeldObjectGeometry(weld.Context, geometry, false, SelectionStyle.None, null,true, item.Transform.Inverse);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draw a weld point in a way that thries to match the resolution requirements of the active viewport
        /// </summary>
        /// <param name="context"></param>
        /// <param name="weldPoint"></param>
        /// <param name="ignoreVisibility"></param>
        /// <param name="selectionStyle"></param>
        /// <param name="optquadsize"></param>
        /// <param name="useZBuffer"></param>
        /// <param name="transform">new places of welds</param>
        public void DrawWeldPointGeometry(IEvalContext context, IWeldPoint weldPoint, bool ignoreVisibility,
            SelectionStyle selectionStyle, double? optquadsize,
            bool useZBuffer, Matrix transform)
        {
            // Only a null context or point returns before the blend and depth states are changed.
            if (context == null || weldPoint == null)
                return;

            int priorBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int priorDepthState = Gx.Device.SetDepthState(Device.DepthState0);
            try
            {
                bool useHighlit = selectionStyle.IsHighlight || selectionStyle.IsPrimary;

                Color highlitcolor = Color.DarkGoldenrod;
                Color normal = (useHighlit ? highlitcolor : SpotWeldDrawMethods.ValidColor);
                Color matelesspoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MatelessColor);
                Color practicalpoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MateColor);

                // Only a highlight or primary selection draws anything. Otherwise the method just
                // sets and restores the blend and depth states.
                if(useHighlit)
                {
                    //HACK 18.2
                    int priorRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN64Slope0Cullnone);

                    // The render state returned by the SetRenderState call above is put back right
                    // after the sprite. The sprite color is matelesspoint, which inside this
                    // branch is always DarkGoldenrod.
                    var position = weldPoint.Position;
                    SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallLargeColoredHighlit.png", position, Vector.Zero, matelesspoint);

                    //HACK 18.2
                    Gx.Device.SetRenderState(priorRenderState);
                }
            }
            finally
            {
                Gx.Device.SetDepthState(priorDepthState);
                Gx.Device.SetBlendState(priorBlendState);
            }
        }

        public void DrawWeldObjectGeometry(IEvalContext context, IWeldGeometry geometry, bool ignoreVisibility, SelectionStyle selectionStyle, double? optquadsize,
    bool useZBuffer, Matrix transform)
        {
            // Returns before any state change for null context, null or invalid geometry, or
            // geometry with no wires.
            if (context == null || geometry == null || !geometry.IsValid)
                return;

            if (geometry.Wires.Count <= 0)
                return;

            int priorBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int priorDepthState = Gx.Device.SetDepthState(Device.DepthState0);
            try
            {
                // Highlighting switches the wire color to DarkGoldenrod, because practicalpoint
                // follows useHighlit.
                bool useHighlit = selectionStyle.IsHighlight || selectionStyle.IsPrimary;

                Color highlitcolor = Color.DarkGoldenrod;
                Color normal = (useHighlit ? highlitcolor : SpotWeldDrawMethods.ValidColor);
                Color matelesspoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MatelessColor);
                Color practicalpoint = (useHighlit ? highlitcolor : SpotWeldDrawMethods.MateColor);

                // Draw 'bars' across each spotweld pair
                //HACK 18.2
                int priorRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN64Slope0Cullnone);

                // Every polyline of every wire is drawn between BeginThickLine and EndThickLine.
                // Each uses the practicalpoint color and the fixed -5 width argument; the begin
                // call takes the scene's clipping flags.
                Gx.Device.BeginThickLine(true,isClipping,hostWindow.IsClipViewSet);
                foreach(var wire in geometry.Wires)
                {
                    for (int i = 0; i < wire.NPolylines; i++)
                    {
                        var polyline = wire.GetPolyline(i);
                        Gx.Device.DrawThickPolyLine(polyline, -5d, practicalpoint);
                    }
                }
                Gx.Device.EndThickLine();

                // 'balls' deomoninting center points of each pair, some combo of floating point & resolution make this intractible in pixel heights, but likely we can lerp the cap to interpolate somewhat this for some extreme angles..
                if (useHighlit)
                {
                    // Under highlight, each wire gets a small ball sprite at both its start and
                    // end points.
                    foreach(var wire in geometry.Wires)
                    {
                        var p = wire.StartPoint;
                        var p2 = wire.EndPoint;
                        SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallColored.png", p, Vector.Zero, matelesspoint);
                        SnapAnnotation.RenderSprite(this, "OblaLio.Resources.BallSmallColored.png", p2, Vector.Zero, matelesspoint);
                    }
                }
                //HACK 18.2
                Gx.Device.SetRenderState(priorRenderState);
            }
            finally
            {
                Gx.Device.SetDepthState(priorDepthState);
                Gx.Device.SetBlendState(priorBlendState);
            }
        }

        /// <summary>
        /// Searches the 3x3 block of grid cells around key in param.vSet for an existing entry near
        /// p. The eight neighbours are probed first: left and right, then the V-1 row and the V+1
        /// row, each from U-1 to U+1. A neighbour counts only if its anchor is within squared
        /// distance param.rr of p. The centre cell is probed last and is accepted with no distance
        /// check. If nothing matches, mate holds the default left by the last, failed lookup.
        /// </summary>
        private static bool TryGetMate(ref CheckAddSketchCostraintRefParam param, SketchConstraintItemKey key, Point3D p, out SketchConstraintItemRef mate)
        {
            mate = null;
            key.U--;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            // Steps from (U-1,V) to (U+1,V).
            key.U += 2;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            // Steps from (U+1,V) to (U-1,V-1), the start of the V-1 row.
            key.V--;
            key.U -= 2;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            key.U++;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            key.U++;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            // Steps from (U+1,V-1) to (U-1,V+1), the start of the V+1 row.
            key.V += 2;
            key.U -= 2;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            key.U++;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            key.U++;
            if (param.vSet.TryGetValue(key, out mate))
            {
                if ((p - mate.Anchor).MagnitudeSquared <= param.rr)
                    return true;
            }

            // Steps from (U+1,V+1) back to (U,V), so the key ends where it started.
            key.V--;
            key.U--;
            if (param.vSet.TryGetValue(key, out mate))
            {
                // A match in key's own cell returns true whatever its distance from p.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws the cached sketch-constraint icons as camera-facing squares cut from the
        /// constraints texture atlas. Constraints other than the open one are shrunk by tilt and
        /// dimmed while a chain is open. When sketchConstraintItemOpen is set, a translucent box is
        /// drawn at its anchor, then every entry of its Next chain on top at full size. All device
        /// states changed here are restored at the end.
        /// </summary>
        private void DrawSketchConstraints(SketchConstraintItemRef[] constraints, double z)
        {
            IPlane plane = this.ScreenPlane;
            // r is half the icon edge: each quad runs from p - r to p + r along both screen axes.
            // It scales with pixelSize, z and DpiScale.
            double r = this.pixelSize * z * 16.0 * this.DpiScale;
            Direction dirX = plane.DirX;
            Direction dirY = plane.DirY;
            GraphicsBufferPositionTextured vb = Gx.Device.DynamicPositionTextured;
            int i = 0;
            // Depth, blend, sampler, program, texture and alpha scale are saved here and restored
            // at the end in roughly reverse order.
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int samplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
            EffectHandle previousProgram = Gx.Device.SetProgram(Device.ShaderRefImage);
            Texture texture = Gx.Device.SetTexture(0, GraphicsSceneContext.constraints);
            Gx.Device.BeginProgram();
            // While a chain is open, the other icons are drawn at half the usual alpha, 0.35
            // instead of 0.70.
            float alphaScale = this.sketchConstraintItemOpen == null ? 0.70f : 0.35f;
            float oldAlphaScale = Gx.Device.SetAlphaScale(alphaScale);
            // 480 vertices hold 80 icons of six vertices each. Because 480 is a multiple of 6, the
            // i >= 480 test flushes exactly when the buffer is full.
            Gx.Device.Dynamic.Lock(480, vb);
            // On a bright background (brightness 0.45 or more) every atlas index is shifted by 40
            // cells. At 8 cells per row, that is five rows further into the atlas.
            int bgoff = this.backgroundFillColorBrightness >= 0.45f ? 40 : 0;
            foreach (var constarint in constraints)
            {
                // The open item is skipped here; it is drawn later with its chain, at full size.
                if(constarint != this.sketchConstraintItemOpen)
                {
                    const double minWeight = 0.87;
                    double deg;
                    // The angle between the constraint plane's normal and the screen normal is
                    // folded into 0..π/2. A plane facing away is then weighted the same as one
                    // facing the viewer.
                    Vector.TryGetAngleBetween(constarint.Item.Plane.DirZ, plane.DirZ, out deg);
                    if (deg > Math.PI / 2)
                        deg = Math.PI - deg;

                    double w;
                    // Planes tilted past 0.87 radians shrink by (0.87/deg)². Edge-on, deg is π/2 ≈
                    // 1.571, so w ≈ 0.554² ≈ 0.31 and the icon is about a third of full size.
                    if (deg > minWeight)
                    {
                        w = minWeight / deg;
                        w *= w;
                    }
                    else
                    {
                        w = 1;
                    }

                    double rr = r * w;

                    Point3D p = constarint.Anchor;
                    // p2 and p3 are the corners above and below the point left of the anchor; p5
                    // and p6 are below and above the point right of it. Triangles p2-p3-p5 and
                    // p5-p6-p2 cover the square.
                    Point3D p1 = p - dirX * rr;
                    Point3D p2 = p1 + dirY * rr;
                    Point3D p3 = p1 - dirY * rr;

                    Point3D p4 = p + dirX * rr;
                    Point3D p5 = p4 - dirY * rr;
                    Point3D p6 = p4 + dirY * rr;

                    int ci;
                    // A negative Id uses atlas cell 0 plus the background offset; otherwise the
                    // item's Id picks the cell.
                    if (constarint.Id < 0)
                        ci = bgoff;
                    else
                        ci = constarint.Item.Id + bgoff;

                    // The atlas has 8 columns of 92 across 736 and 10 rows of 92 across 920, so a
                    // cell is 0.125 wide and 0.1 high. For ci = 13: column 13 % 8 = 5 gives u1 =
                    // 460/736 = 0.625, and row 13 / 8 = 1 gives 92/920 = 0.1.
                    float u1 = (ci % 8 * 92) / 736f;
                    float u2 = u1 + 0.125f;

                    float v1, v2;
                    // Open constraints swap v1 and v2, which flips the icon vertically within its
                    // cell.
                    if (constarint.Open)
                    {
                        v2 = ((ci / 8) * 92) / 920f;
                        v1 = v2 + 0.1f;
                    }
                    else
                    {
                        v1 = ((ci / 8) * 92) / 920f;
                        v2 = v1 + 0.1f;
                    }

                    vb[i++] = new CustomVertex.PositionTextured(p2, u1, v1);
                    vb[i++] = new CustomVertex.PositionTextured(p3, u1, v2);
                    vb[i++] = new CustomVertex.PositionTextured(p5, u2, v2);
                    vb[i++] = new CustomVertex.PositionTextured(p5, u2, v2);
                    vb[i++] = new CustomVertex.PositionTextured(p6, u2, v1);
                    vb[i++] = new CustomVertex.PositionTextured(p2, u1, v1);

                    // Full batch: unlock, draw, then relock and reset i. The 480 limit matches the
                    // Lock size.
                    if (i >= 480)
                    {
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, i);
                        i = 0;
                        Gx.Device.Dynamic.Lock(480, vb);
                    }
                }
            }

            // With an open item, the dimmed batch is drawn and its program ended here. The box can
            // then use the colored shader, and the chain is drawn afterwards on top of it.
            if (this.sketchConstraintItemOpen != null)
            {
                Gx.Device.Dynamic.Unlock();
                if (i > 0)
                {
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, i);
                }
                Gx.Device.EndProgram();

                // Clip region
                {
                    // iconProgram receives the icon shader being replaced. It is reinstated and
                    // begun again after the box, so the chain uses the same shader and texture as
                    // the first pass.
                    var iconProgram = Gx.Device.SetProgram(Device.ShaderPositionColored);
                    var previousAlphaScale = Gx.Device.SetAlphaScale(1.0f);
                    Gx.Device.BeginProgram();

                    int colorValue;
                    // A bright background gets a light box and a dark background gets a dark one,
                    // both with alpha 200.
                    if (this.backgroundFillColorBrightness >= 0.45f)     // high intensity
                    {
                        colorValue = ColorValue.FromArgb(200, 255, 255, 255).Value;
                    }
                    else
                    {
                        colorValue = ColorValue.FromArgb(200, 30, 30, 30).Value;
                    }

                    var outp = this.sketchConstraintItemOpen.Anchor;
                    // Box corners are offset from the open anchor by the sketchConstraintBox
                    // intervals. U runs along dirX and V along minus dirY, so a larger V lies
                    // further in the -dirY direction.
                    var aor = outp + dirX * this.sketchConstraintBox.IntervalU.Start - dirY * this.sketchConstraintBox.IntervalV.Start;
                    var bor = outp + dirX * this.sketchConstraintBox.IntervalU.End - dirY * this.sketchConstraintBox.IntervalV.Start;
                    var cor = outp + dirX * this.sketchConstraintBox.IntervalU.End - dirY * this.sketchConstraintBox.IntervalV.End;
                    var dor = outp + dirX * this.sketchConstraintBox.IntervalU.Start - dirY * this.sketchConstraintBox.IntervalV.End;

                    var ps = Gx.Device.DynamicPositionColored;
                    Gx.Device.DynamicSmall.Lock(4, ps);

                    // CCW quad should be drawn
                    ps[0] = new CustomVertex.PositionColored(aor, colorValue);
                    // In strip order a, b, d, c, the two triangles a-b-d and b-d-c cover the box.
                    ps[1] = new CustomVertex.PositionColored(bor, colorValue);
                    ps[2] = new CustomVertex.PositionColored(dor, colorValue);
                    ps[3] = new CustomVertex.PositionColored(cor, colorValue);
                    Gx.Device.DynamicSmall.Unlock();
                    Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColored.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(iconProgram);
                    Gx.Device.BeginProgram();
                }

                // The chain is drawn at 0.90 alpha, above both the dimmed icons and the box.
                alphaScale = 0.90f;
                Gx.Device.SetAlphaScale(alphaScale);
                Gx.Device.Dynamic.Lock(480, vb);
                i = 0;

                // Walks the chain from the open item through Next until null. Hidden entries are
                // skipped, except the open item itself, which is always drawn. Chain icons use the
                // full r, with no tilt weight.
                var csp = sketchConstraintItemOpen;
                do
                {
                    if(!csp.Hide || csp == sketchConstraintItemOpen)
                    {
                        int ci = (csp.Id < 0 ? 0 : csp.Item.Id) + bgoff;
                        Point3D p = csp.Anchor;
                        Point3D p1 = p - dirX * r;
                        Point3D p2 = p1 + dirY * r;
                        Point3D p3 = p1 - dirY * r;

                        Point3D p4 = p + dirX * r;
                        Point3D p5 = p4 - dirY * r;
                        Point3D p6 = p4 + dirY * r;

                        var u1 = (ci % 8 * 92) / 736f;
                        var u2 = u1 + 0.125f;

                        float v1, v2;
                        // Here the vertical flip follows a negative Id, not the Open flag.
                        if (csp.Id < 0)
                        {
                            v2 = ((ci / 8) * 92) / 920f;
                            v1 = v2 + 0.1f;
                        }
                        else
                        {
                            v1 = ((ci / 8) * 92) / 920f;
                            v2 = v1 + 0.1f;
                        }

                        vb[i++] = new CustomVertex.PositionTextured(p2, u1, v1);
                        vb[i++] = new CustomVertex.PositionTextured(p3, u1, v2);
                        vb[i++] = new CustomVertex.PositionTextured(p5, u2, v2);
                        vb[i++] = new CustomVertex.PositionTextured(p5, u2, v2);
                        vb[i++] = new CustomVertex.PositionTextured(p6, u2, v1);
                        vb[i++] = new CustomVertex.PositionTextured(p2, u1, v1);

                        if (i >= 480)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, i);
                            i = 0;
                            Gx.Device.Dynamic.Lock(480, vb);
                        }
                    }
                    csp = csp.Next;
                } while (csp != null);
            }

            // This Unlock closes whichever Lock is current: the first one when nothing is open,
            // otherwise the chain's relock.
            Gx.Device.Dynamic.Unlock();
            if (i > 0)
            {
                Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionTextured.StrideSize);
                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, i);
            }
            Gx.Device.EndProgram();
            // Restores the alpha scale, texture, sampler, program, blend and depth states saved at
            // the start.
            Gx.Device.SetAlphaScale(oldAlphaScale);
            Gx.Device.SetTexture(0, texture);
            Gx.Device.SetSamplerState(0, samplerState);
            Gx.Device.SetProgram(previousProgram);
            Gx.Device.SetBlendState(blendState);
            Gx.Device.SetDepthState(depthState);
        }
        // Try to get refparam visible plus neighbor
        private void CheckUpdateVisibleSketchConstraints(RenderList renderList, out double z)
        {
            // z is the icon scale: 1 when zoomFit/zoom is 1 or more, otherwise its square root. A
            // ratio of 0.25 gives 0.5, so icons shrink more slowly than the ratio. z is set on
            // every call, even when nothing is rebuilt.
            z = zoomFit / zoom;
            if (z >= 1.0)
                z = 1;
            else
                z = Math.Sqrt(z);

            // Rebuilds only when the render list's update token differs from the cached one, and
            // the box is hidden in either case. During fast non-interactive manipulation or a view
            // animation, the token is left stale, so a later call retries the rebuild.
            if (renderList.allSketchConstraintsUpdate != sketchConstraintsUpdate)
            {
                HideSketchConstraintBox(false);
                if (hostWindow.ViewManipulation != ViewManipulation.NotInteractiveFast && !IsViewAnimationActive())
                {
                    // Both caches are cleared first, so they stay null when the render list has no
                    // constraints or no anchor enters vSet.
                    visibleSketchConstraints = null;
                    sketchConstraints = null;
                    sketchConstraintsUpdate = renderList.allSketchConstraintsUpdate;
                    if (renderList.allSketchConstraints != null)
                    {
                        // rr equals the half-edge used by DrawSketchConstraints when the same z is
                        // passed; ps is 18 of the same scaled units.
                        double r = pixelSize * z * DpiScale;
                        double ps = r * 18.0;
                        double rr = r * 16.0;

                        var param = new CheckAddSketchCostraintRefParam();
                        param.ps = ps;
                        param.vSet = new System.Collections.Generic.Dictionary<SketchConstraintItemKey, SketchConstraintItemRef>();
                        param.hSet = new System.Collections.Generic.Dictionary<SketchConstraintItem, SketchConstraintItemRef>();

                        foreach (var kvp in renderList.allSketchConstraints)
                        {
                            SketchConstraintItem item = kvp.Value;
                            IPlane plane = item.Plane;

                            var dirX = plane.DirX;
                            // param.r is measured per item in its own plane: it is the U parameter
                            // of the point three half-edges along DirX from the plane origin.
                            // param.rr is its square, for squared-distance tests.
                            param.r = plane.ProjectPoint(plane.Origin + dirX * rr * 3.0).Param.U;
                            param.rr = param.r * param.r;

                            // Items are tried as three-anchor, then four-anchor, then two-anchor
                            // types, with the plain single-anchor item last. Each visible anchor
                            // is passed to CheckAddSketchCostraintRef with its 1-based index.
                            SketchConstraintItem3 threeAnchorItem = item as SketchConstraintItem3;
                            if (threeAnchorItem != null)
                            {
                                if (threeAnchorItem.Visible1)
                                    CheckAddSketchCostraintRef(ref param, item, 1, threeAnchorItem.Anchor1, threeAnchorItem.Dir1);
                                if (threeAnchorItem.Visible2)
                                    CheckAddSketchCostraintRef(ref param, item, 2, threeAnchorItem.Anchor2, threeAnchorItem.Dir2);
                                if (threeAnchorItem.Visible3)
                                    CheckAddSketchCostraintRef(ref param, item, 3, threeAnchorItem.Anchor3, threeAnchorItem.Dir3);
                            }
                            else
                            {
                                SketchConstraintItem4 fourAnchorItem = item as SketchConstraintItem4;
                                if (fourAnchorItem != null)
                                {
                                    if (fourAnchorItem.Visible1)
                                        CheckAddSketchCostraintRef(ref param, item, 1, fourAnchorItem.Anchor1, fourAnchorItem.Dir1);
                                    if (fourAnchorItem.Visible2)
                                        CheckAddSketchCostraintRef(ref param, item, 2, fourAnchorItem.Anchor2, fourAnchorItem.Dir2);
                                    if (fourAnchorItem.Visible3)
                                        CheckAddSketchCostraintRef(ref param, item, 3, fourAnchorItem.Anchor3, fourAnchorItem.Dir3);
                                    if (fourAnchorItem.Visible4)
                                        CheckAddSketchCostraintRef(ref param, item, 4, fourAnchorItem.Anchor4, fourAnchorItem.Dir4);
                                }
                                else
                                {
                                    SketchConstraintItem2 twoAnchorItem = item as SketchConstraintItem2;
                                    if (twoAnchorItem != null)
                                    {
                                        if (twoAnchorItem.Visible1)
                                        {
                                            CheckAddSketchCostraintRef(ref param, item, 1, twoAnchorItem.Anchor1, twoAnchorItem.Dir1);
                                        }
                                        // A second anchor whose X equals double.MaxValue is
                                        // skipped even when Visible2 is set.
                                        if (twoAnchorItem.Visible2 && twoAnchorItem.Anchor2.X < double.MaxValue)
                                        {
                                            CheckAddSketchCostraintRef(ref param, item, 2, twoAnchorItem.Anchor2, twoAnchorItem.Dir2);
                                        }
                                    }
                                    else
                                    {
                                        if (item.Visible1)
                                            CheckAddSketchCostraintRef(ref param, item, 1, item.Anchor1, item.Dir1);
                                    }
                                }
                            }
                        }

                        // Results are published only when at least one entry reached vSet. The
                        // array follows the dictionary's value order, which DrawSketchConstraints
                        // uses as its draw order.
                        if (param.vSet.Count > 0)
                        {
                            this.visibleSketchConstraints = param.vSet.Values.ToArray();
                            this.sketchConstraints = param.hSet;
                        }
                    }
                }
            }
            
            return;
        }
    }
}
