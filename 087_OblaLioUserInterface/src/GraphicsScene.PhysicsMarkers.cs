/*
 * Draws the on-screen markers for physics conditions: translucent anchor spheres for active
 * contacts and condition anchors, instanced arrow glyphs, and instanced spring meshes.
 * DrawPhysicsMarkers is the entry point; it saves and restores device states, derives every sphere
 * radius from one screen-scaled pixel size and, outside automatic-contact setup, calls
 * CheckUpdatePhysicsGraphicsLayout before drawing anchors and arrows. That layout step fills the
 * shared screenPhysicsConditions dictionary (one chosen sphere per condition, or index -1 for
 * springs, meaning all spheres) and the screenPhysicsSprings array. Both DrawWithProximity
 * overloads grow spheres near the last mouse point, and DrawArrows ends by drawing the springs.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DxWrapper;
    using OblaLio.Geometry;
    using Size = System.Drawing.Size;
    using Vector = OblaLio.Geometry.Vector;

    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        /// <summary>
        /// Returns before any device state is changed when the root is empty, so that early exit
        /// needs no restore.
        /// </summary>
        protected void DrawPhysicsMarkers()
        {
            PhysicsRootItem root = hostWindow.PhysicsRootItem;

            if (root.IsEmpty)
                return;

            // When zoomed in past 2 the markers shrink in proportion: Zoom 4 gives camScale 0.5,
            // halving every radius derived below, while at Zoom 2 or less camScale stays 1.
            double camScale = 1.0;
            double ratio = this.IsPerspectiveView ? 2.0 : 2.0;
            if (this.Zoom > ratio)
                camScale = ratio / this.Zoom;

            // Every radius below is a multiple of this unit; minRadius and minRadiusS are not
            // lower bounds but caps on how far proximity growth may enlarge the outer and inner
            // spheres.
            double svcPixelSize = camScale * this.PixelSize * this.DpiScale;
            double radius, radiusS;
            double minRadius = 5.0 * svcPixelSize;
            double minRadiusS = 4.0 * svcPixelSize;

            // Each Set call returns the previous state, and both are put back at the end of the
            // method in reverse order.
            int depthState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int rasterizerState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);

            if (root.conditions != null)
            {
                // Automatic-contact setup changes the contact sphere sizes, widens which contact
                // groups are drawn, and skips condition anchors and arrows entirely.
                bool isSetup = hostWindow.IsDiscoSetupAutomaticContact;

                if (root.activeContacts != null && hostWindow.ShowActiveContactsMarkers)
                {
                    // Each marker is a larger back-coloured sphere with a smaller front-coloured
                    // one drawn second at the same anchor; setup mode uses 3 and 2 units instead
                    // of 2.5 and 1.5.
                    if (isSetup)
                    {
                        radius = 3.0 * svcPixelSize;
                        radiusS = 2.0 * svcPixelSize;
                    }
                    else
                    {
                        radius = 2.5 * svcPixelSize;
                        radiusS = 1.5 * svcPixelSize;
                    }

                    // During setup, groups in geometry-only edit mode are always drawn; any other
                    // group, in setup or not, is drawn only when its parent condition is selected.
                    foreach (KeyValuePair<IPhysicsConditionDisplay, PhysicsContactRenderItem[]> sel in root.activeContacts)
                    {
                        if (isSetup && sel.Key.EditMode == EditMode.GeometryOnly)
                        {
                            DrawWithProximity(sel.Value, radius, radiusS, minRadius, minRadiusS, svcPixelSize);
                        }
                        else if (IsContactParentSelected(sel.Key))
                        {
                            DrawWithProximity(sel.Value, radius, radiusS, minRadius, minRadiusS, svcPixelSize);
                        }
                    }
                }

                if (!isSetup)
                {
                    // The layout must be refreshed before reading screenPhysicsConditions; the
                    // null-conditional covers a dictionary that has never been built, because
                    // rebuilding only happens under rotate manipulation.
                    CheckUpdatePhysicsGraphicsLayout();

                    if (screenPhysicsConditions?.Count > 0)
                    {
                        // Condition anchors start at 4 and 3 units, so with the caps of 5 and 4
                        // proximity growth can add at most one unit to each.
                        radius = 4.0 * svcPixelSize;
                        radiusS = 3.0 * svcPixelSize;

                        if (hostWindow.ShowPhysicsConditionsAnchors)
                            DrawWithProximity(radius, radiusS, minRadius, minRadiusS, svcPixelSize);

                        if (hostWindow.ShowPhysicsConditionsArrows)
                            DrawArrows(svcPixelSize);
                    }
                }
            }

            Gx.Device.SetRenderState(rasterizerState);
            Gx.Device.SetBlendState(depthState);
        }

        /// <summary>
        /// Looks up the selection set for the condition render item type, then the group within it,
        /// and returns true only if the Normal flag is set; the explicit cast requires the group to
        /// also implement IEvaluation.
        /// </summary>
        internal bool IsContactParentSelected(IPhysicsConditionDisplay group)
        {
            SelectedByEvalType evalSet;
            if (hostWindow.Selected.TryGetValue(PhysicsConditionRenderItem.type, out evalSet))
            {
                if (evalSet.TryGetValue((IEvaluation)group, out SelectionType st))
                {
                    if ((st & SelectionType.Normal) != 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Draws active contact spheres at alpha 180; spheres grow only while the mouse is inside
        /// the view and within 150 DPI-scaled pixels of the last mouse point.
        /// </summary>
        private void DrawWithProximity(PhysicsContactRenderItem[] items, double r1, double r2, double r1m, double r2m, double pxSize)
        {
            byte alpha = 180;
            Color sphereColor = Color.FromArgb(alpha, (Color)PcBackColor);
            Color sphereFrontColor = Color.FromArgb(alpha, (Color)PcFrntColor);

            foreach (PhysicsContactRenderItem item in items)
            {
                if (item.Visible)
                {
                    double rm1 = r1;
                    double rm2 = r2;

                    if (mouseIn)
                    {
                        double fm = 150f * this.DpiScale;
                        // The anchor is projected to screen coordinates so its distance to
                        // lastPoint is measured in pixels; Z is ignored.
                        Geometry.Point3D p = item.anchor;
                        this.Project(ref p);

                        double im = (new Vector(p.X - lastPoint.X, p.Y - lastPoint.Y, 0.0)).Magnitude;
                        if (im < fm)
                        {
                            // Example at DpiScale 1 and distance 75: (150-75)/150 = 0.5, raised to
                            // the fourth power gives 0.0625, times 2 pxSize adds 0.125 pxSize; at
                            // distance 0 the growth is the full 2 pxSize before capping.
                            im = (fm - im) / fm;
                            im *= im;
                            im = im * im * pxSize * 2.0;

                            rm1 = r1 + im;
                            if (rm1 > r1m)
                                rm1 = r1m;

                            rm2 = r2 + im;
                            if (rm2 > r2m)
                                rm2 = r2m;
                        }
                    }

                    DrawSphere(item.anchor, rm1, sphereColor, DepthBuffer.NoWrite, false, false, true);
                    DrawSphere(item.anchor, rm2, sphereFrontColor, DepthBuffer.NoWrite, false, false, true);
                }
            }
        }

        /// <summary>
        /// Draws condition anchor spheres in two passes over screenPhysicsConditions: the first
        /// draws back and front spheres for every visible sphere, faint unless highlighted, and the
        /// second redraws only highlighted front spheres fully opaque.
        /// </summary>
        private void DrawWithProximity(double r1, double r2, double r1m, double r2m, double pxSize)
        {
            byte alpha = 180;
            double rm1, rm2;
            // Unlike the contact overload, the reach here is 200 DPI-scaled pixels, growth uses
            // factor 4 rather than 2, and growth depends on doHilite rather than on mouseIn.
            double fm = 200f * this.DpiScale;
            IInteractionTool it = hostWindow.ActiveTool;
            // So users can know which conditions are valid to select.
            bool lite = false;
            bool id = true;
            var selectionAction = default(ISelectionPostFilter);

            // A physics tool that is also a selection post filter highlights only conditions it
            // accepts; setting id false forces that check, otherwise every condition is
            // highlighted.
            if (it is IPhysicsTool)
            {
                lite = true;
                selectionAction = it as ISelectionPostFilter;
                id = selectionAction == null;
            }
            else if (it is ISelectionTool)
            {
                lite = true;
            }

            Color sphereColor = Color.FromArgb(alpha, (Color)PcBackColor);
            Color sphereColor2 = Color.FromArgb(40, (Color)PcBackColor);
            Color sphereColor2F = Color.FromArgb(40, (Color)PcFrntColor);

            if (((IHasSelection)((IHasRootContext)hostWindow).RootContext).Preselection is IPhysicsConditionDisplay)
            {
                // Show actual selection information only
                lite = false;
            }

            foreach (KeyValuePair<IEvaluation, AnchorLocation> sel in screenPhysicsConditions)
            {
                // selectionAction is dereferenced only when id is false, which happens only when
                // it was assigned a non-null filter, so the short-circuit keeps this from touching
                // null.
                bool doHilite = lite && (id || selectionAction.IsValid(sel.Key, true));
                PcSphere[] spheres = sel.Value.gx.spheres;
                // A negative index marks a spring entry, for which all of its spheres are drawn;
                // otherwise only the one sphere chosen by the layout step is drawn.
                int start = sel.Value.index;
                int end = start + 1;
                const int SphereSizeFactor = 4;

                if (start < 0)
                {
                    start = 0;
                    end = spheres.Length;
                }

                for (; start < end; start++)
                {
                    ref PcSphere sp = ref spheres[start];

                    if (sp.Visible)
                    {
                        rm1 = r1;
                        rm2 = r2;
                        // Highlighted front spheres fade from alpha 140 toward 255 as the cursor
                        // approaches, since im lies between 0 and 1 and adds at most 115.
                        byte alphaValue = 140;

                        if (doHilite)
                        {
                            Geometry.Point3D p = sp.Anchor;
                            this.Project(ref p);
                            double im = (new Vector(p.X - lastPoint.X, p.Y - lastPoint.Y, 0.0)).Magnitude;
                            if (im < fm)
                            {
                                im = (fm - im) / fm;
                                im *= im;
                                if (alpha > 40)
                                {
                                    // Example with fm 200 and distance 100: im = 0.5 squared =
                                    // 0.25, so alpha becomes 140 + 28.75, truncated by the byte
                                    // cast to 168.
                                    alphaValue = (byte)(alphaValue + im * 115);
                                    if (alphaValue > 255)
                                        alphaValue = 255;
                                }

                                // The radius uses im squared once more, so size grows later than
                                // alpha: in the same example it adds 0.0625 × 4 = 0.25 pxSize.
                                im = (im * im * pxSize * SphereSizeFactor);

                                rm1 = r1 + im;
                                if (rm1 > r1m)
                                    rm1 = r1m;

                                rm2 = r2 + im;
                                if (rm2 > r2m)
                                    rm2 = r2m;
                            }
                        }

                        if (doHilite)
                        {
                            DrawSphere(sp.Anchor, rm1, sphereColor, DepthBuffer.NoWrite, false, false, true);
                            DrawSphere(sp.Anchor, rm2, Color.FromArgb(alphaValue, (Color)PcFrntColor), DepthBuffer.NoWrite, false, false, true);
                        }
                        else
                        {
                            // Spheres that are not highlighted use alpha 40 for both the back and
                            // the front colour.
                            DrawSphere(sp.Anchor, rm1, sphereColor2, DepthBuffer.NoWrite, false, false, true);
                            DrawSphere(sp.Anchor, rm2, sphereColor2F, DepthBuffer.NoWrite, false, false, true);
                        }
                    }
                }
            }

            // The second pass runs after every first-pass sphere is drawn, using the opaque front
            // colour, the inner radius only and true as the fifth DrawSphere argument.
            sphereColor = (Color)PcFrntColor;

            foreach (KeyValuePair<IEvaluation, AnchorLocation> sel in screenPhysicsConditions)
            {
                bool doHilite = lite && (id || selectionAction.IsValid(sel.Key, true));
                PcSphere[] spheres = sel.Value.gx.spheres;
                int start = sel.Value.index;
                int end = start + 1;

                if (start < 0)
                {
                    start = 0;
                    end = spheres.Length;
                }

                const int SphereSizeFactor = 4;

                for (; start < end; start++)
                {
                    ref PcSphere sp = ref spheres[start];

                    if (sp.Visible)
                    {
                        rm2 = r2;

                        if (doHilite)
                        {
                            Geometry.Point3D p = sp.Anchor;
                            this.Project(ref p);
                            double im = (new Vector(p.X - lastPoint.X, p.Y - lastPoint.Y, 0.0)).Magnitude;
                            if (im < fm)
                            {
                                im = (fm - im) / fm;
                                im *= im;
                                im = (im * im * pxSize * SphereSizeFactor);

                                rm2 = r2 + im;
                                if (rm2 > r2m)
                                    rm2 = r2m;
                            }

                            DrawSphere(sp.Anchor, rm2, sphereColor, DepthBuffer.NoWrite, true, false, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the on-screen anchor layout only when the root's layout counter differs from
        /// the one last recorded, the view is in rotate manipulation, no performance test is
        /// running and no view animation is active.
        /// </summary>
        internal void CheckUpdatePhysicsGraphicsLayout()
        {
            PhysicsRootItem root = hostWindow.PhysicsRootItem;

            // Test for TestingPerformance is to avoid affecting performance measurements.
            if (updateScreenPhysicsConditions != root.updatePhysicsGraphicsLayout && hostWindow.ViewManipulation == ViewManipulation.Rotate && !TestingPerformance && !IsViewAnimationActive())
            {
                // ViewRect is compared against projected anchor coordinates truncated to int, so
                // only anchors projecting inside the view count as on screen.
                Rectangle rc = ViewRect;
                Dictionary<IEvaluation, AnchorLocation> psc = new Dictionary<IEvaluation, AnchorLocation>();
                List<PhysicsSpringItem> _ps = new List<PhysicsSpringItem>();

                if (root.conditions != null)
                {
                    foreach (PhysicsConditionRenderItem ri in root.conditions)
                    {
                        IPhysicsConditionDisplay c = ri.Display;
                        PcGraphics gx;
                        GetGraphics(hostWindow, c, out gx);

                        if (gx.spheres != null)
                        {
                            if (c.PhysicsConditionType == PhysicsConditionType.Spring)
                            {
                                // A spring is kept only when it has exactly two spheres and at
                                // least one is visible; it is recorded both in the spring list and
                                // with index -1, so the draw code treats all its spheres together.
                                if (gx.spheres.Length == 2 && (gx.spheres[0].Visible || gx.spheres[1].Visible))
                                {
                                    _ps.Add(new PhysicsSpringItem { display = c, gx = gx });
                                    psc.Add(c, new AnchorLocation(Geometry.Point3D.UnDefined, -1, gx));
                                }
                            }
                            else
                            {
                                bool hadAnchor = false;
                                AnchorLocation currentAnchor = AnchorLocation.Empty;
                                Geometry.Point3D anchor = Geometry.Point3D.Origin;

                                // Comparing with true turns a null dictionary into false, so a
                                // first build has no previous anchor.
                                if (screenPhysicsConditions?.TryGetValue(c, out currentAnchor) == true)
                                {
                                    hadAnchor = true;
                                }

                                int inside = 0;
                                int closest = -1;
                                Geometry.Point3D center = Geometry.Point3D.Origin;

                                for (int ix = 0; ix < gx.spheres.Length; ix++)
                                {
                                    ref PcSphere ss = ref gx.spheres[ix];

                                    if (ss.Visible)
                                    {
                                        Geometry.Point3D pt = ss.Anchor;
                                        this.Project(ref pt);

                                        if (rc.Contains((int)pt.X, (int)pt.Y))
                                        {
                                            // A previously chosen anchor that is still visible and
                                            // on screen is kept so the marker stays put; inside
                                            // becomes -1 to skip the centroid search.
                                            if (hadAnchor && currentAnchor.anchor == ss.Anchor)
                                            {
                                                inside = -1;
                                                closest = ix;
                                                anchor = ss.Anchor;
                                                break;
                                            }
                                            else
                                            {
                                                // Otherwise the projected positions of on-screen
                                                // visible spheres are summed to find their screen
                                                // centroid; only X and Y are averaged below and only
                                                // they enter the distance.
                                                center += pt;
                                                inside++;
                                            }
                                        }
                                    }
                                }

                                if (inside > 0)
                                {
                                    center.X /= inside;
                                    center.Y /= inside;
                                    double distSq = double.MaxValue;

                                    // Picks the on-screen sphere nearest that centroid; for points
                                    // (100,100), (300,100), (200,400) the centroid is (200,200),
                                    // the first two tie at squared distance 20000, and the strict
                                    // comparison keeps the earlier index 0.
                                    for (int ix = 0; ix < gx.spheres.Length; ix++)
                                    {
                                        ref PcSphere ss = ref gx.spheres[ix];

                                        if (ss.Visible)
                                        {
                                            Geometry.Point3D pt = ss.Anchor;
                                            this.Project(ref pt);

                                            if (rc.Contains((int)pt.X, (int)pt.Y))
                                            {
                                                double d = (new Vector(pt.X - center.X, pt.Y - center.Y, 0)).MagnitudeSquared;

                                                if (distSq > d)
                                                {
                                                    distSq = d;
                                                    closest = ix;
                                                    anchor = ss.Anchor;
                                                }
                                            }
                                        }
                                    }
                                }

                                // A condition with no visible sphere inside the view gets no
                                // entry, so neither its anchor nor its arrows are drawn.
                                if (closest >= 0)
                                {
                                    psc.Add(c, new AnchorLocation(anchor, closest, gx));
                                }
                            }
                        }
                    }
                }

                // A null array tells DrawArrows to skip DrawSprings altogether.
                if (_ps.Count > 0)
                    screenPhysicsSprings = _ps.ToArray();
                else
                    screenPhysicsSprings = null;

                screenPhysicsConditions = psc;
                // Recording the counter only after the rebuild means the layout is rebuilt again
                // only when the root's counter changes.
                updateScreenPhysicsConditions = root.updatePhysicsGraphicsLayout;
            }
        }

        /// <summary>
        /// Draws cnt instances of mesh, with stream 0 supplying the mesh geometry and stream 1 the
        /// per-instance data from the dynamic buffer, which must already be unlocked.
        /// </summary>
        private static void DrawShapes(Mesh mesh, int cnt)
        {
            Gx.Device.SetVertexBuffer(0, mesh.VertexBuffer, 0, CustomVertex.PositionNormal.StrideSize);
            Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PosDixDiyClrFlipSize.StrideSize);
            Gx.Device.SetIndexBuffer(mesh.IndexBuffer);
            Gx.Device.DrawIndexedTriangleListInstanced(mesh.VertexCount, 0, mesh.FaceCount, cnt);
        }

        /// <summary>
        /// Draws instanced arrow glyphs for every anchored condition twice, first under DepthState3
        /// with BlendStateNoBlendNoWrite and then under DepthState2 with BlendStateDoBlendDoWrite,
        /// before clearing the depth buffer and drawing the springs.
        /// </summary>
        internal void DrawArrows(double pxSize)
        {
            DepthBuffer oldBufferState = this.SetDepthBuffer(DepthBuffer.NoTestNoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState3);
            int rasterizerState = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
            EffectHandle program = Gx.Device.SetProgram(Device.ShaderPhongColoredInstanced);

            this.SetBodyMaterial(Color.White, FinishStyle.Plastic, 50);
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();

            int buffSz = 100;
            GraphicsBufferPosDixDiyClrFlipSize buff = Gx.Device.DynamicPositionNormalColorColorFlipSize;
            // Every arrow instance shares this size of 80 pixel units; the rest of the vertex is
            // refilled per arrow.
            CustomVertex.PosDixDiyClrFlipSize vb = new CustomVertex.PosDixDiyClrFlipSize
            {
                Size = (float)(pxSize * 40.0 * 2.0)
            };

            for (int bPass = 0; bPass < 2; ++bPass)
            {
                int bcnt = 0;
                Mesh bmesh = null;
                Gx.Device.Dynamic.Lock(buffSz, buff);

                foreach (AnchorLocation al in screenPhysicsConditions.Values)
                {
                    if (al.gx.arrows != null)
                    {
                        // Arrows are stored in equal blocks per sphere: with 3 spheres and 6
                        // arrows each sphere owns 2, and the sphere at index 1 owns arrows 2 and
                        // 3.
                        int end = al.index;
                        int cnt = al.gx.arrows.Length / al.gx.spheres.Length;
                        end *= cnt;

                        while (cnt > 0)
                        {
                            ref PcArrow arrow = ref al.gx.arrows[end];
                            Mesh m = GraphicsSceneContext.GetBcShape(arrow.ShapeId, false);

                            if (m != null)
                            {
                                // Instances are batched while consecutive arrows share a mesh; a
                                // change of mesh or a full buffer of 100 unlocks, draws the batch
                                // and relocks before continuing.
                                if ((bmesh != m) || (bcnt >= buffSz))
                                {
                                    if (bmesh != null)
                                    {
                                        Gx.Device.Dynamic.Unlock();
                                        DrawShapes(bmesh, bcnt);
                                        Gx.Device.Dynamic.Lock(buffSz, buff);
                                        bcnt = 0;
                                    }

                                    bmesh = m;
                                }

                                vb.Pos = new Vector3(arrow.Anchor);
                                vb.DiX = new Vector3(arrow.DirX);
                                vb.DiY = new Vector3(arrow.DirY);
                                ColorValue c;
                                // Suppressed arrows use alpha 100 with their suppressed colour;
                                // active ones use alpha 160 with their active colour.
                                if (arrow.IsSuppressed)
                                {
                                    c = ColorValue.FromColorValue(100, arrow.SuppressedColor);
                                }
                                else
                                {
                                    c = ColorValue.FromColorValue(160, arrow.ActiveColor);
                                }
                                vb.Argb = c.Value;
                                vb.Flip = arrow.Flip;
                                buff[bcnt++] = vb;
                            }

                            --cnt;
                            ++end;
                        }
                    }
                }

                // The buffer is always unlocked, but a draw happens only when instances were
                // written, which also guarantees bmesh is set.
                Gx.Device.Dynamic.Unlock();

                if (bcnt > 0)
                    DrawShapes(bmesh, bcnt);

                // These states take effect for the second pass.
                Gx.Device.SetDepthState(Device.DepthState2);
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(program);

            // The depth buffer is cleared and its previous mode restored before the springs are
            // drawn.
            ClearDepthBuffer();
            this.SetDepthBuffer(oldBufferState);

            if (screenPhysicsSprings != null)
            {
                double pxSz = pxSize;

                // When zoomed out below 0.1, springs use a pixel size that keeps growing as zoom
                // drops: at Zoom 0.05 it is 2 × PixelSize × DpiScale instead of the value passed
                // in.
                if (adjustspringSize && this.Zoom < 0.1)
                    pxSz = 0.1 / this.Zoom * this.PixelSize * this.DpiScale;

                DrawSprings(pxSz);
            }

            Gx.Device.SetRenderState(rasterizerState);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Draws every listed spring as an instance of one textured spring mesh, each instance
        /// carrying both endpoints and a colour, in batches of up to 200, and skips the spring that
        /// is currently preselected.
        /// </summary>
        private void DrawSprings(double pxSize)
        {
            Mesh spr = GraphicsSceneContext.Spring;
            int ds = Gx.Device.SetDepthState(Device.DepthState0);
            int NormalBlend = Device.BlendStateDoBlendDoWrite;
            int bs = Gx.Device.SetBlendState(NormalBlend);
            int rss = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
            int ss = Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwMilMalMpl);
            EffectHandle program = Gx.Device.SetProgram(Device.ShaderSpring);
            Texture old = Gx.Device.SetTexture(0, GraphicsDevice.springTexture);

            // The texture V scale is divided by the pixel size and the diameter multiplied by it,
            // so both follow the screen scale chosen by the caller.
            Gx.Device.SetTexScale(new Vector4(huScale, hvScale / pxSize, (float)(hsDiam * pxSize), 0));

            this.SetBodyMaterial(Color.Empty, FinishStyle.None, 0);
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, spr.VertexBuffer, 0, CustomVertex.PositionNormalTextured.StrideSize);
            Gx.Device.SetIndexBuffer(spr.IndexBuffer);

            GraphicsBufferPositionNormalColored instancedBuff = Gx.Device.DynamicPositionNormalColored;
            int buffSz = 200;
            Gx.Device.Dynamic.Lock(buffSz, instancedBuff);
            int instancedCount = 0;
            IEvaluation sel = ((IHasSelection)((IHasRootContext)hostWindow).RootContext).PreselectionHit.TargetEvaluation;

            for (int i = 0; i < screenPhysicsSprings.Length; i++)
            {
                ref PhysicsSpringItem ps = ref screenPhysicsSprings[i];

                // The casts to object force a reference comparison, so only the exact preselected
                // condition is skipped.
                if ((object)ps.display != (object)sel)
                {
                    // Suppressed springs take sColor2 and all others sColor.
                    int c = ps.display.IsSuppressed ? sColor2.Value : sColor.Value;
                    Geometry.Point3D p0 = ps.gx.spheres[0].Anchor;
                    Geometry.Point3D p1 = ps.gx.spheres[1].Anchor;

                    // The buffer is flushed before writing once it holds 200 instances, then
                    // relocked and refilled from zero.
                    if (instancedCount == buffSz)
                    {
                        Gx.Device.Dynamic.Unlock();
                        Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormalColored.StrideSize);
                        Gx.Device.DrawIndexedTriangleListInstanced(spr.VertexCount, 0, spr.FaceCount, instancedCount);
                        instancedCount = 0;
                        Gx.Device.Dynamic.Lock(buffSz, instancedBuff);
                    }

                    instancedBuff[instancedCount++] = new CustomVertex.PositionNormalColored(
                        p0.X, p0.Y, p0.Z, p1.X, p1.Y, p1.Z, c);
                }
            }

            if (instancedCount > 0)
            {
                Gx.Device.Dynamic.Unlock();
                Gx.Device.SetVertexBuffer(1, Gx.Device.Dynamic, 0, CustomVertex.PositionNormalColored.StrideSize);
                Gx.Device.DrawIndexedTriangleListInstanced(spr.VertexCount, 0, spr.FaceCount, instancedCount);
            }

            // The previous texture, program, sampler, rasterizer, blend and depth states are
            // restored in reverse of the order they were set.
            Gx.Device.EndProgram();
            Gx.Device.SetTexture(0, old);
            Gx.Device.SetProgram(program);
            Gx.Device.SetSamplerState(0, ss);
            Gx.Device.SetRenderState(rss);
            Gx.Device.SetBlendState(bs);
            Gx.Device.SetDepthState(ds);
        }
    }
}
