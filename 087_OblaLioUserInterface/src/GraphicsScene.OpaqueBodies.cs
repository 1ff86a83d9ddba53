/*
 * Draws the opaque and interactive parts of a graphics scene through the shared Gx.Device: opaque
 * bodies and meshes grouped by shading technique, an optional screen-space ambient-occlusion map
 * built just before them, the separate MO body lists, dimension leader arrows, note and
 * extension-line handle sprites, filled circle sectors and view-handler overlays. Most methods
 * save the device state they change (depth, blend, shader program, textures, samplers, targets)
 * and put it back afterwards. DrawOpaqueBodies calls DrawGBuffer first, which renders geometry
 * off-screen, computes occlusion, blurs it and returns the texture that the body passes then
 * sample. The last-body texture, color and finish caches are reset before each body pass.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using DxWrapper;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    ///  Base class for scenes that can be used in the model window.
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Lets the current view handler draw itself under DepthState0, then puts back the previous
        /// depth state so later drawing is unaffected; with no handler nothing is drawn or changed.
        /// </summary>
        private void DrawViewHandlers()
        {
            if (this.ViewHandler != null)
            {
                int oldDepthState = Gx.Device.SetDepthState(Device.DepthState0);
                this.ViewHandler.OnRender(this);
                Gx.Device.SetDepthState(oldDepthState);
            }
        }
        /// <summary>
        /// Draws the shoulder handle of a general note as sprites. The offset starts as the hit
        /// radius in pixels turned into scene units, and GeneralNoteShoulderHandleBox then adjusts
        /// it for this handle.
        /// </summary>
        internal void DrawShoulderPoint(IGeneralNoteShoulderHandleBox shoulderPoint, SelectionStyle selectionStyle)
        {
            double svgLineLength = Session.HitRadius * PixelSize;
            svgLineLength = GeneralNoteShoulderHandleBox.GetShoulderPointOffset(shoulderPoint, svgLineLength);
            // Only a highlighted handle gets the extra small white ball at the opposite location;
            // the large colored ball is drawn in every case.
            if (selectionStyle.IsHighlight)
            {
                SnapAnnotation.RenderSprite(this, @"OblaLio.Resources.BallSmallWhite.png", shoulderPoint.GetOppositeLocation(svgLineLength));
            }
            SnapAnnotation.RenderSprite(this, @"OblaLio.Resources.BallLargeColoredHighlit.png", shoulderPoint.GetLocation(svgLineLength));
        }

        /// <summary>
        /// Draws one large highlight ball at each location the extension-line handle reports for
        /// the current pixel size.
        /// </summary>
        internal void DrawExtensionLinePoint(IDimensionExtensionLineHandle extensionLineHandle, SelectionStyle selectionStyle)
        {
            Point3D[] locationListForRendering;
            // When the handle cannot produce locations, nothing is drawn.
            if(!extensionLineHandle.TryGetLocationListForRendering(PixelSize, out locationListForRendering))
            {
                return;
            }
            foreach(var renderLocation  in locationListForRendering)
            {
                SnapAnnotation.RenderSprite(this, @"OblaLio.Resources.BallLargeColoredHighlit.png", renderLocation);
            }
        }

        /// <summary>
        /// Works out the leader's effective line weight from the visual overrides and then forwards
        /// to the overload that draws the arrow on the dimension's plane.
        /// </summary>
        internal void DrawDimensionLeader(IDimensionLeaderPoint leaderPoint, SelectionStyle selectionStyle, Color leaderColor)
        {
            // Guards the ArrowHeads lookup below: a leader whose Index is not below the number of
            // arrow heads is skipped, so the indexer never goes out of range.
            if (leaderPoint.Parent.ArrowHeads.Count <= leaderPoint.Index) return;
            var detailSettings = DetailSettingsHelper.GetSettings(leaderPoint.Parent);
            var arrowHeadDisplay = leaderPoint.Parent.ArrowHeads[leaderPoint.Index];
            double lineWeight;
            double? alphaScale;
            double scaleFactor;

            // Starts from a thin line weight and lets the host window's visual overrides change
            // it; the alpha scale and scale factor outputs are not used here.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, leaderPoint.Parent.Parent, HostWindow.VisualOverrides, null, false, out lineWeight, out alphaScale, out scaleFactor);
            bool isLineWidthEnabled = IsLineWeightEnabled;
            // With line widths turned off, or a weight that counts as zero length, both values are
            // cleared together so the arrow is drawn without line width.
            if (!isLineWidthEnabled || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                isLineWidthEnabled = false;
            }

            DrawDimensionLeader(leaderPoint.Parent.Parent.Plane, arrowHeadDisplay, detailSettings.LeaderArrowLength, selectionStyle, leaderColor, isLineWidthEnabled, lineWeight);

        }
        /// <summary>
        /// Draws a leader arrow in one of three ways. A highlight after a preselection change draws
        /// a lighter highlight-colored arrow and then the leader-colored arrow and returns.
        /// Otherwise a selected arrow is drawn in a lightened or light-blue color before the
        /// leader-colored arrow. An unselected arrow is only drawn in the leader color.
        /// </summary>
        internal void DrawDimensionLeader(IPlane plane, ArrowHeadDisplay arrowHeadDisplay, double leaderArrowSize, SelectionStyle selectionStyle, Color leaderColor, bool isLineWeightEnabled, double lineWeight)
        {
            // Works in HLS so lightness and saturation can be changed on their own while the hue
            // of the leader color is kept.
            ColorHls effectiveColor = (ColorHls) leaderColor;
            Color highlightedColor;
            // A saturation this close to zero marks a grey color, for which only the hue is
            // changed below and the saturation is left as it is.
            var isGhostColor = effectiveColor.Saturation < 0.0001;
            // The depth test depends on HideAnnotationsBehindModel, and blending is on. The
            // finally block puts both states back, also on the early returns below.
            var oldDepthState = Gx.Device.SetDepthState(Gx.DepthState(HideAnnotationsBehindModel));
            var oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            try
            {
                // Primary highlight: lightness 0.5, saturation 0.75 for colored leaders or hue 120
                // for grey ones.
                if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
                {
                    effectiveColor.Light = 0.5f;
                    if (!isGhostColor)
                    {
                        effectiveColor.Saturation = 0.75f;
                    }
                    else
                    {
                        effectiveColor.Hue = 120f;
                    }

                    highlightedColor = Color.FromArgb(255, effectiveColor);
                    // A weight of zero reaches here when the caller turned line widths off. Debug
                    // builds stop on the assertion, and release builds draw with weight 1.0.
                    Debug.Assert(lineWeight > 0);
                    if (lineWeight <= 0) lineWeight = 1.0;
                    // The highlight-colored arrow is drawn with the 1.4 argument first, and the
                    // leader-colored arrow with null is drawn after it so it lies on top.
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, highlightedColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, 1.4);
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, leaderColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, null);
                    return;
                }

                // Highlight that is not primary: same steps as above but with lightness 0.6, so it
                // comes out lighter than the primary highlight.
                if (selectionStyle.IsHighlight && IsPreselectionChanged)
                {
                    effectiveColor.Light = 0.6f;
                    if (!isGhostColor)
                    {
                        effectiveColor.Saturation = 0.75f;
                    }
                    else
                    {
                        effectiveColor.Hue = 120f;
                    }

                    highlightedColor = Color.FromArgb(255, effectiveColor);
                    Debug.Assert(lineWeight > 0);
                    if (lineWeight <= 0) lineWeight = 1.0;
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, highlightedColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, 1.4);
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, leaderColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, null);
                    return;
                }

                // Not highlighted. A secondary selection uses light blue whatever the leader
                // color. Any other style gets lightness 0.75 and saturation 0.875, or hue 120 for
                // grey. For example a leader at lightness 0.3 and saturation 0.5 ends up at 0.75
                // and 0.875.
                if (selectionStyle.IsSecondary)
                {
                    effectiveColor = new ColorHls(Color.LightBlue);
                }
                else
                {
                    effectiveColor.Light = 0.75f;
                    if (!isGhostColor)
                    {
                        effectiveColor.Saturation = 0.875f;
                    }
                    else
                    {
                        effectiveColor.Hue = 120f;
                    }
                }

                // Only a primary selection draws the lightened color, in both the 1.4 and null
                // passes. The secondary color worked out above is not drawn by this method.
                if (selectionStyle.IsPrimary)
                {
                    var selectedColor = Color.FromArgb(255, effectiveColor);
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, selectedColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, 1.4);
                    DimensionPresentationDrawMethods.DrawDimensionArrow(this, selectedColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, null);
                }
                // Every non-highlight path ends with the plain leader-colored arrow, so it is
                // drawn over any selection color.
                DimensionPresentationDrawMethods.DrawDimensionArrow(this, leaderColor, plane, lineWeight, isLineWeightEnabled, arrowHeadDisplay, null);
            }
            finally
            {
                Gx.Device.SetDepthState(oldDepthState);
                Gx.Device.SetBlendState(oldBlendState);
            }
        }

        /// <summary>
        /// Fills the sector of the circle between the two interval parameters. The arc is turned
        /// into a polyline with the given accuracy, and the sector is filled as triangles that all
        /// meet at the circle's origin.
        /// </summary>
        public void DrawRoundelPart(ICircle circle, double startInterval, double endInterval, Color color)
        {
            Point3D[] points = circle.GetPolyline(new Interval(startInterval, endInterval), new PolylineAccuracy(Math.PI / 80, 10, 0));
            FillCircle(circle.Origin, points, color);
        }

        /// <summary>
        /// Builds a fan of triangles as a triangle list in the dynamic vertex buffer. Each triangle
        /// is the previous point, the current point and the center. For example 4 arc points give 3
        /// triangles and j ends at 9. An empty array throws on circlePoints[0], and a single point
        /// draws nothing (j stays 0).
        /// </summary>
        private void FillCircle(Point3D origin, Point3D[] circlePoints, Color color)
        {
            int argbColor = color.ToArgb();
            var buffer = Gx.Device.DynamicPositionColored;
            // Locks room for Length * 3 vertices, which is more than the 3 * (Length - 1) that the
            // loop writes.
            Gx.Device.Dynamic.Lock(circlePoints.Length * 3, buffer);
            var center = new DxWrapper.CustomVertex.PositionColored(origin.X, origin.Y, origin.Z, argbColor);
            var point = circlePoints[0];
            var loop = new DxWrapper.CustomVertex.PositionColored(point.X, point.Y, point.Z, argbColor);
            int i = 1;
            int j = 0;
            // loop carries the previous arc vertex forward, so each point is turned into a vertex
            // only once.
            for (; i < circlePoints.Length; ++i)
            {
                buffer[j++] = loop;
                point = circlePoints[i];
                loop = new DxWrapper.CustomVertex.PositionColored(point.X, point.Y, point.Z, argbColor);
                buffer[j++] = loop;
                buffer[j++] = center;
            }
            Gx.Device.Dynamic.Unlock();
            // Draws with the position-colored shader at full alpha, then puts back whichever
            // program was active before.
            var oldShader = Gx.Device.SetProgram(Device.ShaderPositionColored);
            Gx.Device.SetAlphaScale(1.0f);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, DxWrapper.CustomVertex.PositionColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, j);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldShader);
        }

        /// <summary>
        /// Length used for lines drawn as infinite: 1000 minor grid cells in scene units, so with a
        /// minor grid of 0.5 a line is 500 long.
        /// </summary>
        public double InfiniteLineLength { get { return 1000 * this.MinorGridSizeInSceneSpace; }}

        /// <summary>
        /// Turns a no-cull render state into a culling one. A mirrored transform reverses triangle
        /// winding, so it culls clockwise faces instead of counter-clockwise ones. Only the bias-64
        /// slope-5 state keeps its bias, and any other input becomes the zero-bias state with the
        /// same culling rule.
        /// </summary>
        private static int GetRenderState(int rs, bool mirrored)
        {
            if (mirrored) {
                if (rs == Device.RenderStateBias64Slope5Cullnone) rs = Device.RenderStateBias64Slope5Cullcw;
                else rs = Device.RenderStateBias0Slope0Cullcw;
            } else {
                if (rs == Device.RenderStateBias64Slope5Cullnone) rs = Device.RenderStateBias64Slope5Cullccw;
                else rs = Device.RenderStateBias0Slope0Cullccw;
            }
            return rs;
        }

        /// <summary>
        /// Draws every opaque body and mesh list in a fixed technique order. Ambient occlusion is
        /// set up first when the scene allows it and is taken down afterwards. The branch also runs
        /// when only special results are to be drawn opaque, which DrawGBuffer draws.
        /// </summary>
        private void DrawOpaqueBodies(RenderList rl, ref Texture aoMap)
        {
            // Opaque bodies

            if ((rl.opaqueBodyCount + rl.opaqueMeshCount > 0) || drawSpecialResultsOpaque) {

                // samplerState and oldTex only hold real values when the occlusion branch runs,
                // and they are only restored under occShading.
                int samplerState = 0;
                Texture oldTex = null;
                // Occlusion is used only for the default technique in enhanced shaded mode,
                // without cross-section or hardware hidden-line drawing. DrawGBuffer fills aoMap,
                // and aoMap is then bound to texture slot 0 together with its size.
                if ((Device.TechniqueInternal == Technique.Default) && !drawCrossSection && !hardwareHiddenLine && hostWindow.IsShadedEnhanced) {
                    DrawGBuffer(rl, ref aoMap);
                    Gx.Device.SetSectionSize(new Vector2(aoMap.Width, aoMap.Height));
                    oldTex = Gx.Device.SetTexture(0, aoMap);
                    samplerState = Gx.Device.SetSamplerState(0, Device.SamplerStateUbVbFpA1);
                    occShading = true;
                    showOcclusionOnly = hostWindow.IsShowAmbientOcclusionOnly;
                }

                // Clears the last texture, color and finish cache so the first body drawn sets its
                // own state and does not skip it as unchanged.
                lastBodyTexture = null;
                lastBodyColor = ColorValue.Empty;
                lastFinishStyle = FinishStyle.FRF_NORM;

                if (shiftBias) {
                    // set the slope so some polygons further into a surface
                    // they should ideally be the same, but not always.
                    Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                }

                // Worked out after DrawGBuffer, which sets TechniqueInternal back to Default
                // before it returns. The result is true in fly-through or clip-view mode with the
                // default technique.
                bool flyThroughForRealistic = Device.TechniqueInternal == Technique.Default &&
                    (FlyThrough || HostWindow.IsClipViewSet);

                if (rl.plastic.Count > 0) {
                    DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.plastic);
                }
                if (rl.metallic.Count > 0) {
                    DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsSorted, Technique.Metallic, ref rl.metallic);
                }
                if (rl.sketch.Count > 0) {
                    DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsSorted, Technique.Sketch, ref rl.sketch);
                }
                if (rl.hatch.Count > 0) {
                    DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsSorted, Technique.Hatch, ref rl.hatch);
                }
                if (rl.textured.Count > 0) {
                    DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsSorted, Technique.Textured, ref rl.textured);
                }
                // Meshes get a bias with no slope only when shiftBias is set and no mesh edges of
                // any kind are shown. When edges are shown, the body bias set above stays in
                // effect.
                if (rl.plasticMesh.Count > 0 || rl.coloredMesh.Count > 0 || rl.texturedMesh.Count > 0) {
                    if (shiftBias && !HostWindow.EdgeDisplayOptions.ShowMeshEdges && !HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges && !HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges) {
                        Gx.Device.SetRenderState(Device.RenderStateBias64Slope0Cullnone);
                    }
                    if (rl.plasticMesh.Count > 0) {
                        DrawMeshes(rl.visibleMeshItems, Technique.Plastic, ref rl.plasticMesh);
                    }
                    if (rl.coloredMesh.Count > 0) {
                        DrawMeshes(rl.visibleMeshItems, Technique.Mesh, ref rl.coloredMesh);
                    }
                    if (rl.texturedMesh.Count > 0) {
                        DrawMeshes(rl.visibleMeshItems, Technique.Textured, ref rl.texturedMesh);
                    }
                }

                // Ends with a zero-bias state rather than the state that was active before.
                if (shiftBias) {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
                }

                // Rebinds the texture and sampler that the occlusion map replaced in slot 0.
                if(occShading) {
                    Gx.Device.SetTexture(0, oldTex);
                    Gx.Device.SetSamplerState(0, samplerState);
                }

                // Clears the mix value and the occlusion flag, so later passes are drawn without
                // occlusion.
                Gx.Device.SetMixInner(Vector4.Empty);
                occShading = false;
            }
        }

        /// <summary>
        /// Builds the ambient-occlusion texture in three passes. First it renders all opaque
        /// geometry into nearTestSurface[0] with its own depth buffer. Then it computes occlusion
        /// into etcSurface and blurs the result horizontally into TmpSurface and vertically back
        /// into etcSurface. Render target, depth target, blend state, textures, program and
        /// technique are put back, and aoMap is set to etcTexture.
        /// </summary>
        private void DrawGBuffer(RenderList rl, ref Texture aoMap)
        {
            lastBodyTexture = null;
            lastBodyColor = ColorValue.Empty;
            lastFinishStyle = FinishStyle.FRF_NORM;

            // Use correct shader to draw world space coordinates
            Device.TechniqueInternal = Technique.AmbientOcc;
            // One of four first-pass shaders is chosen, depending on whether clipping is active
            // and whether a clip view is set.
            EffectHandle shaderP1 = null;
            if (isClipping) {
                if (hostWindow.IsClipViewSet) {
                    shaderP1 = Device.ShaderAmbientOcc1ClipClipView;
                } else {
                    shaderP1 = Device.ShaderAmbientOcc1Clip;
                }
            } else {
                if (hostWindow.IsClipViewSet) {
                    shaderP1 = Device.ShaderAmbientOcc1ClipView;
                } else {
                    shaderP1 = Device.ShaderAmbientOcclusion1;
                }
            }

            // SetProgram returns the previous program, so shaderP1 now holds the program to put
            // back at the end.
            shaderP1 = Gx.Device.SetProgram(shaderP1);
            Gx.Device.SetWorldTransform(ref transWorldInit);
            Gx.Device.SetCamTransform(ref transCam, ref transCamInv);
            Gx.Device.SetProjTransform(ref transProj, ref transProjInv);

            // The depth target is detached before the render target is switched, and the hit-test
            // depth buffer is attached afterwards. The clear then resets color to 0 and depth to 1
            // for this pass.
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
            Surface oldDepthTarget = Gx.Device.SetDepthTarget(null);
            Surface oldTarget = Gx.Device.SetRenderTarget(0, nearTestSurface[0]);
            Gx.Device.SetDepthTarget(hitTestZBuffer);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, 0, 1f, 0);

            // Every body and mesh list is drawn with Technique.Plastic, so this pass only differs
            // by the shader set above and not by material.
            if (rl.plastic.Count > 0) {
                DrawBodies(false, true, false, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.plastic);
            }
            if (rl.metallic.Count > 0) {
                DrawBodies(false, true, false, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.metallic);
            }
            if (rl.sketch.Count > 0) {
                DrawBodies(false, true, false, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.sketch);
            }
            if (rl.hatch.Count > 0) {
                DrawBodies(false, true, false, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.hatch);
            }
            if (rl.textured.Count > 0) {
                DrawBodies(false, true, false, rl.visibleBodyItemsSorted, Technique.Plastic, ref rl.textured);
            }
            if (rl.plasticMesh.Count > 0 || rl.coloredMesh.Count > 0 || rl.texturedMesh.Count > 0) {
                if (rl.plasticMesh.Count > 0) {
                    DrawMeshes(rl.visibleMeshItems, Technique.Plastic, ref rl.plasticMesh);
                }
                if (rl.coloredMesh.Count > 0) {
                    DrawMeshes(rl.visibleMeshItems, Technique.Plastic, ref rl.coloredMesh);
                }
                if (rl.texturedMesh.Count > 0) {
                    DrawMeshes(rl.visibleMeshItems, Technique.Plastic, ref rl.texturedMesh);
                }
            }
            if (drawSpecialResultsOpaque) {
                SpecialResultsDrawOpaqueBodiesToGeometry();
            }

            Texture oldTargetTexture = null;
            Texture oldRandomTexture = null;
            // nearTestTexture[0] is sampled as normalMap in both of the following passes.
            Texture normalMap = nearTestTexture[0];

            // Determine how far apart in World space to test these neighboring pixels:
            // 1) Base distance begins at Radius, in this case radius = OcclusionSamplingRadius
            // 2) The distance should scale with the size of the model. A smaller model should have a much closer sampling radius than a larger model
            // 3) As we zoom into the model, we want a closer sampling radius. As we zoom out, we want a larger sampling radius

            // worldScale will be used to indicate the magnitude of the model.
            // If we are using model clipping, the size of the model reduces by the clip radius. Use this radius instead for model size.
            // If there is no model clipping, the size of model is indicated by world scale
            double modelSize;
            if (hostWindow.IsClipViewSet)
            {
                // The natural log of the size is used, so a tenfold larger model changes the
                // radius only by a log step. For example a world scale of 1000 gives about 6.91.
                modelSize = Math.Log(hostWindow.ClipViewRadius);
            }
            else
            {
                modelSize = Math.Log(worldScale);
            }
            // Sizes at or below e give a log below 1, and a size of zero gives negative infinity.
            // Both are clamped to 1 so the division below never blows up the radius.
            if (modelSize < 1.0) modelSize = 1.0;

            double absoluteZoom = zoom;

            // Divide the sampling radius by the size of the viewport. This will normalize the sampling radius.
            // Multiply the sampling radius by zoom. This allows the deltaX to grow as we zoom out and shrink as we zoom in.
            // Multiply the sampling radius by the model size. This will grow the sampling distance for large models, and shrink the sampling distance for small models.
            double minDimension = viewRect.Width < viewRect.Height ? viewRect.Width : viewRect.Height;
            double zoomPower = absoluteZoom;
            // Zoom below 1 is softened with a square root, for example 0.25 becomes 0.5. Zoom of 1
            // or more is used as it is.
            if(zoomPower < 1)
            {
                zoomPower = Math.Pow(zoomPower, 0.5);
            }
            // For example with zoom 0.25, an 800 by 600 view and world scale 1000 this gives
            // OcclusionSamplingRadius * 0.5 / 600 / 6.91.
            double sampleRadius = OcclusionSamplingRadius * zoomPower / minDimension / modelSize;

            if(!perspectiveView)
            {
                // Orthographic view needs further adjustment
                sampleRadius /= 3;
            }

            // Passes the kernel size, the sampling radius and a tenth of it twice to the occlusion
            // shader.
            aoKernelParam = new Vector4(aoKernel.Length, sampleRadius, sampleRadius / 10, sampleRadius / 10);

            // Second pass: occlusion is computed into etcSurface with no depth buffer, after the
            // target is cleared to 0.
            Gx.Device.SetDepthTarget(null);
            Gx.Device.SetRenderTarget(0, etcSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.Clear(ClearFlags.Target, 0, 1f, 0);

            Gx.Device.SetProgram(Device.ShaderAmbientOcclusion2);
            Gx.Device.SetProjTransform(ref transProj, ref transProjInv);

            // Ratios of the viewport to each texture's size, so coordinates cover only the part of
            // a larger texture in use. For example an 800 wide view on a 1024 wide texture gives
            // 0.78125.
            Vector4 scaleBuffer = new Vector4((float)(viewRect.Width) / normalMap.Width,
                                              (float)(viewRect.Height) / normalMap.Height,
                                              (float)(viewRect.Width) / randomTexture.Width,
                                              (float)(viewRect.Height) / randomTexture.Height);

            Gx.Device.SetAmbientOcclusion2(aoKernelParam, scaleBuffer, aoKernel);
            oldTargetTexture = Gx.Device.SetTexture(0, normalMap);
            oldRandomTexture = Gx.Device.SetTexture(1, randomTexture);
            int oldState1 = Gx.Device.SetSamplerState(0, Device.SamplerStateUbVbFpA1);
            int oldState2 = Gx.Device.SetSamplerState(1, Device.SamplerStateUwVwFpA1);

            // A full-screen quad in clip space, -1 to 1 on both axes, with texture coordinates 0
            // to 1, drawn as a four-vertex strip. The next two draws reuse the same quad.
            var b = Gx.Device.DynamicPositionTextured;
            Gx.Device.DynamicSmall.Lock(4, b);
            b[0] = new DxWrapper.CustomVertex.PositionTextured(-1, -1, 0, 0, 0);
            b[1] = new DxWrapper.CustomVertex.PositionTextured(1, -1, 0, 1, 0);
            b[2] = new DxWrapper.CustomVertex.PositionTextured(-1, 1, 0, 0, 1);
            b[3] = new DxWrapper.CustomVertex.PositionTextured(1, 1, 0, 1, 1);
            Gx.Device.DynamicSmall.Unlock();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.PositionTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            if (debugAmbientOcc) {
                Gx.Device.SaveSurfaceImage(etcSurface, "c:/tmp/test1.png");
            }

            // Puts back the sampler states of both slots before the blur passes, which run with
            // those states.
            Gx.Device.SetSamplerState(0, oldState1);
            Gx.Device.SetSamplerState(1, oldState2);

            Texture tmpTex = TmpTexture;
            Surface tmpSurface = TmpSurface;

            // Expand bounds before blur
            Gx.Device.SetProgram(Device.ShaderAmbientOcclusion3);
            Gx.Device.SetProjTransform(ref transProj, ref transProjInv);
            Gx.Device.SetRenderTarget(0, tmpSurface);
            Gx.Device.Viewport = viewPort;
            ColorValue cv = new ColorValue(255, 255, 255);
            // Third pass: the temporary target is cleared to white before the horizontal blur
            // writes to it.
            Gx.Device.Clear(ClearFlags.Target, cv.Value, 1f, 0);

            // The blur array has blurCnt entries, and copying aoBlur into it throws if aoBlur has
            // more entries than that.
            Vector4[] blur = new Vector4[blurCnt];
            aoBlur.CopyTo(blur, 0);

            // The step is one texel of etcTexture along x, so this pass blurs horizontally.
            Gx.Device.SetBlur1(5, blur, new Vector2(1.0f / etcTexture.Width, 0));
            scaleBuffer = new Vector4((float)(viewRect.Width) / normalMap.Width,
                                      (float)(viewRect.Height) / normalMap.Height,
                                      (float)(viewRect.Width) / etcTexture.Width,
                                      (float)(viewRect.Height) / etcTexture.Height);

            Gx.Device.SetTexture(0, normalMap);
            Gx.Device.SetTexture(1, etcTexture);
            Gx.Device.SetTexScale(scaleBuffer);
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, DxWrapper.CustomVertex.PositionTextured.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            // Get back to normal
            Gx.Device.SetTexture(1, null);

            // Fourth pass: the vertical blur (one texel of tmpTex along y) reads the horizontally
            // blurred image and writes the result back into etcSurface. It relies on the quad
            // vertex buffer still being bound from the pass above.
            Gx.Device.SetRenderTarget(0, etcSurface);
            Gx.Device.Viewport = viewPort;
            Gx.Device.SetTexture(1, tmpTex);
            // Only the second texture's ratios change, since slot 1 now holds tmpTex while slot 0
            // still holds normalMap.
            scaleBuffer.Z = (float)(viewRect.Width) / tmpTex.Width;
            scaleBuffer.W = (float)(viewRect.Height) / tmpTex.Height;
            Gx.Device.SetTexScale(scaleBuffer);
            Gx.Device.SetBlur2(new Vector2(0, 1.0f / tmpTex.Height));
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);

            if (debugAmbientOcc) {
                Gx.Device.SaveSurfaceImage(etcSurface, "c:/tmp/test2.png");
            }

            Gx.Device.SetRenderTarget(0, oldTarget);
            Gx.Device.Viewport = viewPort;
            Gx.Device.SetDepthTarget(oldDepthTarget);
            Gx.Device.SetBlendState(oldBlendState);
            Gx.Device.SetTexture(0, oldTargetTexture);
            Gx.Device.SetTexture(1, oldRandomTexture);
            Gx.Device.SetProgram(shaderP1);
            // DrawOpaqueBodies reads TechniqueInternal after this call, so it must be Default
            // again here.
            Device.TechniqueInternal = Technique.Default;
            // The caller binds this blurred occlusion texture and sets its size for the shaded
            // passes.
            aoMap = etcTexture;
        }

        /// <summary>
        /// Draws the MO lists against visibleBodyItemsOpaqueFace with the same bias, technique
        /// order and fly-through rule as the body pass in DrawOpaqueBodies, but without ambient
        /// occlusion and without meshes.
        /// </summary>
        private void DrawOpaqueFaces(RenderList rl, IHasVisualOverride visualOverride)
        {
            lastBodyTexture = null;
            lastBodyColor = ColorValue.Empty;
            lastFinishStyle = FinishStyle.FRF_NORM;

            if (shiftBias) {
                // Set slope so polygons further in interface are clipped
                // The two are ideally the same.
                Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
            }

            bool flyThroughForRealistic = Device.TechniqueInternal == Technique.Default &&
                (FlyThrough || HostWindow.IsClipViewSet);

            if (rl.plasticMO.Count > 0) {
                DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsOpaqueFace, Technique.Plastic, ref rl.plasticMO);
            }
            if (rl.metallicMO.Count > 0) {
                DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsOpaqueFace, Technique.Metallic, ref rl.metallicMO);
            }
            if (rl.sketchMO.Count > 0) {
                DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsOpaqueFace, Technique.Sketch, ref rl.sketchMO);
            }
            if (rl.hatchMO.Count > 0) {
                DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsOpaqueFace, Technique.Hatch, ref rl.hatchMO);
            }
            if (rl.texturedMO.Count > 0) {
                DrawBodies(false, true, flyThroughForRealistic, rl.visibleBodyItemsOpaqueFace, Technique.Textured, ref rl.texturedMO);
            }
            // As in DrawOpaqueBodies, the method ends with zero bias and an empty mix value rather
            // than the previous state.
            if (shiftBias) {
                Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
            }
            Gx.Device.SetMixInner(Vector4.Empty);
        }
    }
}
