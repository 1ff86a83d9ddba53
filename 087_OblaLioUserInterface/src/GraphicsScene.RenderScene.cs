/*
 * Draws one frame of a graphics scene in layers. RenderSceneInternal rebuilds the cached images
 * only when the redrawAll or redrawEtc flags ask for it: bodies and background go into
 * offscreenSurface, and that image is copied into offscreenSurface2, where datums, sketches, cross
 * sections and selections are added. RenderScene then copies offscreenSurface2 to the device
 * surface and draws per-frame layers over it: the cosmetic pass, handlers, UI guides, status text,
 * legends, the minimum feature size marker, camera info and debug overlays. The redraw flags, the
 * dimming flags and the selected field are shared between the two methods. For the length of the
 * frame the host part becomes its own ConfigurableRoot, and the old root is put back afterwards.
 * DrawVoxelSizeLabel draws a text label on a filled screen-space quad.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface.DxUI;
using Properties = OblaLio.Properties;
using Vector = OblaLio.Geometry.Vector;
using Matrix = OblaLio.Geometry.Matrix;
using Color = System.Drawing.Color;
using Font = DxWrapper.Font;
using DxWrapper;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for scene implementations, which are the graphical representation of the model featuring the camera view, lights and other graphics.
    /// </summary>
    /// <preliminary />
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region IGraphics Members

        /// <summary>
        /// Builds the frame from the cached offscreen layers first, then adds uncached overlays
        /// directly on the device surface. Later steps draw over earlier ones. The flags only
        /// switch layers on or off and never change the order in which the layers are drawn.
        /// </summary>
        protected virtual void RenderScene(bool drawSelection, bool showUiGuide, bool showToolGraphics, bool showDatums, bool showGrid, bool showWaterMark, bool tryPeriscope)
        {
            // When the host object is not an IPart, the configurable root is neither swapped nor
            // restored.
            IPart part = HostWindow.Object as IPart;
            IConfigurable original = null;
            if (part != null)
            {
                // The saved root is restored at the end of the frame, even when it was null.
                original = part.ConfigurableRoot;
                // For the rest of the frame the part is its own configurable root. The last step
                // of this method puts the saved value back.
                part.ConfigurableRoot = part;
            }

            // Kept in a field because RenderSceneInternal reads it when it decides whether to draw
            // the active datum's display in section view.
            this.showDatumsInternal = showDatums;
            // Refreshed before the cached layers are rebuilt, so the selection passes inside
            // RenderSceneInternal work on the host window's current selection.
            this.SetSelected(HostWindow.Selected);
            HideAnnotationsBehindModel = DetailSettingsHelper.GetSettings(HostWindow.Object).HideAnnotationsBehindModel;
            // Leaves the composed cached image in offscreenSurface2, which the device copy below
            // depends on.
            this.RenderSceneInternal(drawSelection, showToolGraphics, showGrid);

            // The periscope is drawn only when the caller allows it and the host window has it
            // enabled.
            if (tryPeriscope && HostWindow.ShowPeriscope)
            {
                Periscope(drawSelection, showToolGraphics, showGrid);
            }

            // Everything from here on is drawn straight onto the device surface and is not cached,
            // so it is redrawn every frame whether or not the offscreen layers changed. The
            // viewport is set again after the render target changes.
            Gx.Device.CopyColorBuffer(offscreenSurface2, deviceSurface, viewRect);
            Gx.Device.SetRenderTarget(0, deviceSurface);
            Gx.Device.Viewport = viewPort;
            // The cosmetic pass runs every frame, on top of the cached image.
            this.Render(RenderPasses.Cosmetic);

            // A third selection pass for physics items, run only in the mode that IsDisco reports
            // and only when selection drawing is on.
            if (ApplicationHelper.Instance.IsDisco && drawSelection)
            {
                // The cast yields null when the preselection is not a physics condition display.
                // The pass then still runs if the selection holds condition or contact render
                // items.
                IEvaluation hit = hostWindow.RootContext.Preselection as IPhysicsConditionDisplay;
                if (hit != null || hostWindow.Selected.ContainsKey(PhysicsConditionRenderItem.type) || hostWindow.Selected.ContainsKey(PhysicsContactRenderItem.type))
                {
                    //make sure rendering item is up to date
                    CheckUpdatePhysicsGraphicsLayout();
                    // The physics layout is checked before each of the two pass-3 calls, so it may
                    // be checked twice in one frame when both conditions hold.
                    this.DrawSelection(3, ref hit);
                }
                IEvaluation hit2 = hostWindow.RootContext.Preselection as IMarkerCollectionDisplay;
                if (hit2 != null || hostWindow.Selected.ContainsKey(PhysicsMarkerRenderItem.type))
                {
                    //make sure rendering item is up to date
                    CheckUpdatePhysicsGraphicsLayout();
                    this.DrawSelection(3, ref hit2);
                }
            }

            // Loupe scenes skip the host handlers, the window scene graph, the view handlers and
            // the mass principal frame.
            if (!IsLoupe)
            {
                HostWindow.DrawHandlers(this, showToolGraphics);

                DrawWindowSceneGraph();

                if (showToolGraphics)
                {
                    DrawViewHandlers();

                    if (HostWindow.IsShowMassPrincipalFrame)
                    {
                        // The Mass Principal Frame is drawn after DrawViewHandlers so that it is on top of them
                        DrawMassPrincipalFrame(HostWindow.MassPrincipalFrame);
                    }
                }
            }

            // The debug geometry overlays are drawn for the internally selected items.
            if (Session.ShowDebugOptions)
            {
                DebugDrawBoundingBox(this.SelectedInternal);
                DebugDrawNormals(this.SelectedInternal);
                DebugDrawControlPoints(this.SelectedInternal);
                DebugDrawFaceCurves(this.SelectedInternal);
            }

            if (hostWindow.ShowPhysicsMinMaxMarkers)
            {
                SpecialResultsShowPhysicsMinMaxMarkers();
            }

            // The UI guide block covers the spin centre, the view orientation control, the
            // top-left buttons, status text, legends, the minimum feature size marker and camera
            // info. The depth state is switched to DepthState0 partway through and restored at the
            // end of the block.
            if (showUiGuide)
            {
                if (showSpinCenter)
                {
                    DrawSpinCenter(this);
                }

                // The orientation control appears only in the host's active design view, and never
                // while printing.
                if (UserSettings.Default.ShowViewOrientation && this is IDesignScene && HostWindow.ActiveView == this && !IsPrinting)
                {
                    DrawCoordSysCtrl();
                }

                // This is the default status text offset, scaled for DPI. When a connected button
                // or mesher button is drawn, the text is moved right by the button image width
                // plus a scaled 10 and down by a scaled 12 instead.
                var textOffset = new System.Drawing.Point(ApplicationHelper.Instance.ScaleDpiValue(10), ApplicationHelper.Instance.ScaleDpiValue(15));

                if (HostWindow.ShowConnectedButton(this))
                {
                    DrawConnectedButton();
                    textOffset = new System.Drawing.Point(GraphicsSceneContext.ConnectedButtonImage.Width + ApplicationHelper.Instance.ScaleDpiValue(10),
                        ApplicationHelper.Instance.ScaleDpiValue(12));
                }
                else if (HostWindow.GetMesherState(this) != MesherState.Off)
                {
                    //disco mesh controller
                    RenderList renderList = GetRenderList();

                    // The mesher button is drawn only when the render list reports hasAmiMeshing
                    // and overlay mode is off. In overlay mode that flag is passed to the
                    // updateMeshingMode callback instead, if one is set.
                    if (renderList.hasAmiMeshing && (!CommandLine.Instance.ModeOverlay))
                    {
                        DrawMesherButton(HostWindow.GetMesherState(this));

                        textOffset = new System.Drawing.Point(GraphicsSceneContext.MesherPlayButtonImage.Width + ApplicationHelper.Instance.ScaleDpiValue(10),
                            ApplicationHelper.Instance.ScaleDpiValue(12));
                    }

                    if (CommandLine.Instance.ModeOverlay && updateMeshingMode != null)
                    {
                        updateMeshingMode.Invoke(renderList.hasAmiMeshing);
                    }
                }

                // SetDepthState returns the previous state, which is restored after the camera
                // info.
                int oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);

                // Show either the view/selection-dependent status text
                // or the in-progress view/selection projection preview
                string statusText = "";
                // The status text stays empty unless the setting is on, visual debug is off and
                // this is the active scene. When all of these hold, a pending view/selection
                // projection preview shows its tip instead of the view status text.
                if (UserSettings.Default.ShowStatusInView && !GraphicsSceneContext.InVisualDebug && GraphicsSceneContext.ActiveScene == this)
                {
                    if (GraphicsSceneContext.ViewProjPreview != null)
                    {
                        statusText = Properties.Resources.ViewProjPreviewTip;
                    }
                    else
                    {
                        statusText = GraphicsSceneContext.StatusTextView;
                    }


                }
                // The dialog resources are rendered even when the status text is empty. The last
                // argument is the inverse of drawOffScreen.
                DialogResourceManager.Instance.Render(this, statusText, textOffset, !drawOffScreen);

                if (GraphicsSceneContext.SpecialResultsActive)
                {
                    SpecialResultsDrawUI();
                }

                if (hostWindow.ShowZoomLegend && !IsPerspectiveView)
                {
                    DrawZoomLegend();
                }

                if (!IsPerspectiveView && GraphicsSceneContext.SpecialResultsActive && UserSettings.Default.ShowApolloMinimumFeatureSize)
                {
                    DrawSizeLegend();
                }

                // Works out the size of the minimum feature marker under the cursor. When that
                // size ends up zero or negative, nothing is drawn.
                if (hostWindow.IsMinimumFeatureSizeVisible)
                {
                    double size = hostWindow.MinimumFeatureSize;
                    IEvaluation hitTarget = hostWindow.CurrentHit.TargetEvaluation;
                    bool alignToGrid = false;

                    // A positive host size is kept only when the hit is a nominal face or edge, a
                    // mesh or edge point, or a section curve. In that case the marker snaps to a
                    // grid. Any other hit, including none, zeroes the size.
                    if (size > 0)
                    {
                        //discard size if pointing to non-design entities
                        if (hitTarget is INominalFace || hitTarget is INominalEdge ||
                            hitTarget is IMeshPoint || hitTarget is IEdgePoint || hitTarget is ISectionCurve)
                        {
                            alignToGrid = true;
                        }
                        else
                        {
                            size = 0;
                        }
                    }
                    else if (hitTarget != null && hostWindow.PhysicsRootItem != null && hostWindow.PhysicsRootItem.localFidelities != null)
                    {
                        // With no host size, the size comes from a local fidelity registered for
                        // the hit target, or failing that for its parent. The marker then sits on
                        // the hit point without snapping.
                        if (hostWindow.PhysicsRootItem.localFidelities.TryGetValue(hitTarget, out IPhysicsLocalFidelity feature)
                            || hostWindow.PhysicsRootItem.localFidelities.TryGetValue(hitTarget.Parent, out feature))
                            size = feature.GetSize();
                    }

                    if (size > 0)
                    {
                        Point3D target;
                        Point3D point = hostWindow.CurrentHit.RefinedPoint;

                        if (alignToGrid)
                        {
                            // Snaps each coordinate to the centre of its grid cell. For example,
                            // with size 2, X = 3.1 gives floor(1.55) = 1 and then 2 * 1.5 = 3. X =
                            // -0.4 gives floor(-0.2) = -1 and then 2 * -0.5 = -1.
                            double x = Math.Floor(point.X / size);
                            double y = Math.Floor(point.Y / size);
                            double z = Math.Floor(point.Z / size);
                            x = size * (x + 0.5);
                            y = size * (y + 0.5);
                            z = size * (z + 0.5);

                            target = new Point3D(x, y, z);
                        }
                        else
                        {
                            target = point;
                        }

                        // The spot radius shrinks as zoom grows past 2 and is then halved. For
                        // zoom 8 it is 16 / sqrt(4) = 8, then 4. For any zoom up to 2 it is 8.
                        double radius = 16;
                        if (zoom > 2.0)
                            radius /= Math.Sqrt(zoom / 2.0);
                        radius /= 2.0;

                        // The box is drawn only when the size is more than half of pixelSize. The
                        // two DrawBox calls differ only in their tenth argument.
                        if (size > pixelSize / 2.0)
                        {
                            DrawBox(Matrix.Identity, target, size, size, size, Color.FromArgb(100, Color.Red), Color.Empty, DepthBuffer.ZTest, false, false, true);
                            DrawBox(Matrix.Identity, target, size, size, size, Color.FromArgb(100, Color.Red), Color.Empty, DepthBuffer.ZTest, true, false, true);
                        }

                        // A spot is added when the size is below twice radius times pixelSize. For
                        // example, with radius 4 and pixelSize 0.1 the limit is 0.8, so a size of
                        // 0.5 gets both a box and a spot.
                        if (size < radius * pixelSize * 2)
                        {
                            DrawSpot(target, (float)radius, Color.FromArgb(70, Color.Red));
                        }

                        DrawVoxelSizeLabel(target, size);
                    }
                }

                // Camera Information
                if (showCamInfo)
                {
                    // Camera and target are kept in the space that the inverse WorldProjection
                    // maps them to. Distances below are measured between such points.
                    var m = WorldProjection.Inverse;
                    Point3D camera = m * cameraPosition;
                    Point3D target = m * cameraTarget;

                    // The target's projected depth is reused, so that in perspective the screen
                    // edge points are unprojected at the target's depth.
                    Point3D proj = target;
                    Project(ref proj);

                    //renderer.left right bottom top are not used at all, the window is in middle of the view
                    Point3D right = new Point3D(canvasWidth / 2, canvasHeight / 2, 0);

                    // The screen centre at depth 0. It is the reference point for the orthographic
                    // window size.
                    Unproject(ref right);

                    // Compute cone angles in degrees - http://en.wikipedia.org/wiki/Cone#Basic_properties

                    string text;
                    Font font;
                    DrawStringFormat format;
                    Rectangle textRect;

                    // Each angle is twice the arctangent of the half-extent at the target's depth
                    // over the camera-to-target distance, in degrees. A half-extent equal to the
                    // distance gives 2 * 45 = 90.
                    if (IsPerspectiveView)
                    {
                        // Gx.Perspective renderer may not be symetric
                        Point3D c = new Point3D(canvasWidth / 2, 0, proj.Z);
                        Unproject(ref c);
                        // The point at the top centre of the canvas gives the vertical extent,
                        // which is reported as height.
                        double fovHeight = Math.Atan((c - target).Magnitude / (target - camera).Magnitude) * 180 / Math.PI * 2;

                        c = new Point3D(0, canvasHeight / 2, proj.Z);
                        Unproject(ref c);
                        double fovWidth = Math.Atan((c - target).Magnitude / (target - camera).Magnitude) * 180 / Math.PI * 2;

                        text = "width: " + string.Format("{0:F2}", fovWidth) + "°\n"
                            + "height: " + string.Format("{0:F2}", fovHeight) + "°\n"
                            + "zoom: " + string.Format("{0:F5}", this.zoom) + "\n"
                            + "fit: " + string.Format("{0:F5}", this.zoomFit) + "\n"
                            + "scale: " + string.Format("{0:F2}", projection.Scale) + "\n"
                            + "wsize: " + string.Format("{0:F3}", worldScale) + "\n"
                            + "np: " + string.Format("{0:F6}", nearPlane) + "\n"
                            + "fp: " + string.Format("{0:F2}", farPlane);
                    }
                    else
                    {
                        // In orthographic view the work window is twice the distance from the
                        // screen centre to an edge midpoint. The text shows that value multiplied
                        // by 1000.
                        Point3D corner1 = new Point3D(canvasWidth / 2, canvasHeight, 0);
                        Unproject(ref corner1);
                        double workWindowHeight = (corner1 - right).Magnitude * 2;

                        corner1 = new Point3D(canvasWidth, canvasHeight / 2, 0);
                        Unproject(ref corner1);
                        double workWindowWidth = (corner1 - right).Magnitude * 2;

                        text = "width: " + string.Format("{0:F2}", workWindowWidth * 1000) + "\n"
                            + "height: " + string.Format("{0:F2}", workWindowHeight * 1000) + "\n"
                            + "zoom: " + string.Format("{0:F5}", this.zoom) + "\n"
                            + "fit: " + string.Format("{0:F5}", this.zoomFit) + "\n"
                            + "scale: " + string.Format("{0:F2}", projection.Scale) + "\n"
                            + "wsize: " + string.Format("{0:F3}", worldScale) + "\n"
                            + "np: " + string.Format("{0:F6}", nearPlane) + "\n"
                            + "fp: " + string.Format("{0:F2}", farPlane);
                    }
                    font = Gx.Device.GetFont(Device.Arial9, DpiScale);
                    format = DrawStringFormat.Default;
                    textRect = Gx.Device.MeasureString(font, text, format);
                    // Rounds the text width down to a multiple of 20 and adds 20, so the right
                    // margin stays steady while the text changes. For example, 73 gives 80 and 80
                    // gives 100. The box sits 5 pixels above the bottom edge.
                    int w = (textRect.Width / 20) * 20 + 20;
                    textRect.Location = new System.Drawing.Point(Width - w, Height - textRect.Height - 5);
                    // Blending is switched on only for the text and then restored.
                    int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    Gx.Device.DrawString(font, text, textRect, format, Color.FromArgb(250, Color.Black));
                    Gx.Device.SetBlendState(oldBlendState);
                }

                Gx.Device.SetDepthState(oldDepthState);
            }

            // The Connect overlays are drawn only while the web socket client reports a
            // connection.
            if (OblaLio.Connect.OblaLioWebSocketClient.IsConnected())
            {
                RenderConnect();
                RenderConnectPOIs();
            }

            // The caret is drawn every frame, outside the UI guide block.
            GraphicsSceneContext.DrawCaret(this);

            if (showWaterMark)
            {
                DrawWaterMarkOrLogo(Vector.Zero);
            }

            if (Options.Default.DebugShowSurfaceNormal)
            {
                ShowDebugCoordinates();
            }

            if (Options.Default.DebugShowFacetInfo && this.CursorRay != null)
            {
                ShowDebugFacetsCoordinates();
            }

            // The gesture trail needs at least two points. It is drawn twice: first as a wide pale
            // light-blue line, then as a narrower and more transparent blue line over it.
            if (HostWindow.IsGestureTracking && UserSettings.Default.ShowGestureTrail)
            {
                var points = HostWindow.GestureMouseTrailToDraw;
                if (points.Count > 1)
                {
                    // The trail is copied to an array once and used for both lines.
                    var vertices = points.ToArray();
                    int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    int depthState = Gx.Device.SetDepthState(Device.DepthState0);


                    var color = Color.FromArgb(50, Color.LightBlue);
                    // Each pen is scoped to a single Draw call.
                    using (var pen = new CustomLine.Pen(this.CustomLine, 5.0f, -1, 1.0f, true))
                    {
                        customLine.Draw(vertices, color);
                    }

                    color = Color.FromArgb(30, Color.FromArgb(255, 0, 101, 164));
                    using (var pen = new CustomLine.Pen(this.CustomLine, 4.0f, -1, 1.0f, true))
                    {
                        customLine.Draw(vertices, color);
                    }

                    // Depth and blend states are restored in the reverse order they were set.
                    Gx.Device.SetDepthState(depthState);
                    Gx.Device.SetBlendState(blendState);
                }
            }

            if (TryCylinders)
            {
                TestCylinders();
            }

            if (facetOverlapTest != null)
            {
                facetOverlapTest.Draw(this);
            }

            // Outside visual debug the selected field is cleared after every frame. SetSelected at
            // the start of the next frame fills it again.
            if (GraphicsSceneContext.InVisualDebug)
            {
                this.VisualDebugtEtc();
            }
            else
            {
                this.selected = null;
            }

            // The camera is drawn only when a camera scene exists and is visible.
            if (this.cameraScene != null && this.cameraScene.Visible)
                DrawCamera();

            if (hostWindow.IdentifyViewPort)
            {
                IdentifyViewPort();
            }
            // Restores the saved root, even when it was null.
            if (part != null)
            {
                part.ConfigurableRoot = original;
            }
        }

        /// <summary>
        /// Projects the point to screen space and places the label 18 pixels right and 16 pixels
        /// down from it, rounding by adding 0.5 before truncating. It fills a pale yellow quad with
        /// 2 pixels of padding and then draws the formatted length in black on top.
        /// </summary>
        private void DrawVoxelSizeLabel(Point3D point, double size)
        {
            Point3D screen = point;
            Project(ref screen);
            System.Drawing.Point p = new System.Drawing.Point((int)(screen.X + 0.5) + 18, (int)(screen.Y + 0.5) + 16);
            // The size is formatted as a length in the default units.
            string text = Length.Format(size, Units.Default, false);
            Font font = Gx.Device.GetFont(Device.Arial9, DpiScale);
            var textRect = Gx.Device.MeasureString(font, text, DrawStringFormat.Default);
            textRect.Location = p;

            Color backgroundColor = Color.FromArgb(254, 252, 200);
            Color textColor = Color.Black;

            const int VerticesCount = 4;
            DxWrapper.GraphicsBufferTransformedColored vertices = DxWrapper.Gx.Device.DynamicTransformedColored;
            // The four vertices are written while the small dynamic buffer is locked. The buffer
            // is unlocked before it is bound for drawing.
            DxWrapper.Gx.Device.DynamicSmall.Lock(VerticesCount, vertices);
            int colorValue = backgroundColor.ToArgb();

            // The vertices are already in screen space, with depth 0 and reciprocal homogeneous w
            // of 1.
            float z = 0;
            float rhw = 1;

            int x = p.X - 2;
            int y = p.Y - 2;
            int w = textRect.Width + 4;
            int h = textRect.Height + 4;
            // The order is top-left, top-right, bottom-left, bottom-right, so a triangle strip
            // covers the rectangle with two triangles.
            vertices[0] = new CustomVertex.TransformedColored(x + 0, y + 0, z, rhw, colorValue);
            vertices[1] = new CustomVertex.TransformedColored(x + w, y + 0, z, rhw, colorValue);
            vertices[2] = new CustomVertex.TransformedColored(x + 0, y + h, z, rhw, colorValue);
            vertices[3] = new CustomVertex.TransformedColored(x + w, y + h, z, rhw, colorValue);

            DxWrapper.Gx.Device.DynamicSmall.Unlock();

            // set the vertex buffer, and draw the two triangles
            const DxWrapper.PrimitiveType primitiveType = DxWrapper.PrimitiveType.TriangleStrip;

            // The previous program is saved and restored after the quad is drawn, so later drawing
            // keeps its shader.
            DxWrapper.EffectHandle oldPass = DxWrapper.Gx.Device.SetProgram(DxWrapper.Device.ShaderTransformedColored);
            DxWrapper.Gx.Device.BeginProgram();

            DxWrapper.Gx.Device.SetVertexBuffer(0, DxWrapper.Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.TransformedColored.StrideSize);
            DxWrapper.Gx.Device.DrawPrimitives(primitiveType, 0, VerticesCount);

            DxWrapper.Gx.Device.EndProgram();
            DxWrapper.Gx.Device.SetProgram(oldPass);

            // The text is drawn after the quad so that it appears on top.
            Gx.Device.DrawString(font, text, textRect, DrawStringFormat.Default, textColor);
        }

        /// <summary>
        /// Rebuilds only the cached layers that the redraw flags ask for. A full redraw refills
        /// offscreenSurface with background, bodies and related passes. Any redraw copies that into
        /// offscreenSurface2 and adds datums, sketches, cross sections, analysis overlays and
        /// selections there.
        /// </summary>
        private void RenderSceneInternal(bool drawSelection, bool showToolGraphics, bool showGrid)
        {
            // The flags are copied and the fields reset before drawing. A redraw requested while
            // this frame is being drawn therefore takes effect on the next frame. redrawMsc is
            // reset here but not read.
            bool redrawAll = this.redrawAll;
            bool redrawEtc = this.redrawEtc;
            this.redrawAll = false;
            this.redrawEtc = false;
            this.redrawMsc = false;
            // The depth test mode and the main depth buffer are reset at the start of every frame.
            depthBuffer = DepthBuffer.ZTest;
            mainDepthBuffer = mainDepthBuffer1;
            Gx.Device.SetDepthTarget(mainDepthBuffer);

            // This branch runs only on a full redraw. Its output stays in offscreenSurface and is
            // reused by later frames that only need redrawEtc.
            if (redrawAll)
            {
                // clear isDimmed (set in BeginDialog by auto-dim tool)
                this.isSceneDimmed = false;
                DxWrapper.Gx.Device.SetRenderTarget(0, offscreenSurface);
                DxWrapper.Gx.Device.Viewport = viewPort;

                ClearColorBuffer();
                // The environment is drawn after the color clear but before the depth clear, so
                // whatever depth it writes is discarded.
                if (showEnvironment && backgroundAlpha != 0)
                {
                    DrawDesignEnvironment();
                }
                ClearDepthBuffer();

                RenderBackground();

                // In the facet wireframe debug mode, the bodies are rendered once normally and
                // again with the ZPrePass technique, smooth fill, blending and DepthState2,
                // without edges or shift bias. Every changed state is restored and the technique
                // goes back to Default.
                if (!drawCrossSection && Options.Default.DebugShowFacetsWireframe)
                {
                    bool oldDrawEdges = this.drawEdges;
                    bool oldShiftBias = this.shiftBias;
                    Render(RenderPasses.Bodies);
                    Device.TechniqueInternal = Technique.ZPrePass;
                    DxWrapper.FillMode oldFillMode = Gx.Device.SetFillMode(FillMode.FilledSmooth);
                    int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    int oldDepthState = Gx.Device.SetDepthState(Device.DepthState2);
                    int oldRenderState = Gx.Device.SetRenderState(Device.RenderStateDefault);

                    shiftBias = false;
                    this.drawEdges = false;
                    Render(RenderPasses.Bodies);

                    shiftBias = oldShiftBias;
                    this.drawEdges = oldDrawEdges;

                    Gx.Device.SetFillMode(oldFillMode);
                    Gx.Device.SetBlendState(oldBlendState);
                    Gx.Device.SetDepthState(oldDepthState);
                    Gx.Device.SetRenderState(oldRenderState);
                    Device.TechniqueInternal = Technique.Default;
                }
                else
                {
                    Render(RenderPasses.Bodies);
                }

                if (HostWindow.IsShowBodyInterference)
                {
                    DrawBodyInterference();
                }

                if (ShouldDoCrossCutRenderPass)
                {
                    // cross-section body drawing
                    if (ShowCrossSectionsFaces)
                    {
                        DrawCrossCut();
                    }

                    // selected section plane drawing
                    if (HostWindow.ShowSection)
                    {
                        DrawSelectedSectionPlane(HostWindow.SectionPlane, this.GridExtent);
                    }

                    // section grid drawing
                    if (showGrid && printPass == PrintPass.None && HostWindow.ShowSection)
                    {
                        DrawSectionGrid();
                    }
                }

                Render(RenderPasses.RefImages);

                // Shared topology is drawn only for design scenes in the default technique,
                // without cross section or hardware hidden lines. The inner condition reads as
                // (not IsDisco and showing connectivity) or a Disco shared topology review.
                if (this is IDesignScene && !drawCrossSection && !useHardwareHiddenLine && Device.TechniqueInternal == Technique.Default)
                {
                    if (!ApplicationHelper.Instance.IsDisco && hostWindow.ShareTopoShowConnectivity || hostWindow.IsDiscoSharedTopoReviewOperation)
                    {
                        Render(RenderPasses.SharedTopo);
                    }
                }

                // Records whether the cached body image was drawn dimmed.
                isOffScreenDimmed = isSceneDimmed;
            }
            // On frames that skip the full redraw, the dim state comes from the cached image. This
            // lets the DimScene checks below, which test isSceneDimmed, account for dimming
            // already baked into the copy.
            isSceneDimmed = isOffScreenDimmed;

            // The depth buffer is cleared every frame before the remaining layers, whether or not
            // the bodies were redrawn.
            Gx.Device.Clear(ClearFlags.Depth, 0, 0, 0);

            // only redraw these if they changed
            if (redrawAll || redrawEtc)
            {
                // The layers below are drawn on a copy, so offscreenSurface keeps only the body
                // image and can be reused.
                Gx.Device.CopyColorBuffer(offscreenSurface, offscreenSurface2, viewRect);
                DxWrapper.Gx.Device.SetRenderTarget(0, offscreenSurface2);
                DxWrapper.Gx.Device.Viewport = viewPort;

                // The host window's preview is used before the one from SrModule.
                if (GraphicsSceneContext.SrModule?.TopoOptPreview != null || hostWindow.TopoOptPreview != null)
                {
                    var preview = hostWindow.TopoOptPreview ?? GraphicsSceneContext.SrModule?.TopoOptPreview;
                    DrawTopoOptInflationPreview(preview);
                }

                IEvaluation singleEval = null;
                // DepthState2 applies to every layer up to the second selection pass, and is
                // restored before DrawAfterSelection.
                int oldDepthState = Gx.Device.SetDepthState(Device.DepthState2);

                if (hostWindow.IsDiscoSetupAutomaticContact)
                {
                    DimScene(100);
                }
                // Selection pass 1 comes before datums and sketches. Pass 2 comes after the custom
                // renderer. Both can update singleEval through ref.
                if (drawSelection)
                {
                    // Draw any selections made by the design module into the scene geometry
                    DrawSelection(1, ref singleEval);
                }

                // The section view branches differ in where DimScene falls among the passes.
                // Passes before it are dimmed by it and passes after it are drawn undimmed. Only
                // the hatching branch also skips dimming when IsDisco is set.
                if (HostWindow.ShowSection)
                {
                    if (HostWindow.ShowHatching)
                    {
                        Render(RenderPasses.Datums);
                        Render(RenderPasses.Sketches);
                        Render(RenderPasses.ViewCrossSections);
                        if (DimView && !isSceneDimmed && !ApplicationHelper.Instance.IsDisco)
                        {
                            DimScene(dimViewLevel);
                        }
                        Render(RenderPasses.WindowCrossSection);
                    }
                    else
                    {
                        IDatum datum = this.HostWindow.ActiveDatum;
                        if (datum != null)
                        {
                            Render(RenderPasses.WindowCrossSection);
                            Render(RenderPasses.Sketches);
                            Render(RenderPasses.ViewCrossSections);
                            if (DimView && !isSceneDimmed)
                            {
                                DimScene(dimViewLevel);
                            }
                            // The datum display is drawn only when datums are shown and the active
                            // datum has no sketch curve container children.
                            if (showDatumsInternal && !datum.GetChildren<IDCMSketchCurveContainer>().Any())
                            {
                                GetDatumInteriorColor(datum, out Color frontColor, out Color backColor, out bool showFront, out bool showBack);
                                DrawDatumDisplay(datum, HostWindow.SectionPlane, frontColor, backColor, DatumHelper.IsVisible(datum, this));
                            }
                            Render(RenderPasses.Datums);
                        }
                        else
                        {
                            Render(RenderPasses.WindowCrossSection);
                            if (DimView && !isSceneDimmed)
                            {
                                DimScene(dimViewLevel);
                            }
                            Render(RenderPasses.Datums);
                            Render(RenderPasses.Sketches);
                            Render(RenderPasses.ViewCrossSections);
                        }
                    }
                }
                else
                {
                    Render(RenderPasses.Datums);
                    Render(RenderPasses.Sketches);
                    Render(RenderPasses.ViewCrossSections);

                }
                Render(RenderPasses.ExplicitCrossSection);
                Render(RenderPasses.Miscs);

                // Implicit custom objects are drawn only when the host window has at least one.
                if (HostWindow.ImplicitCustomObjects.Count > 0)
                {
                    DrawImplicitCustomObjectSceneGraph();
                }

                Render(RenderPasses.Foreground);

                // Curvature is drawn only when the option is on and the host window returns
                // curvature data.
                if (HostWindow.AnalysisFaceCurvatureOptions.ShowFaceCurvature
                    && HostWindow.TryGetAnalysisCurvature(
                        out AnalysisFacesCurvatureDrawInfo curvature))
                {
                    DrawAnalysisFaceCurvature(curvature, HostWindow.AnalysisFaceCurvatureOptions);
                }

                // The shading grid is drawn only when it is enabled and the host window returns
                // per-body, per-face grid info.
                if (hostWindow.AnalysisGridOptions.ShowGrid
                    && hostWindow.TryGetAnalysisGrid(
                        out Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> gridInfo))
                {
                    DrawAnalysisShadingGrid(gridInfo, hostWindow.AnalysisGridOptions);
                }

                DrawSweepSketches();

                DrawFaceControlPoints();

                Render(RenderPasses.CoordSys);


                // The custom renderer draws after the coordinate systems and before selection pass
                // 2, so pass 2 is drawn over it.
                DrawCustomRenderer(showToolGraphics);

                if (drawSelection)
                {
                    // Draw any selections made by the design module into the scene geometry
                    DrawSelection(2, ref singleEval);
                }

                Gx.Device.SetDepthState(oldDepthState);

                DrawAfterSelection(showToolGraphics);
            }
        }

        #endregion
    }
}
