/*
 * Draws on-screen feedback for one picked mesh point and draws a mesh with an angle-based shader.
 * DrawMeshPoint looks up the mesh's display and derives a contrasting colour from the mesh's
 * appearance. It then takes one of two paths. An edge hit that carries a polyline is drawn as
 * stacked thick lines. Any other hit goes through a shader pass for fill and outline, then edge
 * lines and a marker at the hit point. Blend, depth, render state, texture, shader program and the
 * transform stack are set for each pass and put back afterwards; RenderMeshCurvature does the same
 * around its single mesh draw.
 */
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Geometry;
using OblaLio.Modeler;
using WindowsColor = System.Windows.Media.Color;
using WindowsColors = System.Windows.Media.Colors;
using WindowsPoint = System.Windows.Point;


namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed
    {
        /// <summary>
        /// transFromMaster is an extra transform for the drawing; the mesh's own master transform
        /// is folded into it below. Only the non-edge path applies it, while the edge path uses the
        /// transform of the view occurrence instead. A mesh with no registered display returns
        /// before any device state is changed.
        /// </summary>
        internal void DrawMeshPoint(IMeshPoint meshPoint, MeshPointDisplay meshPointDisplay, Matrix transFromMaster, SelectionStyle selectionStyle)
        {
            var mesh = meshPoint.Parent;
            var meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
            if (meshDisplay == null)
                return;

            // Switches the mesh highlight shader to the mesh colour scheme. The final line resets
            // it to the scene's HighlightColorScheme. Every path after this point reaches that
            // reset; only the early return above skips it, and it runs before this line.
            graphicsDevice.UpdateMeshHighLightShader(meshHighlightColorScheme);
            // Builds the display's device resources before any pass below draws from them.
            meshDisplay.EnsureGraphics();

            // Hit data (P0..P2, Poly, HitPoint, Code) is read from the master occurrence, so it
            // lies in master coordinates, which is why transforms are pushed before drawing.
            var masterPoint = Occurrence.GetMaster(meshPoint);
            MeshHitInfoInternal info = masterPoint.MeshHitInfoInternal;

            var mm = mesh.MasterTransform;
            // The multiply is skipped for an identity master transform; the product keeps
            // transFromMaster on the left.
            if (!mm.IsIdentity)
            {
                transFromMaster *= mm;
            }
            // The previous blend state is kept and restored at the very end of the method, after
            // both paths.
            int lastBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // Direct cast, so a HostWindow that does not implement IHasVisualOverrideProvider
            // throws InvalidCastException here.
            var overridesProvider = ((IHasVisualOverrideProvider)(this.HostWindow)).VisualOverrides;
            var color = AppearanceHelper.GetColor(mesh, overridesProvider);
            // The bitwise NOT flips all 32 ARGB bits, alpha included: opaque red 0xFFFF0000
            // becomes 0x0000FFFF, a fully transparent cyan. That is why the next step rebuilds the
            // colour with alpha 255.
            var color2 = System.Drawing.Color.FromArgb(~color.ToArgb());  // mask highlight color based on face color

            // to display the selected face / edge / vertex, we draw a set of polygons (with backface culling disabled)
            var hls2 = (ColorHls)System.Drawing.Color.FromArgb(255, color2);
            // The hue is rotated a further 180 degrees, and converting hls2 back to a Color makes
            // the result the working contrast colour color2.
            hls2.Hue += 180;
            color2 = hls2;

            // Comes from the host's next selection type, not from selectionStyle, and only picks
            // between primary and secondary colours further down.
            bool isSecondary = (HostWindow.NextSelectionType & SelectionType.Secondary) != 0;

            // Needs both the Edge code and a polyline; an Edge hit without Poly falls through to
            // the general path below.
            if (info.Code == MeshPointCode.Edge && info.Poly != null)
            {
                // thick polyline instead of open edges

                hls2.Saturation = 0.85f;
                hls2.Light = 0.75f;

                double height = -7;
                double height0 = 0;
                // The default alpha is 70 in 2D section mode and 150 otherwise. Either highlight
                // style replaces it, along with both heights; a non-highlight style keeps height0
                // at 0.
                int alpha = HostWindow.SectionMode == SectionMode.Section2D ? 70 : 150;

                if (selectionStyle.IsHighlight)
                {
                    // Primary highlight: base line at -7, edge at -2, alpha 120. Secondary
                    // highlight: base at -3, edge at -2, alpha 200.
                    if (selectionStyle.IsPrimary)
                    {
                        height0 = -2;
                        height = -7;
                        alpha = 120;
                    }
                    else
                    {
                        height0 = -2;
                        height = -3;
                        alpha = 200;
                    }
                }

                bool pushed = false;
                // The transform is used only when the point is an occurrence whose first path
                // entry is an IAbstractView and whose source occurrence is an ITransformOcc. The
                // pushed flag makes the pop match the push.
                if (meshPoint is IOccurrence occ && occ.PathToMaster[0] is IAbstractView)
                {
                    if (occ.PathToMaster[0].SourceOccurrence is ITransformOcc transform)
                    {
                        var matrix = transform.TransformFromMaster;
                        PushTransform();
                        AddTransform(matrix);
                        pushed = true;
                    }
                }

                // The base line is queued first and the highlighted edge second, both inside one
                // Begin/End bracket.
                Gx.Device.BeginThickLine(false, false, false);
                Gx.Device.DrawThickPolyLine(info.Poly, height, Color.FromArgb(180, hls2)); // underlying base line
                Gx.Device.DrawThickPolyLine(info.Poly, height0, Color.FromArgb(alpha, color2)); // highlighted edge
                Gx.Device.EndThickLine();

                if (pushed)
                {
                    PopTransform();
                }
            }
            else
            {
                // Alpha 200 over color2. It is used for the plain edge line and the face outline
                // in the marker section, and for the guide shapes.
                var highlightColor = Color.FromArgb(200, color2);
                float highlightScale = 1;

                float fillAlpha;
                float outlineAlpha;
                var overlay = HostWindow.GetOverlayAppearance(mesh);
                // An overlay's explicit fill style wins over the mesh's own fill style. Here it
                // only decides whether an Ambient fill suppresses the edge render state.
                FillStyle fillStyle = overlay != null && overlay.FillStyle != null ? overlay.FillStyle.Value : AppearanceHelper.GetFillStyle(mesh);
                var secondaryAlternativeColor = Color.Empty;

                Texture texture;
                // When the setting is on, an extra fill pass with no depth test lets hidden parts
                // show through. The marker lines also keep the current depth state instead of
                // switching to the biased, depth-tested one.
                var showMeshSelectionOccluded = UserSettings.Default.ShowMeshSelectionOccluded;
                var showLights = true;

                bool useHighLight = false;
                float spotScale = 0.0f;
                var isSpotEnabled = false;
                // Decision table: face highlight or a custom highlight uses the highlight shader.
                // Spotlight mode turns on the spot shader, and uses the highlight shader only for
                // highlight-only styles. Otherwise a style that is not primary, secondary or
                // custom uses the highlight shader and sets showLights false, which skips the
                // whole shaded pass.
                if (selectionStyle.IsHighlightOrCustomHighlight)
                {
                    if (HostWindow.IsShowFaceHighlightEnabled || selectionStyle.IsCustomHighlight)
                    {
                        useHighLight = true;
                    }
                    else if (HostWindow.IsShowFaceSpotlightEnabled)
                    {
                        if (selectionStyle.IsHighlightOnly)
                        {
                            useHighLight = true;
                        }
                        isSpotEnabled = true;
                    }
                    else if (!selectionStyle.IsPrimaryOrSecondaryOrCustom)
                    {
                        // skip mesh parts
                        useHighLight = true;
                        showLights = false;
                    }

                    // The spot size is 45 only for a highlighted facet in spotlight mode; in every
                    // other case 0 is passed to SetSpotSize.
                    if (HostWindow.IsShowFaceSpotlightEnabled && selectionStyle.IsHighlight && info.Code == MeshPointCode.Facet)
                    {
                        spotScale = 45;
                    }
                }
                // Pushed here and popped near the end of the path under the same condition.
                // transFromMaster is not reassigned in between, so the push and the pop stay
                // paired.
                if (!transFromMaster.IsIdentity)
                {
                    PushTransform();
                    AddTransform(transFromMaster);
                }
                // The depth state is captured before any pass changes it and restored after the
                // shaded pass and after each two-pass line draw.
                int lastDepthState = Gx.Device.DepthState;
                EffectHandle shader;
                // Theme colouring takes fixed theme colours. The other scheme derives colours from
                // the mesh or overlay colour further down. Every branch assigns shader, texture,
                // fillAlpha and outlineAlpha, because these locals have no initial value.
                if (meshHighlightColorScheme == HighlightColorScheme.Theme)
                {
                    if (useHighLight)
                    {
                        // With AlphaScale 1, highlightScale is 0.5, giving fill 0.3 and outline
                        // 0.4 in the plain highlight branch. The primary/secondary branch ignores
                        // the scale and uses 0.4 and 0.6.
                        highlightScale = 0.5f * selectionStyle.AlphaScale;
                        if (selectionStyle.IsPrimaryOrSecondary)
                        {
                            // Changed preselection picks the highlight-select colours, shader and
                            // texture; otherwise the plain select set is used.
                            if (this.IsPreselectionChanged)
                            {
                                if (selectionStyle.IsPrimary)
                                    color = meshPrimaryHighlightSelected;
                                else
                                    color = meshSecondaryHighlightSelected;
                                shader = graphicsDevice.ShaderMeshHighLightSelect;
                                texture = GraphicsDevice.MeshHighLightSelectTexture;
                            }
                            else
                            {
                                if (selectionStyle.IsPrimary)
                                    color = meshPrimarySelectColor;
                                else
                                    color = meshSecondarySelectColor;
                                shader = graphicsDevice.ShaderMeshSelect;
                                texture = GraphicsDevice.MeshSelectTexture;
                            }
                            fillAlpha = 0.4f;
                            outlineAlpha = 0.6f;
                        }
                        else
                        {
                            if (isSecondary)
                                color = meshSecondaryHighlightColor;
                            else
                                color = meshPrimaryHighlightColor;
                            shader = isSpotEnabled ? graphicsDevice.ShaderMeshHighLightSpot : graphicsDevice.ShaderMeshHighLight;
                            texture = GraphicsDevice.MeshHighLightTexture;
                            fillAlpha = highlightScale * 0.6f;
                            outlineAlpha = highlightScale * 0.8f;
                        }
                    }
                    else
                    {
                        if (selectionStyle.IsSecondary)
                            color = meshSecondarySelectColor;
                        else
                            color = meshPrimarySelectColor;
                        // Styles selected by parent get the spot shader; all others get the select
                        // shader.
                        shader = selectionStyle.IsByParent ? graphicsDevice.ShaderMeshHighLightSpot : graphicsDevice.ShaderMeshSelect;
                        texture = GraphicsDevice.MeshSelectTexture;
                        fillAlpha = 0.4f;
                        outlineAlpha = 0.6f;
                    }
                }
                else
                {
                    if (useHighLight)
                    {
                        // Here highlightScale starts at 1, so fill is 0.6 and outline 0.8 times
                        // AlphaScale, twice the Theme values.
                        highlightScale *= selectionStyle.AlphaScale;
                        if (selectionStyle.IsPrimaryOrSecondary && this.IsPreselectionChanged)
                        {
                            shader = graphicsDevice.ShaderMeshHighLightSelect;
                            texture = GraphicsDevice.MeshHighLightSelectTexture;
                        }
                        else
                        {
                            shader = isSpotEnabled ? graphicsDevice.ShaderMeshHighLightSpot : graphicsDevice.ShaderMeshHighLight;
                            texture = GraphicsDevice.MeshHighLightTexture;
                        }
                        fillAlpha = highlightScale * 0.6f;
                        outlineAlpha = highlightScale * 0.8f;
                    }
                    else
                    {
                        shader = selectionStyle.IsByParent ? graphicsDevice.ShaderMeshHighLightSpot : graphicsDevice.ShaderMeshSelect;
                        texture = GraphicsDevice.MeshSelectTexture;
                        fillAlpha = 0.4f;
                        outlineAlpha = 0.6f;
                    }
                    // Secondary selection uses a fixed light/dark pair; primary selection derives
                    // the pair from the mesh or overlay colour.
                    if (isSecondary || selectionStyle.IsSecondary)
                    {
                        color = secondarySelectionColorLight;
                        secondaryAlternativeColor = secondarySelectionColorDark;
                    }
                    else
                    {
                        // Here overlay may be null, in which case the mesh colour is kept as it
                        // is.
                        color = overlay != null ? overlay.ResolveColor(color) : color;
                        // A near-grey colour (saturation under 0.0001) keeps its saturation and
                        // gets hue 120; any other colour is pushed to full saturation. One hue
                        // then yields two lightnesses, 0.85 for the main colour and 0.2 for the
                        // alternative.
                        ColorHls hls = (ColorHls)color;
                        if (hls.Saturation < 0.0001) 
                        { 
                            hls.Hue = 120; 
                        }
                        else 
                        { 
                            hls.Saturation = 1; 
                        }
                        hls.Light = 0.85f;
                        // System.Drawing.Color is a struct, so the converted value is captured
                        // here before Light is changed to 0.2 for the alternative colour.
                        color = hls;
                        hls.Light = 0.2f;
                        secondaryAlternativeColor = hls;
                    }
                }

                if (showLights)
                {
                    // Edges count as shown when any mesh edge option is on and the fill is not
                    // Ambient. They switch to a depth-biased, no-cull render state, which is reset
                    // to default after the shaded pass.
                    var showEdges = (HostWindow.EdgeDisplayOptions.ShowMeshEdges || HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges || HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges)
                        && fillStyle != FillStyle.Ambient;
                    if (showEdges)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                    }
                    // face
                    if (info.Code > MeshPointCode.Zero && info.Code < MeshPointCode.Edge)
                    {
                        fillAlpha *= 0.4f;
                        outlineAlpha *= 0.4f;
                    }
                    // Both calls return the previous shader and texture, and these overwrite the
                    // locals. The locals then hold the old state, which is put back after
                    // EndProgram.
                    shader = SetHighLightShader(shader, color, secondaryAlternativeColor);
                    texture = Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetSpotSize(spotScale);
                    var gbp = Gx.Device.DynamicPosition;
                    // Codes below Edge draw the single hit triangle P0, P1, P2 from the small
                    // dynamic buffer bound to stream 0. Other codes let meshPointDisplay prepare
                    // its facets; when it is null, this pass draws nothing.
                    if (info.Code < MeshPointCode.Edge)
                    {
                        Gx.Device.DynamicSmall.Lock(3, gbp);
                        gbp[0] = new CustomVertex.PositionOnly(info.P0);
                        gbp[1] = new CustomVertex.PositionOnly(info.P1);
                        gbp[2] = new CustomVertex.PositionOnly(info.P2);
                        Gx.Device.DynamicSmall.Unlock();
                        Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionOnly.StrideSize);
                    }
                    else
                    {
                        meshPointDisplay?.EnsureGraphics(meshDisplay, masterPoint);
                    }
                    Gx.Device.BeginProgram();
                    if (showMeshSelectionOccluded)
                    {
                        // frontColor and backColor are fields, and only their W component is
                        // overwritten. After the method they keep outlineAlpha.
                        frontColor.W = fillAlpha;
                        backColor.W = fillAlpha;
                        Gx.Device.SetHighlightParams(frontColor, backColor);
                        Gx.Device.SetDepthState(Device.DepthState0);  // no depth test
                        if (info.Code < MeshPointCode.Edge)
                            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 3);
                        else
                        {
                            meshPointDisplay?.DrawFacets();
                        }
                    }

                    // The depth-tested pass runs on every shaded draw. With the occluded setting,
                    // visible parts get both layers and hidden parts only the fill layer.
                    frontColor.W = outlineAlpha;
                    backColor.W = outlineAlpha;
                    Gx.Device.SetHighlightParams(frontColor, backColor);
                    Gx.Device.SetDepthState(Device.DepthState2);  // standard depth test
                    if (info.Code < MeshPointCode.Edge)
                        Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, 3);
                    else
                    {
                        meshPointDisplay?.DrawFacets();
                    }
                    Gx.Device.EndProgram();

                    Gx.Device.SetTexture(0, texture);
                    Gx.Device.SetProgram(shader);

                    if (showEdges)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateDefault);
                    }
                    // The display's edges are drawn twice: first with depth testing off at lower
                    // opacity, then with the biased render state and depth testing. FlushThickLine
                    // sends queued lines before each state change, and the previous render state
                    // is restored after the second batch.
                    if (meshPointDisplay?.edges != null)
                    {
                        Gx.Device.BeginThickLine(false, false, false);
                        // An empty style colour falls back to orange.
                        var drawColor = selectionStyle.Color.IsEmpty ? System.Drawing.Color.Orange : selectionStyle.Color;
                        Gx.Device.SetDepthState(Device.DepthState0);
                        // always display at first
                        Gx.Device.DrawThickLines(meshPointDisplay.edges, -5, Color.FromArgb(150, drawColor), 0, 1);
                        Gx.Device.DrawThickLines(meshPointDisplay.edges, -2, Color.FromArgb(100, Color.Black), 0, 1);
                        Gx.Device.FlushThickLine();
                        int lastRenderState1 = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                        Gx.Device.SetDepthState(Device.DepthState2);
                        Gx.Device.DrawThickLines(meshPointDisplay.edges, -5, Color.FromArgb(150, drawColor), 0, 1);
                        Gx.Device.DrawThickLines(meshPointDisplay.edges, -2, Color.FromArgb(150, Color.Black), 0, 1);
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetRenderState(lastRenderState1);
                        Gx.Device.EndThickLine();
                    }
                    Gx.Device.SetDepthState(lastDepthState);
                }

                // The hit-point marker is drawn only when no meshPointDisplay is given.
                if (meshPointDisplay == null)
                {
                    var center = info.HitPoint;
                    // The marker radius is derived from the pixel size at the hit point; the pixel
                    // size itself later scales the inner shape.
                    var size = GetPixelSize(center);
                    var radius = GetCrossSize(size);
                    float height = 0.0f;
                    // Lines are drawn at height -2.5 when mesh edges are shown. The guide hexagon
                    // uses -3 for primary, secondary or custom highlight styles that did not pick
                    // the highlight shader.
                    float height0 = HostWindow.EdgeDisplayOptions.ShowMeshEdges ? -2.5f : 0.0f;
                    if (!useHighLight && selectionStyle.IsPrimaryOrSecondaryOrCustom && selectionStyle.IsHighlight)
                        height = -3;

                    Point3D[] circle = null;
                    Direction u = Direction.Zero;
                    Direction v = Direction.Zero;

                    // shape at intersection point
                    if (info.Distance >= 0 && info.Code < MeshPointCode.Edge && UserSettings.Default.MeshSelectionGranularity != MeshSelectionGranularity.FacesOnly)
                    {
                        var plane = Direction.Zero;

                        if (info.Code < MeshPointCode.Edge)
                        {
                            // The screen Z direction is mapped into master space with the inverse
                            // transform, because drawing happens inside the pushed
                            // transFromMaster. u and v then span a plane facing the viewer.
                            plane = ScreenDirZ;
                            if (!transFromMaster.IsIdentity)
                            {
                                plane = transFromMaster.Inverse * plane;
                            }
                        }
                        u = plane.ArbitraryPerpendicular;
                        v = Direction.Cross(plane, u);
                        // A 6-point polyline (the hexagon) of the derived radius, filled with the
                        // working colour at alpha 150.
                        circle = Circle.GetPolyline(center, u, v, radius, 6);
                        // shadow
                        FillCircle(center, circle, Color.FromArgb(150, color)); // hexagon
                    }
                    Gx.Device.BeginThickLine(false, false, false);
                    // Without the occluded setting, the marker lines are depth tested with a
                    // biased, no-cull render state; both are reset after the lines are flushed.
                    if (!showMeshSelectionOccluded)
                    {
                        Gx.Device.SetDepthState(Device.DepthState2);
                        Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN20Cullnone);
                    }
                    // Segment points come from walking the point's positions. Each of the three
                    // styles below first draws with depth testing off, flushes, then draws again
                    // depth tested with the biased state and restores render and depth state.
                    // Changed preselection gives black outside and the style colour inside. Other
                    // highlights give the style colour outside and white inside. Non-highlights
                    // give the style colour outside and black inside.
                    if (info.Code == MeshPointCode.Segment)
                    {
                        var drawPoints = meshPoint.WalkPositions(false).ToArray();
                        if (drawPoints != null)
                        {
                            // Flushes lines already queued so they draw under the current state
                            // before the depth state is switched.
                            Gx.Device.FlushThickLine();
                            var drawColor = selectionStyle.Color.IsEmpty ? System.Drawing.Color.Orange : selectionStyle.Color;
                            if (selectionStyle.IsHighlight)
                            {
                                if (selectionStyle.IsPrimaryOrSecondary && this.IsPreselectionChanged)
                                {
                                    Gx.Device.SetDepthState(Device.DepthState0);
                                    Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(200, Color.Black));
                                    Gx.Device.DrawThickPolyLine(drawPoints, -4.0, Color.FromArgb(200, drawColor));
                                    Gx.Device.FlushThickLine();
                                    int lastRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                                    Gx.Device.SetDepthState(Device.DepthState2);
                                    Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(255, Color.Black));
                                    Gx.Device.DrawThickPolyLine(drawPoints, -3.0, Color.FromArgb(255, drawColor));
                                    Gx.Device.FlushThickLine();
                                    Gx.Device.SetRenderState(lastRenderState);
                                    Gx.Device.SetDepthState(lastDepthState);
                                }
                                else
                                {
                                    Gx.Device.SetDepthState(Device.DepthState0);
                                    Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(255, drawColor));
                                    Gx.Device.DrawThickPolyLine(drawPoints, -3.0, Color.FromArgb(100, Color.White));
                                    Gx.Device.FlushThickLine();
                                    int lastRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                                    Gx.Device.SetDepthState(Device.DepthState2);
                                    Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(255, drawColor));
                                    Gx.Device.DrawThickPolyLine(drawPoints, -3.0, Color.FromArgb(255, Color.White));
                                    Gx.Device.FlushThickLine();
                                    Gx.Device.SetRenderState(lastRenderState);
                                    Gx.Device.SetDepthState(lastDepthState);
                                }
                            }
                            else
                            {
                                Gx.Device.SetDepthState(Device.DepthState0);
                                Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(255, drawColor));
                                Gx.Device.DrawThickPolyLine(drawPoints, -2.0, Color.FromArgb(100, Color.Black));
                                Gx.Device.FlushThickLine();
                                int lastRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                                Gx.Device.SetDepthState(Device.DepthState2);
                                Gx.Device.DrawThickPolyLine(drawPoints, -5.0, Color.FromArgb(255, drawColor));
                                Gx.Device.DrawThickPolyLine(drawPoints, -2.0, Color.FromArgb(255, Color.Black));
                                Gx.Device.FlushThickLine();
                                Gx.Device.SetRenderState(lastRenderState);
                                Gx.Device.SetDepthState(lastDepthState);
                            }
                        }
                    }
                    // edge - line
                    else if (info.Code >= MeshPointCode.Side && info.Code <= MeshPointCode.Space)
                    {
                        var drawPoints = meshPoint.WalkPositions(false).ToArray();
                        if (drawPoints.Length == 2)
                        {
                            // An explicit style colour gets the two-pass draw; without one, a
                            // single line is drawn in highlightColor under the current state.
                            if (selectionStyle.Color != Color.Empty)
                            {
                                Gx.Device.SetDepthState(Device.DepthState0);
                                Gx.Device.DrawThickLine(drawPoints[0], drawPoints[1], -5.0, Color.FromArgb(255, selectionStyle.Color));
                                Gx.Device.DrawThickLine(drawPoints[0], drawPoints[1], -2.0, Color.FromArgb(100, highlightColor));
                                Gx.Device.FlushThickLine();
                                int lastRenderState = Gx.Device.SetRenderState(Device.RenderStateBiasN4096Slope0Cullnone);
                                Gx.Device.SetDepthState(Device.DepthState2);
                                Gx.Device.DrawThickLine(drawPoints[0], drawPoints[1], -5.0, Color.FromArgb(255, selectionStyle.Color));
                                Gx.Device.DrawThickLine(drawPoints[0], drawPoints[1], -2.0, Color.FromArgb(255, highlightColor));
                                Gx.Device.FlushThickLine();
                                Gx.Device.SetRenderState(lastRenderState);
                                Gx.Device.SetDepthState(lastDepthState);
                            }
                            else
                            {
                                Gx.Device.DrawThickLine(drawPoints[0], drawPoints[1], height0, highlightColor);
                            }
                        }
                    }
                    // face outline
                    else if (info.Code == MeshPointCode.Zero)
                    {
                        Gx.Device.DrawThickLine(info.P0, info.P1, height0, highlightColor);
                        Gx.Device.DrawThickLine(info.P1, info.P2, height0, highlightColor);
                        Gx.Device.DrawThickLine(info.P2, info.P0, height0, highlightColor);
                    }
                    if (!showMeshSelectionOccluded)
                    {
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetRenderState(Device.RenderStateDefault);
                        Gx.Device.SetDepthState(lastDepthState);
                    }
                    // near point / inner circle
                    if (circle != null)
                    {
                        // Draws the hexagon outline, then a 3-point polyline at 1.2 times the
                        // pixel size. It reuses u and v, so both shapes share the viewer-facing
                        // plane.
                        highlightColor = Color.FromArgb(200, highlightColor);
                        // guide circle
                        Gx.Device.DrawThickPolyLine(circle, height, highlightColor);
                        circle = Circle.GetPolyline(center, u, v, size * 1.2, 3);
                        Gx.Device.DrawThickPolyLine(circle, 0, highlightColor);
                    }
                    Gx.Device.EndThickLine();
                }
                // Balances the push made before the shaded pass.
                if (!transFromMaster.IsIdentity)
                {
                    PopTransform();
                }
            }

            Gx.Device.SetBlendState(lastBlendState);
            // Restores the scene-wide highlight shader scheme that was replaced at the start.
            GraphicsDevice.UpdateHighLightShader(HighlightColorScheme);
        }

        /// <summary>
        /// Draws only when the mesh has a display, the STL import type is MeshToMesh and its UV
        /// data is ready. showVertexCurvature then decides whether the mesh is drawn with the angle
        /// shader or only state is set and restored.
        /// </summary>
        public void RenderMeshCurvature(IMesh mesh, int start, bool showVertexCurvature)
        {
            while(true)
            {
                var meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                if (meshDisplay != null)
                {
                    if (UserSettings.Default.FileSettings.Stl.ImportType == STLInputOptions.MeshToMesh && meshDisplay.IsUVReady)
                    {
                        meshDisplay.EnsureGraphics();

                        ITransformOcc transformEntity = mesh as ITransformOcc;
                        bool pushed = false;
                        // Stacking order: the occurrence's own transform is added first, then the
                        // mesh master transform. A single push covers both, and the pushed flag
                        // ensures exactly one pop.
                        if (transformEntity != null && !transformEntity.TransformFromMaster.IsIdentity)
                        {
                            pushed = true;
                            PushTransform();
                            AddTransform(transformEntity.TransformFromMaster);
                        }
                        var m = mesh.MasterTransform;
                        if (!m.IsIdentity)
                        {
                            if(!pushed)
                            {
                                PushTransform();
                                pushed = true;
                            }
                            AddTransform(mesh.MasterTransform);
                        }
                        // Depth testing is forced on and blending with write is enabled; both
                        // previous states are restored after drawing.
                        int lastDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                        int lastBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                        if(showVertexCurvature)
                        {
                            // SetProgram returns the previous program, which is reinstated once
                            // the mesh is drawn.
                            var shader = Gx.Device.SetProgram(Device.ShaderMeshPhongWithAngle);
                            Gx.Device.BeginProgram();
                            meshDisplay.DrawMesh();
                            Gx.Device.EndProgram();
                            Gx.Device.SetProgram(shader);
                        }
                        Gx.Device.SetDepthState(lastDepthState);
                        Gx.Device.SetBlendState(lastBlendState);
                        if (pushed)
                        {
                            PopTransform();
                        }
                    }
                }
                break;
            }
        }

        public void GetMeshCurvatureEdgeRange(IMesh mesh, out double min, out double max)
        {
            min = 0;
            max = 0;
        }

        public void GetMeshCurvatureEdgeRange(IMesh mesh, double a, out int start, out double angle)
        {
            start = 0;
            angle = 0.0;
        }

        public void GetMeshCurvatureEdgeRange(IMesh mesh, double angle, out int start)
        {
            start = 0;
        }

        public Image GetMeshEdgeCurvatureChart(IMesh mesh, System.Drawing.Rectangle clientRect)
        {
            return null;
        }
    }
}
