/*
 * Draws the selected or highlighted look of a physics condition in the 3D scene, and builds the
 * cached graphics lists that decide whether a condition has anything to show.
 * DrawConditionSelected takes the condition's PcGraphics from GetGraphics and sizes everything
 * from zoom, pixel size and DPI. It then draws anchor spheres, then either instanced arrow meshes
 * or a spring, then hover badges for the hovered condition and its neighbours in the host window's
 * hit chain. Each GPU pass keeps the device state handles returned by the Set calls and restores
 * them when it ends. TryGetEvals fills gx.activGx and gx.ghostGx only while activGx is null,
 * recording side-one and total counts.
 */
using System.Collections.Generic;
using DxWrapper;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

#pragma warning disable 436
#pragma warning disable 1591
namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, System.IDisposable
    {
        /// <summary>
        /// Draws one physics condition in the given selection style. In highlight style the
        /// preselection hit picks the emphasised contact sphere; in primary style the single
        /// selection point picks it. Sphere, arrow, spring and badge drawing all sit inside the
        /// check that gx.spheres is not null, so a condition without spheres draws nothing here.
        /// </summary>
        internal void DrawConditionSelected(IPhysicsConditionDisplay pc, SelectionStyle selectionStyle)
        {
            GetGraphics(HostWindow, pc, out PcGraphics gx);
            IHostWindow hostWindow = HostWindow;
            bool customColors = selectionStyle.IsHighlightOrCustomHighlight;
            // Above zoom 2 the factor shrinks in proportion, so markers stop growing with zoom.
            // For example, Zoom 4 gives 2 / 4 = 0.5, while any zoom of 2 or less keeps 1.0.
            double zoomFactor = 1.0;
            const double zoomBase = 2;
            if (Zoom > zoomBase)
            {
                zoomFactor = zoomBase / Zoom;
            }
            // Base unit for every radius and size below. For example, PixelSize 0.01, DpiScale 1.5
            // and Zoom 4 give 0.5 * 0.01 * 1.5 = 0.0075.
            double modelSize = zoomFactor * PixelSize * DpiScale;

            // size PC spheres
            Point3D anchor = Point3D.UnDefined;
            // Stays true only for styles that are neither highlight nor primary. It is passed as
            // the select flag of the first sphere pass and of the anchor spheres.
            bool drawSelect = true;
            if (customColors)
            {
                drawSelect = false;
                // In highlight style the anchor is the refined point of the preselection hit. It
                // stays UnDefined when there is no hit or the hit is empty.
                SelectionHit hit = ((IHasSelection)((IHasRootContext)hostWindow).RootContext).PreselectionHit;
                if (hit != null && !hit.IsEmpty)
                    anchor = hit.RefinedPoint;
            }
            else if (selectionStyle.IsPrimary)
            {
                drawSelect = false;
                // In primary style the anchor comes from the single selection point, and only when
                // it carries a refined point.
                SelectionPoint selectionPoint = ((IHasSelection)((IHasRootContext)hostWindow).RootContext).SingleSelectionPoint;
                if (!selectionPoint.IsEmpty)
                {
                    if (selectionPoint.RefinedPoint.HasValue)
                        anchor = selectionPoint.RefinedPoint.Value;
                }
            }

            if (gx.spheres != null)
            {
                Color hc;
                // Picks one of three base colours at alpha 150. Highlight styles use the highlight
                // colours, split by whether the style also counts as primary, secondary or custom;
                // every other style uses the select colour.
                if (customColors && !selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    hc = Color.FromArgb(150, facePrimaryHighlightColor);
                else if (customColors && selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    hc = Color.FromArgb(150, facePrimaryHighlightSelected);
                else
                    hc = Color.FromArgb(150, facePrimarySelectColor);
                // Exact type comparison, so only PhysicsContactRenderItem itself takes the contact
                // path, not a derived type.
                if (pc.GetType() == PhysicsContactRenderItem.type)
                {
                    // First contact pass: every visible sphere, or every sphere in highlight
                    // style, gets a translucent marker of radius 2.2 units.
                    double contactSphereRadius = modelSize * 2.2;
                    foreach (PcSphere sphere in gx.spheres)
                    {
                        if (sphere.Visible || customColors)
                            DrawSphere(sphere.Anchor, contactSphereRadius, hc, DepthBuffer.VisibleToSelect, drawSelect, false, true);
                    }
                    // The second pass reuses the chosen colour at full opacity.
                    hc = Color.FromArgb(255, hc);
                    contactSphereRadius = modelSize * (PcRadius + 0.5);
                    // With a single sphere it always gets the larger marker. With several, only
                    // the sphere equal to the selection or preselection anchor does, and none does
                    // while the anchor is unset.
                    bool drawPhysConSelect = gx.spheres.Length == 1;
                    foreach (PcSphere sphere in gx.spheres)
                    {
                        if (sphere.Visible || customColors)
                        {
                            if (drawPhysConSelect || (anchor.IsSet && anchor == sphere.Anchor))
                                DrawSphere(sphere.Anchor, contactSphereRadius, hc, DepthBuffer.VisptSecsel, true, true, true);
                        }
                    }
                }
                else
                {
                    double lgSphereRadius;
                    double smSphereRadius;
                    // Radii are 5.5 and 4.5 units with anchors shown, 3.5 and 2.5 without. The
                    // outer back-colour sphere is always one unit larger than the coloured inner
                    // one.
                    if (hostWindow.ShowPhysicsConditionsAnchors)
                    {
                        lgSphereRadius = modelSize * 5.5;
                        smSphereRadius = modelSize * 4.5;
                    }
                    else
                    {
                        lgSphereRadius = modelSize * 3.5;
                        smSphereRadius = modelSize * 2.5;
                    }
                    // Anchor spheres are drawn only for conditions listed in
                    // screenPhysicsConditions. The stored location supplies the points, and the
                    // spheres come from its own gx, not from the gx fetched above.
                    if (screenPhysicsConditions != null && screenPhysicsConditions.TryGetValue((IEvaluation)pc, out AnchorLocation anchorLocation))
                    {
                        // A negative index means the whole condition is located, so every visible
                        // sphere of the stored graphics gets the pair. Otherwise only the single
                        // stored anchor point does.
                        if (anchorLocation.index < 0)
                        {
                            for (int i = 0; i < anchorLocation.gx.spheres.Length; i++)
                            {
                                ref PcSphere anchorPoint = ref anchorLocation.gx.spheres[i];
                                if (anchorPoint.Visible || customColors)
                                {
                                    // The outer back-colour sphere at alpha 180 is drawn before
                                    // the inner full-opacity one at the same point.
                                    DrawSphere(anchorPoint.Anchor, lgSphereRadius, Color.FromArgb(180, (Color)PcBackColor), DepthBuffer.VisptSecsel, drawSelect, true, true);
                                    DrawSphere(anchorPoint.Anchor, smSphereRadius, Color.FromArgb(255, hc), DepthBuffer.VisptSecsel, drawSelect, true, true);
                                }
                            }
                        }
                        else
                        {
                            // Same back-colour then inner-colour pair, drawn once at the single
                            // located anchor.
                            DrawSphere(anchorLocation.anchor, lgSphereRadius, Color.FromArgb(180, (Color)PcBackColor), DepthBuffer.VisptSecsel, drawSelect, true, true);
                            DrawSphere(anchorLocation.anchor, smSphereRadius, Color.FromArgb(255, hc), DepthBuffer.VisptSecsel, drawSelect, true, true);
                        }
                    }
                }
                // Arrows take precedence: the spring branch runs only when a condition has no
                // arrows.
                if (gx.arrows != null)
                {
                    // Each Set call returns the previous state handle, which is restored after
                    // EndProgram.
                    int bsInd = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    int dsInd = Gx.Device.SetDepthState(Device.DepthState3);
                    int riInd = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    EffectHandle phInd = Gx.Device.SetProgram(Device.ShaderPhongColoredInstanced);
                    SetBodyMaterial(Color.White, FinishStyle.None, 100);
                    Gx.Device.SetMaterial(material);
                    CustomVertex.PosDixDiyClrFlipSize instVert;
                    instVert = new CustomVertex.PosDixDiyClrFlipSize();
                    // Every arrow instance shares one size of 80 units.
                    instVert.Size = (float)(modelSize * 40 * 2);
                    Gx.Device.BeginProgram();
                    // Instances are batched into the dynamic buffer, up to 100 per lock, and
                    // flushed by DrawShapes.
                    const int dynCntMax = 100;
                    int instaceCount = 0;
                    GraphicsBufferPosDixDiyClrFlipSize dynamic = Gx.Device.DynamicPositionNormalColorColorFlipSize;
                    Gx.Device.Dynamic.Lock(dynCntMax, dynamic);
                    DxWrapper.Mesh prevShape = null;
                    // Arrows are grouped evenly per sphere. For example, 6 arrows over 2 spheres
                    // give 3 arrows per sphere.
                    int countDiv = gx.arrows.Length / gx.spheres.Length;
                    if (screenPhysicsConditions != null && screenPhysicsConditions.TryGetValue((IEvaluation)pc, out AnchorLocation bcLocation))
                    {
                        // Only the arrow group of the located sphere is drawn. For example, index
                        // 1 with 3 arrows per sphere walks arrows 3, 4 and 5.
                        int firstIndex = bcLocation.index;
                        for (int i = 0, j = firstIndex * countDiv; i < countDiv; ++i, ++j)
                        {
                            ref PcArrow anchorArrow = ref gx.arrows[j];
                            BcShapeId arrowId = anchorArrow.ShapeId;
                            // The mesh depends on the arrow's shape id and on the highlight flag.
                            // Arrows without a mesh are skipped.
                            DxWrapper.Mesh mesh = GraphicsSceneContext.GetBcShape(arrowId, customColors);
                            if (mesh != null)
                            {
                                // a draw call for each model
                                if (!ReferenceEquals(prevShape, mesh) || instaceCount >= dynCntMax)
                                {
                                    if (!ReferenceEquals(prevShape, null))
                                    {
                                        Gx.Device.Dynamic.Unlock();
                                        DrawShapes(prevShape, instaceCount);
                                        // The buffer is locked again so the loop can keep writing
                                        // from slot 0.
                                        Gx.Device.Dynamic.Lock(dynCntMax, dynamic);
                                        instaceCount = 0;
                                    }
                                    prevShape = mesh;
                                }
                                instVert.Pos = new DxWrapper.Vector3(anchorArrow.Anchor);
                                instVert.DiX = new DxWrapper.Vector3(anchorArrow.DirX);
                                instVert.DiY = new DxWrapper.Vector3(anchorArrow.DirY);
                                ColorValue argb;
                                // Suppressed arrows use their suppressed colour at alpha 160;
                                // active arrows use their active colour unchanged.
                                if (anchorArrow.IsSuppressed)
                                    argb = ColorValue.FromColorValue(160, anchorArrow.SuppressedColor);
                                else
                                    argb = anchorArrow.ActiveColor;
                                instVert.Argb = argb.Value;
                                instVert.Flip = anchorArrow.Flip;
                                dynamic[instaceCount++] = instVert;
                            }
                        }
                    }

                    // The final unlock is always needed to balance the lock above. The last
                    // partial batch is drawn only when it holds instances.
                    Gx.Device.Dynamic.Unlock();
                    if (instaceCount > 0)
                    {
                        DrawShapes(prevShape, instaceCount);
                    }
                    Gx.Device.EndProgram();
                    // Restores the program, render, depth and blend states saved before the arrow
                    // pass.
                    Gx.Device.SetProgram(phInd);
                    Gx.Device.SetRenderState(riInd);
                    Gx.Device.SetDepthState(dsInd);
                    Gx.Device.SetBlendState(bsInd);
                }
                else if (pc.PhysicsConditionType == PhysicsConditionType.Spring)
                {
                    DxWrapper.Mesh springMesh = GraphicsSceneContext.Spring;
                    int dsInd = Gx.Device.SetDepthState(Device.DepthState0);
                    int bsInd = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    int riInd = Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
                    int ssInd = Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwMilMalMpl);
                    EffectHandle phInd = Gx.Device.SetProgram(Device.ShaderSpring);
                    Texture texInd = Gx.Device.SetTexture(0, GraphicsDevice.springTexture);
                    Vector4 modelScale;
                    // Highlight style widens the diameter term from hsDiam + 2 to hsDiam + 4
                    // units. The V scale is divided by modelSize in both cases.
                    if (customColors)
                        modelScale = new Vector4(huScale, hvScale / modelSize, (float)((hsDiam + 4) * modelSize), 0);
                    else
                        modelScale = new Vector4(huScale, hvScale / modelSize, (float)((hsDiam + 2) * modelSize), 0);
                    Gx.Device.SetTexScale(modelScale);
                    SetBodyMaterial(Color.Empty, FinishStyle.None, 0);
                    Gx.Device.SetMaterial(material);

                    Gx.Device.BeginProgram();
                    Gx.Device.SetVertexBuffer(0, springMesh.VertexBuffer, 0, CustomVertex.PositionNormalTextured.StrideSize);
                    Gx.Device.SetIndexBuffer(springMesh.IndexBuffer);
                    GraphicsBufferPositionNormalColored dynamicPosNrmClr2 = Gx.Device.DynamicPositionNormalColored;
                    // Two instance slots hold the same vertex, which packs both end points, p0 as
                    // position and p1 as normal, with the colour chosen by the suppressed flag.
                    Gx.Device.DynamicSmall.Lock(2, dynamicPosNrmClr2);
                    int argb = pc.IsSuppressed ? sColor2.Value : sColor.Value;
                    Point3D p0 = gx.spheres[0].Anchor;
                    Point3D p1 = gx.spheres[1].Anchor;
                    CustomVertex.PositionNormalColored customVertexSE = new CustomVertex.PositionNormalColored(p0.X, p0.Y, p0.Z, p1.X, p1.Y, p1.Z, argb);
                    dynamicPosNrmClr2[0] = customVertexSE;
                    dynamicPosNrmClr2[1] = customVertexSE;
                    Gx.Device.DynamicSmall.Unlock();
                    Gx.Device.SetVertexBuffer(1, Gx.Device.DynamicSmall, 0, CustomVertex.PositionNormalColored.StrideSize);

                    // The spring is drawn twice with opposite cull windings, counter-clockwise
                    // culled first and clockwise second, so each winding gets its own pass in a
                    // fixed order. The render state set in between is undone by the riInd restore
                    // below.
                    Gx.Device.DrawIndexedTriangleListInstanced(springMesh.VertexCount, 0, springMesh.FaceCount, 2);
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    Gx.Device.DrawIndexedTriangleListInstanced(springMesh.VertexCount, 0, springMesh.FaceCount, 2);
                    Gx.Device.EndProgram();

                    // Restores texture, program, sampler, render, blend and depth states saved
                    // before the spring pass.
                    Gx.Device.SetTexture(0, texInd);
                    Gx.Device.SetProgram(phInd);
                    Gx.Device.SetSamplerState(0, ssInd);
                    Gx.Device.SetRenderState(riInd);
                    Gx.Device.SetBlendState(bsInd);
                    Gx.Device.SetDepthState(dsInd);
                }

                // badges of the hovered condition and of the conditions stacked with it
                SelectionHit currentHit = CurrentHit;
                // Badges appear only when they are enabled, the current hit targets this very
                // condition, screen conditions exist and the view is not being manipulated.
                if (hostWindow.ShowPhysicsConditionsBadges && ReferenceEquals(currentHit.Target, pc) && screenPhysicsConditions != null && hostWindow.ViewManipulation == ViewManipulation.None)
                {
                    bool isFirst = false;
                    IPhysicsConditionDisplay firstBadge;
                    IPhysicsConditionDisplay secondBadge = null;
                    IPhysicsConditionDisplay thirdBadge = null;
                    IPhysicsConditionDisplay rootCondition;
                    // If nothing comes before the current hit, this condition is the first badge
                    // and the next hit is the second. Otherwise the previous hit is first, this
                    // one second and the next third. At most three badges are shown.
                    SelectionHit nextHit = hostWindow.GetNextHit(currentHit);
                    SelectionHit previousHit = hostWindow.GetPreviousHit(currentHit);
                    Point3D badgeAnchor = currentHit.RefinedPoint;
                    if (previousHit.IsEmpty)
                    {
                        firstBadge = pc;
                        rootCondition = pc;
                        isFirst = true;
                        if (!nextHit.IsEmpty)
                            secondBadge = nextHit.Target as IPhysicsConditionDisplay;
                    }
                    else
                    {
                        firstBadge = previousHit.Target as IPhysicsConditionDisplay;
                        secondBadge = pc;
                        if (!nextHit.IsEmpty)
                            thirdBadge = nextHit.Target as IPhysicsConditionDisplay;
                        // The walk back along the hit chain finds the root condition and moves the
                        // badge anchor to the earliest hit's refined point. The badge list itself
                        // keeps only the immediate neighbours.
                        badgeAnchor = previousHit.RefinedPoint;
                        rootCondition = firstBadge;
                        previousHit = hostWindow.GetPreviousHit(previousHit);
                        while (!previousHit.IsEmpty)
                        {
                            rootCondition = previousHit.Target as IPhysicsConditionDisplay;
                            badgeAnchor = previousHit.RefinedPoint;
                            previousHit = hostWindow.GetPreviousHit(previousHit);
                        }
                    }

                    // Nothing is drawn unless the root condition is listed in
                    // screenPhysicsConditions.
                    if (rootCondition != null && screenPhysicsConditions.ContainsKey((IEvaluation)rootCondition))
                    {
                        int vertexCount = 0;
                        GraphicsBufferPositionTextured badgeVertices = Gx.Device.DynamicPositionTextured;
                        // 18 vertices: three badges of two triangles, six vertices each.
                        Gx.Device.DynamicSmall.Lock(18, badgeVertices);
                        const float vTop = 0f;
                        const float vBottom = 0.75f;
                        var projectionInverse = ProjectionInverse;
                        Direction dirX = projectionInverse.DirX;
                        Direction dirY = projectionInverse.DirY;
                        Point3D badgeCenter = badgeAnchor;
                        // One screen pixel in world units at the anchor, scaled for DPI. The row
                        // starts 34 pixels along screen X and 24 pixels against screen Y from the
                        // anchor.
                        double badgePixel = GetPixelSize(badgeCenter) * DpiScale;
                        badgeCenter += (dirX * 34 - dirY * 24) * badgePixel;
                        foreach (IPhysicsConditionDisplay badge in new[] { firstBadge, secondBadge, thirdBadge })
                        {
                            if (badge == null)
                                continue;
                            int badgeType = (int)badge.PhysicsConditionType;
                            // A half size of 24 pixels makes each badge 48 pixels square.
                            // Advancing 40 pixels per badge makes neighbours overlap by 8 pixels.
                            double halfSize = badgePixel * 24;
                            Point3D left = badgeCenter - dirX * halfSize;
                            Point3D topLeft = left + dirY * halfSize;
                            Point3D bottomLeft = left - dirY * halfSize;
                            Point3D right = badgeCenter + dirX * halfSize;
                            Point3D bottomRight = right - dirY * halfSize;
                            Point3D topRight = right + dirY * halfSize;
                            // Each condition type owns a 96-texel column of a 4096-texel-wide
                            // atlas. For example, type 3 maps U from 288/4096 = 0.0703 to 384/4096
                            // = 0.09375, and V spans 0 to 0.75.
                            float uLeft = badgeType * 96 / 4096f;
                            float uRight = (badgeType + 1) * 96 / 4096f;
                            // Two triangles per badge: top-left, bottom-left, bottom-right, then
                            // bottom-right, top-right, top-left.
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(topLeft, uLeft, vTop);
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(bottomLeft, uLeft, vBottom);
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(bottomRight, uRight, vBottom);
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(bottomRight, uRight, vBottom);
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(topRight, uRight, vTop);
                            badgeVertices[vertexCount++] = new CustomVertex.PositionTextured(topLeft, uLeft, vTop);
                            // Null badges are skipped and add no vertices, so later badges move
                            // down into the free slots.
                            badgeCenter += dirX * badgePixel * 40;
                        }
                        Gx.Device.DynamicSmall.Unlock();

                        if (vertexCount > 0)
                        {
                            // The atlas variant follows background brightness: dark below 0.4,
                            // medium below 0.9, light otherwise.
                            Texture markers = backgroundFillColorBrightness < 0.4f ? GraphicsSceneContext.physicsMarkersDark
                                : backgroundFillColorBrightness < 0.9f ? GraphicsSceneContext.physicsMarkersMedium
                                : GraphicsSceneContext.physicsMarkersLight;
                            int dsInd = Gx.Device.SetDepthState(Device.DepthState0);
                            int bsInd = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                            int ssInd = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
                            EffectHandle phInd = Gx.Device.SetProgram(Device.ShaderRefImage);
                            Texture texInd = Gx.Device.SetTexture(0, markers);
                            // The current alpha scale is read here so it can be put back after the
                            // badge draws.
                            float alphaScale = Gx.Device.AlphaScale;
                            Gx.Device.BeginProgram();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionTextured.StrideSize);
                            // Offsets 0, 6 and 12 start the first, second and third badge. The
                            // hovered condition's badge, slot 0 when it is first and slot 6
                            // otherwise, is drawn last at 0.65, after the others at 0.3, so it
                            // lies on top.
                            if (isFirst)
                            {
                                if (vertexCount > 6)
                                {
                                    Gx.Device.SetAlphaScale(0.3f);
                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 6, 6);
                                    if (vertexCount > 12)
                                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 12, 6);
                                }
                                Gx.Device.SetAlphaScale(0.65f);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
                            }
                            else
                            {
                                Gx.Device.SetAlphaScale(0.3f);
                                Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 6);
                                if (vertexCount > 12)
                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 12, 6);
                                if (vertexCount > 6)
                                {
                                    Gx.Device.SetAlphaScale(0.65f);
                                    Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 6, 6);
                                }
                            }
                            Gx.Device.EndProgram();
                            // Restores the alpha scale read before the pass, then the texture,
                            // sampler, program, depth and blend states.
                            Gx.Device.SetAlphaScale(alphaScale);
                            Gx.Device.SetTexture(0, texInd);
                            Gx.Device.SetSamplerState(0, ssInd);
                            Gx.Device.SetProgram(phInd);
                            Gx.Device.SetDepthState(dsInd);
                            Gx.Device.SetBlendState(bsInd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the condition's graphics lists once and caches them in gx. Once activGx is
        /// non-null, later calls skip the build and ignore scene and allContacts. Returns true only
        /// when at least one active item exists.
        /// </summary>
        internal static bool TryGetEvals(GraphicsScene scene, IPhysicsConditionDisplay pc, Dictionary<IPhysicsConditionDisplay, IPhysicsConditionDisplay[]> allContacts, PcGraphics gx)
        {
            if (gx.activGx == null)
            {
                // hiddenFaces stays null when the host window has no entry; it is passed on as is.
                GraphicsSceneContext.HiddenFacesInternal.TryGetValue(scene.hostWindow, out Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces);
                // The face and edge sets carry over from the active call to the ghost call within
                // a side and are cleared before side two, so each side starts empty.
                HashSet<INominalFace> prevFaces = new HashSet<INominalFace>();
                HashSet<INominalEdge> prevEdges = new HashSet<INominalEdge>();
                List<PhysicsGxItem> activGx = new List<PhysicsGxItem>();
                List<PhysicsGxItem> ghostGx = new List<PhysicsGxItem>();

                // Conditions with location pairs are built side by side. A null or empty
                // LocationPairs falls through to the plain location evaluations.
                if (pc.LocationPairs?.Count > 0)
                {
                    IPhysicsConditionDisplay[] otherContacts = null;
                    if (allContacts != null)
                        allContacts.TryGetValue(pc, out otherContacts);

                    IEnumerable<IEvaluation> evals = GetSide1Evals(pc);
                    GetGraphics(scene, gx, evals, prevFaces, prevEdges, hiddenFaces, activGx);
                    // activOne marks where side one ends in activGx, and activAll below marks the
                    // total. For example, 3 side-one items and 2 side-two items give activOne 3
                    // and activAll 5.
                    gx.activOne = activGx.Count;
                    // Ghost items come from the other contacts paired with this one in
                    // allContacts. ghostOne and ghostAll are left untouched when there are none.
                    if (otherContacts != null)
                    {
                        evals = GetSide1Evals(otherContacts);
                        GetGraphics(scene, gx, evals, prevFaces, prevEdges, hiddenFaces, ghostGx);
                        gx.ghostOne = ghostGx.Count;
                    }

                    prevFaces.Clear();
                    prevEdges.Clear();
                    evals = GetSide2Evals(pc);
                    GetGraphics(scene, gx, evals, prevFaces, prevEdges, hiddenFaces, activGx);
                    if (otherContacts != null)
                    {
                        evals = GetSide2Evals(otherContacts);
                        GetGraphics(scene, gx, evals, prevFaces, prevEdges, hiddenFaces, ghostGx);
                        gx.ghostAll = ghostGx.Count;
                    }
                }
                else
                {
                    IEnumerable<IEvaluation> evals = GetLocationsEvals(pc);
                    GetGraphics(scene, gx, evals, prevFaces, prevEdges, hiddenFaces, activGx);
                }
                gx.activAll = activGx.Count;

                // An empty result still stores a shared empty array, so activGx is no longer null
                // and the build does not run again.
                if (activGx.Count > 0)
                    gx.activGx = activGx.ToArray();
                else
                    gx.activGx = Collections.EmptyArray<PhysicsGxItem>.Default;

                // ghostGx is assigned only when items were found; otherwise it keeps its earlier
                // value.
                if (ghostGx.Count > 0)
                    gx.ghostGx = ghostGx.ToArray();
            }

            return gx.activGx.Length != 0;
        }
    }
}
