/*
 * Renders the see-through and overlay parts of a scene: transparent bodies, meshes and faces,
 * incomplete and ghost bodies, datum plane fills and outlines, body edges and body vertices. Most
 * methods follow one pattern: save the device blend and depth states (and sometimes bodyAlpha),
 * switch to the state the pass needs, draw each non-empty list of a RenderList with a matching
 * Technique, then put the saved values back. With the Default technique, transparent groups are
 * drawn twice in the same group order, first under a Cullccw render state and then under a Cullcw
 * one. Transform changes are bracketed by PushTransform and PopTransform, and these calls must
 * stay balanced across each method.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using OblaLio.Geometry;
using DxWrapper;
using Bounds=OblaLio.Geometry.BoxUV;
using CustomVertex=DxWrapper.CustomVertex;
using Device = DxWrapper.Device;
using IndexBuffer=DxWrapper.IndexBuffer;
using Matrix=OblaLio.Geometry.Matrix;
using Point=OblaLio.Geometry.Point3D;
using VertexBuffer=DxWrapper.VertexBuffer;
using Viewport=DxWrapper.Viewport;
using System.Windows;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics
        , IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Does nothing at all, not even a state change, when the RenderList has no transparent
        /// bodies and no transparent meshes.
        /// </summary>
        void DrawTransparentBodies(RenderList rl)
        {
            if (rl.transparentBodyCount + rl.transpMeshCount > 0)
            {
                // Clears the remembered body texture, color and finish style before the pass
                // starts; DrawTransparentFaces clears the same three fields.
                lastBodyTexture = null;
                lastBodyColor = ColorValue.Empty;
                lastFinishStyle = 0;
                // Saves bodyAlpha and the device blend and depth states. They are written back
                // only in the Default-technique branch further down; other paths leave the changed
                // state in place.
                int oldBodyAlpha = bodyAlpha;
                int oldBlendState = Gx.Device.BlendState;
                int oldDepthState = Gx.Device.DepthState;
                // Every body group in this method indexes into the same sorted item array, while
                // mesh groups use rl.visibleMeshItems.
                RenderBodyItem[] items = rl.visibleBodyItemsSorted;
                // When a cross section is being drawn, the render, blend and depth states are not
                // touched here, and only the single pass below runs.
                if (!drawCrossSection)
                {
                    // The Default technique gets the Cullccw render state plus
                    // BlendStateDoBlendDoWrite and DepthState2. Any other technique gets only the
                    // Cullnone render state, keeps the current blend and depth, and is drawn in
                    // one pass.
                    if (Device.TechniqueInternal == Technique.Default)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullccw);
                        Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                        Gx.Device.SetDepthState(Device.DepthState2);
                    }
                    else
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullnone);
                    }
                }
                // First pass. Each group is drawn only if its list is non-empty, and each maps to
                // a fixed technique: Second for plastic bodies and plain transparent meshes, Third
                // for metallic, Fourth for sketch, Fifth for hatch, Sixth for textured bodies and
                // textured meshes, and Seventh for colored meshes.
                if (rl.plasticT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Second, ref rl.plasticT);
                }
                if (rl.transparentMesh.Count > 0)
                {
                    DrawMeshes(rl.visibleMeshItems, Technique.Second, ref rl.transparentMesh);
                }
                if (rl.metallicT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Third, ref rl.metallicT);
                }
                if (rl.sketchT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Fourth, ref rl.sketchT);
                }
                if (rl.hatchT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Fifth, ref rl.hatchT);
                }
                if (rl.texturedT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Sixth, ref rl.texturedT);
                }
                if (rl.coloredTransparentMesh.Count > 0)
                {
                    DrawMeshes(rl.visibleMeshItems, Technique.Seventh, ref rl.coloredTransparentMesh);
                }
                if (rl.texturedTransparentMesh.Count > 0)
                {
                    DrawMeshes(rl.visibleMeshItems, Technique.Sixth, ref rl.texturedTransparentMesh);
                }

                // Second pass. It runs only without a cross section and with the Default
                // technique, and it repeats the same groups in the same order under the Cullcw
                // render state.
                if (!drawCrossSection)
                {
                    if (Device.TechniqueInternal == Technique.Default)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullcw);
                        if (rl.plasticT.Count > 0)
                        {
                            DrawBodies(true, false, false, items, Technique.Second, ref rl.plasticT);
                        }
                        if (rl.transparentMesh.Count > 0)
                        {
                            DrawMeshes(rl.visibleMeshItems, Technique.Second, ref rl.transparentMesh);
                        }
                        if (rl.metallicT.Count > 0)
                        {
                            DrawBodies(true, false, false, items, Technique.Third, ref rl.metallicT);
                        }
                        if (rl.sketchT.Count > 0)
                        {
                            DrawBodies(true, false, false, items, Technique.Fourth, ref rl.sketchT);
                        }
                        if (rl.hatchT.Count > 0)
                        {
                            DrawBodies(true, false, false, items, Technique.Fifth, ref rl.hatchT);
                        }
                        if (rl.texturedT.Count > 0)
                        {
                            DrawBodies(true, false, false, items, Technique.Sixth, ref rl.texturedT);
                        }
                        if (rl.coloredTransparentMesh.Count > 0)
                        {
                            DrawMeshes(rl.visibleMeshItems, Technique.Seventh, ref rl.coloredTransparentMesh);
                        }
                        if (rl.texturedTransparentMesh.Count > 0)
                        {
                            DrawMeshes(rl.visibleMeshItems, Technique.Sixth, ref rl.texturedTransparentMesh);
                        }

                        // Puts back the alpha, depth and blend saved at the start, now that both
                        // passes are done.
                        bodyAlpha = oldBodyAlpha;
                        Gx.Device.SetDepthState(oldDepthState);
                        Gx.Device.SetBlendState(oldBlendState);
                    }
                    // With cross-section drawing off, the render state always ends at
                    // RenderStateDefault for every technique, not at a saved value.
                    Gx.Device.SetRenderState(Device.RenderStateDefault);
                }
            }
        }

        /// <summary>
        /// Uses the same two-pass scheme as DrawTransparentBodies, but over the MT lists and the
        /// visibleBodyItemsTranspFace array, with no mesh groups. There is no early exit and no
        /// cross-section check, so device state is switched and then reset to the default render
        /// state even when every list is empty.
        /// </summary>
        void DrawTransparentFaces(RenderList rl)
        {
            lastBodyTexture = null;
            lastBodyColor = ColorValue.Empty;
            lastFinishStyle = 0;
            int oldBodyAlpha = bodyAlpha;
            int oldBlendState = Gx.Device.BlendState;
            int oldDepthState = Gx.Device.DepthState;
            RenderBodyItem[] items = rl.visibleBodyItemsTranspFace;
            // Default technique: Cullccw render state, blending with writing, and DepthState2. Any
            // other technique gets a single Cullnone pass.
            if (Device.TechniqueInternal == Technique.Default)
            {
                Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullccw);
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                Gx.Device.SetDepthState(Device.DepthState2);
            }
            else
            {
                Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullnone);
            }
            // Group-to-technique mapping matches the body groups of DrawTransparentBodies: plastic
            // Second, metallic Third, sketch Fourth, hatch Fifth, textured Sixth.
            if (rl.plasticMT.Count > 0)
            {
                DrawBodies(true, false, false, items, Technique.Second, ref rl.plasticMT);
            }
            if (rl.metallicMT.Count > 0)
            {
                DrawBodies(true, false, false, items, Technique.Third, ref rl.metallicMT);
            }
            if (rl.sketchMT.Count > 0)
            {
                DrawBodies(true, false, false, items, Technique.Fourth, ref rl.sketchMT);
            }
            if (rl.hatchMT.Count > 0)
            {
                DrawBodies(true, false, false, items, Technique.Fifth, ref rl.hatchMT);
            }
            if (rl.texturedMT.Count > 0)
            {
                DrawBodies(true, false, false, items, Technique.Sixth, ref rl.texturedMT);
            }
            // Default technique only: the groups are repeated in the same order under the Cullcw
            // render state, then alpha, depth and blend are restored.
            if (Device.TechniqueInternal == Technique.Default)
            {
                Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullcw);
                if (rl.plasticMT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Second, ref rl.plasticMT);
                }
                if (rl.metallicMT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Third, ref rl.metallicMT);
                }
                if (rl.sketchMT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Fourth, ref rl.sketchMT);
                }
                if (rl.hatchMT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Fifth, ref rl.hatchMT);
                }
                if (rl.texturedMT.Count > 0)
                {
                    DrawBodies(true, false, false, items, Technique.Sixth, ref rl.texturedMT);
                }
                bodyAlpha = oldBodyAlpha;
                Gx.Device.SetDepthState(oldDepthState);
                Gx.Device.SetBlendState(oldBlendState);
            }
            // The render state is reset to RenderStateDefault for every technique.
            Gx.Device.SetRenderState(Device.RenderStateDefault);
        }

        /// <summary>
        /// Draws the L groups, the ghost groups and their transparent counterparts by passing each
        /// non-empty list, with a technique, to the three-argument DrawIncompleteBodies overload.
        /// Body groups read visibleBodyItemsSorted and ghost mesh groups read visibleMeshItems.
        /// </summary>
        void DrawIncompleteBodies(RenderList rl)
        {
            int oldBodyAlpha = bodyAlpha;
            int oldBlendState = Gx.Device.BlendState;
            int oldDepthState = Gx.Device.DepthState;
            // Default technique without a cross section only: the opaque incomplete groups and
            // ghost meshes are first drawn with Technique.First under BlendStateNoBlendNoWrite.
            // The blend state is then switched to BlendStateDoBlendDoWrite before the
            // technique-specific pass below.
            if (!drawCrossSection &&
                Device.TechniqueInternal == Technique.Default)
            {
                Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                if (rl.plasticL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                Technique.First,
                                                                ref rl.plasticL);
                if (rl.ghost.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                             Technique.First,
                                                             ref rl.ghost);
                if (rl.metallicL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                 Technique.First,
                                                                 ref rl.metallicL);
                if (rl.sketchL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                               Technique.First,
                                                               ref rl.sketchL);
                if (rl.hatchL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                              Technique.First,
                                                              ref rl.hatchL);
                if (rl.ghostMesh.Count > 0) DrawIncompleteBodies(rl.visibleMeshItems,
                                                                 Technique.First,
                                                                 ref rl.ghostMesh);
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            }

            // This pass runs on every path. Plastic and ghost bodies use Second, metallic Third,
            // sketch Fourth and hatch Fifth; ghost meshes use Second.
            if (rl.plasticL.Count > 0)
                DrawIncompleteBodies(rl.visibleBodyItemsSorted, Technique.Second, ref rl.plasticL);
            if (rl.ghost.Count > 0)
                DrawIncompleteBodies(rl.visibleBodyItemsSorted, Technique.Second, ref rl.ghost);
            if (rl.metallicL.Count > 0)
                DrawIncompleteBodies(rl.visibleBodyItemsSorted, Technique.Third, ref rl.metallicL);
            if (rl.sketchL.Count > 0)
                DrawIncompleteBodies(rl.visibleBodyItemsSorted, Technique.Fourth, ref rl.sketchL);
            if (rl.hatchL.Count > 0)
                DrawIncompleteBodies(rl.visibleBodyItemsSorted, Technique.Fifth, ref rl.hatchL);

            if (rl.ghostMesh.Count > 0)
                DrawIncompleteBodies(rl.visibleMeshItems, Technique.Second, ref rl.ghostMesh);

            // The six transparent incomplete lists are summed, so the render and depth state
            // changes below happen only when at least one of them has items.
            if (rl.plasticTL.Count + rl.metallicTL.Count + rl.sketchTL.Count + rl.hatchTL.Count +
                rl.ghostT.Count + rl.ghostTranspMesh.Count > 0)
            {
                // Default technique without a cross section: the Bias0Slope0 Cullccw render state
                // with DepthState2. Otherwise the lists are drawn once under whatever state is
                // current.
                if (!drawCrossSection &&
                    Device.TechniqueInternal == Technique.Default)
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
                    Gx.Device.SetDepthState(Device.DepthState2);
                }
                if (rl.plasticTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                 Technique.Second,
                                                                 ref rl.plasticTL);
                if (rl.ghostT.Count > 0)
                    DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                         Technique.Second,
                                         ref rl.ghostT);
                if (rl.metallicTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                  Technique.Third,
                                                                  ref rl.metallicTL);
                if (rl.sketchTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                Technique.Fourth,
                                                                ref rl.sketchTL);
                if (rl.hatchTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                               Technique.Fifth,
                                                               ref rl.hatchTL);
                if (rl.ghostTranspMesh.Count > 0)
                    DrawIncompleteBodies(rl.visibleMeshItems,
                                         Technique.Second,
                                         ref rl.ghostTranspMesh);
                // Repeats the same transparent groups under the Cullcw render state. The render
                // state is then set to Bias0Slope0 Cullnone rather than to a saved value, and the
                // depth state saved at the start is restored. This is the only place in the method
                // where depth is restored.
                if (!drawCrossSection &&
                    Device.TechniqueInternal == Technique.Default)
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    if (rl.plasticTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                     Technique.Second,
                                                                     ref rl.plasticTL);
                    if (rl.ghostT.Count > 0)
                        DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                             Technique.Second,
                                             ref rl.ghostT);
                    if (rl.metallicTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                      Technique.Third,
                                                                      ref rl.metallicTL);
                    if (rl.sketchTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                    Technique.Fourth,
                                                                    ref rl.sketchTL);
                    if (rl.hatchTL.Count > 0) DrawIncompleteBodies(rl.visibleBodyItemsSorted,
                                                                   Technique.Fifth,
                                                                   ref rl.hatchTL);
                    if (rl.ghostTranspMesh.Count > 0)
                        DrawIncompleteBodies(rl.visibleMeshItems,
                                             Technique.Second,
                                             ref rl.ghostTranspMesh);
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
                    Gx.Device.SetDepthState(oldDepthState);
                }
            }

            // Blend state and bodyAlpha are restored on every path. The render state is never
            // saved by this method.
            Gx.Device.SetBlendState(oldBlendState);

            bodyAlpha = oldBodyAlpha;
        }

        /// <summary>
        /// Works out the fill and outline colors for a datum. autoFill or autoLine stays true when
        /// the datum's attribute does not set that color. Color.Empty means nothing is drawn for
        /// that part, as the private DrawDatumDisplay shows by checking fillColor.A and
        /// lineColor.IsEmpty.
        /// </summary>
        internal void GetDatumInteriorColor(IDatumPlanarBase datum, out Color fillColor, out Color lineColor, out bool autoFill, out bool autoLine)
        {
            // Both colors start as automatic and empty, so a datum without an attribute falls
            // through to the defaults below.
            autoFill = true;
            autoLine = true;
            fillColor = lineColor = Color.Empty;
            DatumPlaneGraphicsAttribute attrib;
            // An explicitly set fill or outline color in the attribute wins and turns off the
            // automatic choice for that part alone.
            if (AppearanceHelper.GetDatumPlaneAttribute(datum, out attrib))
            {
                if (attrib.IsFillColorSet)
                {
                    autoFill = false;
                    fillColor = attrib.FillColor.Color;
                }
                if (attrib.IsOutlineColorSet)
                {
                    autoLine = false;
                    lineColor = attrib.OutlineColor.Color;
                }
            }
            // Fallbacks apply only to the colors that are still automatic; explicitly set colors
            // are never overwritten.
            if (autoLine || autoFill)
            {
                // For a datum listed in HostWindow.ClipDatums, the fill is always empty. The
                // outline is either empty or a fixed color, depending on
                // IncubatorOptions.ClipPlaneNoOutline.
                if (HostWindow.ClipDatums.ContainsKey(datum))
                {
                    if (autoFill)
                    {
                        fillColor = Color.Empty;
                    }
                    if (autoLine)
                    {
                        lineColor = IncubatorOptions.ClipPlaneNoOutline ? Color.Empty : Color.FromArgb(255, 102, 51);
                    }
                }
                else
                {
                    if (autoLine)
                    {
                        // A datum counts as pinned only if it implements IPinnedDatum and its
                        // Pinned flag is true; every other datum gets LightSlateGray.
                        var pinned = datum as IPinnedDatum;
                        if (pinned != null && pinned.Pinned)
                        {
                            lineColor = Color.FromArgb(46, 204, 113);
                        }
                        else
                        {
                            lineColor = Color.LightSlateGray;
                        }


                    }
                    if (autoFill)
                    {
                        // Color.FromArgb(alpha, baseColor) keeps the base color's RGB and replaces
                        // its alpha. A reference plane therefore gets white at alpha 20 while a
                        // section is shown and alpha 30 otherwise. Reference axes get no fill, and
                        // contour slices and any unlisted type get opaque red.
                        switch (datum.Type)
                        {
                            case DatumType.WorkPlane:
                                fillColor = Color.FromArgb(5, Color.Blue);
                                break;
                            case DatumType.ReferencePlane:
                                int alpha = HostWindow.ShowSection ? 20 : 30;
                                fillColor = Color.FromArgb(alpha, Color.White);
                                break;
                            case DatumType.ReferenceConicalSurface:
                                fillColor = Color.FromArgb(65, Color.White);
                                break;
                            case DatumType.ReferenceAxis:
                                fillColor = Color.Empty;
                                break;
                            case DatumType.ContourSlice:
                                fillColor = Color.Red;
                                break;
                            case DatumType.ClipPlane:
                                fillColor = Color.FromArgb(10, Color.White);
                                break;
                            default:
                                fillColor = Color.Red;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skips contour slices, skips datums without a display, and skips displays with an empty
        /// extent. In all three cases the transform stack is never touched.
        /// </summary>
        public void DrawDatumDisplay(IDatumPlanarBase datum, IPlane sectionPlane, Color fillColor, Color lineColor, bool visible)
        {
            if (datum.Type == DatumType.ContourSlice)
                return;
            DatumPlaneDisplay display = DemandDatumDisplay(datum);
            if (display != null)
            {
                Bounds bounds = display.GetExtent(this);
                if (!bounds.IsEmpty)
                {
                    // The master datum, not the occurrence, is what the mirror-display check below
                    // looks up.
                    IDatumPlanarBase master = Occurrence.GetMaster(datum);
                    bool hasTransform = false;
                    var transOcc = datum as ITransformOcc;
                    // For an occurrence whose transform from the master is not the identity, the
                    // section plane is moved by the inverse transform and the scene transform gets
                    // xform. This keeps the plane and the display geometry in the same
                    // coordinates.
                    if (transOcc != null)
                    {
                        var xform = transOcc.TransformFromMaster;
                        if (!xform.IsIdentity)
                        {
                            if (sectionPlane != null) sectionPlane = sectionPlane.CreateTransformedCopy(xform.Inverse);
                            PushTransform();
                            AddTransform(xform);
                            hasTransform = true;
                        }
                    }
                    // The finally block pops the pushed transform even if drawing throws, so the
                    // transform stack stays balanced.
                    try
                    {
                        // An invisible datum is still drawn when the mirror display reports its
                        // master as in display.
                        if (visible || HostWindow.MirrorDatumDisplay.IsMirrorInDisplay(master))
                            DrawDatumDisplay(display, sectionPlane, fillColor, lineColor);
                    }
                    finally
                    {
                        if (hasTransform) PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Returns how far the datum display is grown, scaled from the pixel size. When
        /// IsLegacy(1.32) is true, the result is 0.1*sqrt(pixelSize): for example, pixelSize 0.04
        /// gives 0.02.
        /// </summary>
        public double CalculateDatumInflation(double pixelSize)
        {
            if (LegacyBehavior.IsLegacy(1.32)) return 0.1 * Math.Sqrt(pixelSize);
            // Otherwise the base value is pixelSize*datumInflation. In fly-through mode with far
            // minus near equal to 10, the value is multiplied by 2/10 = 0.2. Outside fly-through
            // with Zoom 4, it is multiplied by 1/4. A depth range of 2 or less, or a Zoom of 1 or
            // less, leaves the base value unchanged.
            double value = pixelSize * datumInflation;
            if (FlyThrough)
            {
                double d = farPlane - nearPlane;
                if (d > 2.0) value *= 2.0 / d;
            }
            else if (Zoom > 1)
            {
                value *= 1 / Zoom;
            }
            return value;
        }

        /// <summary>
        /// Draws nothing while printGraphics is set. The fill is drawn only when its alpha is
        /// non-zero and no section is shown, and the outline only when lineColor is not Empty.
        /// </summary>
        private void DrawDatumDisplay(DatumPlaneDisplay display, IPlane xPlane, Color fillColor, Color lineColor)
        {
            if (display == null || printGraphics != null) return;
            double inflation = CalculateDatumInflation(PixelSize);
            // SetBlendState and SetDepthState return the previous values, which are written back
            // at the end of the method.
            int oldBlend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepth = Gx.Device.SetDepthState(Device.DepthState2);
            double lineWidth = GraphicsScene.lineWidth;
            if (fillColor.A != 0 && !HostWindow.ShowSection)
            {
                // The render state and shader program are swapped just for the interior fill and
                // restored right after it, so the outline below uses the render state the caller
                // had.
                int oldRenderState = Gx.Device.SetRenderState(Device.RenderStateBias0SlopeN10Cullnone);

                EffectHandle oldProgram = Gx.Device.SetProgram(Device.ShaderDatumInterior);
                Gx.Device.SetFillColor(fillColor);
                Gx.Device.BeginProgram();
                display.DrawInterior(this, inflation);
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(oldProgram);
                Gx.Device.SetRenderState(oldRenderState);
            }
            if (!lineColor.IsEmpty)
            {
                // The boundary is drawn twice with the same geometry but with different alpha and
                // depth state. FlushThickLine sits between the two draws, before the depth state
                // changes, which separates the two batches.
                Gx.Device.BeginThickLine(false, false, false);

                // draw outline - visible portion
                int alpha = lineFrontAlpha;
                display.DrawBoundary(this, xPlane, inflation, lineWidth, Color.FromArgb(alpha, lineColor));
                Gx.Device.FlushThickLine();

                // draw outline - hidden portion
                Gx.Device.SetDepthState(Device.DepthState0);
                alpha = lineFrontAlpha2;
                display.DrawBoundary(this, xPlane, inflation, lineWidth, Color.FromArgb(alpha, lineColor));
                Gx.Device.EndThickLine();
            }
            Gx.Device.SetDepthState(oldDepth);
            Gx.Device.SetBlendState(oldBlend);
        }

        /// <summary>
        /// The edge shader is chosen from two flags, isClipping and IsClipViewSet, giving four
        /// variants. In HiddenWire mode with hardware hidden line enabled, the body edges get an
        /// extra sweep under DepthState0 with drawHardwareHiddenLine set. That sweep is followed by
        /// the normal DepthState3 sweep.
        /// </summary>
        private void DrawCompleteEdges(RenderList renderList, int start, int count, int start2, int count2, bool opaque)
        {
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
            var shaderHandle = isClipping
                ? (HostWindow.IsClipViewSet ? Device.ShaderEdgeClipClipView : Device.ShaderEdgeClip)
                : (HostWindow.IsClipViewSet ? Device.ShaderEdgeClipView : Device.ShaderEdge);
            EffectHandle oldEffectHandle = Gx.Device.SetProgram(shaderHandle);
            Gx.Device.BeginProgram();
            if (useHardwareHiddenLine && HostWindow.RenderingMode == RenderingMode.HiddenWire)
            {
                Gx.Device.SetDepthState(Device.DepthState0);
                drawHardwareHiddenLine = true;
                DrawBodyItemEdgesInternal(renderList.visibleBodyItemsSorted, start, count);
                drawHardwareHiddenLine = false;
                Gx.Device.SetDepthState(Device.DepthState3);
            }
            // A count of zero skips the body edge sweep, and a count2 of zero skips the mesh
            // edges.
            if (count > 0) DrawBodyItemEdgesInternal(renderList.visibleBodyItemsSorted, start, count);
            if (count2 > 0)
            {
                // Meshes that are not opaque switch to DepthState2 for their edges. Opaque meshes
                // keep DepthState3.
                if (!opaque) Gx.Device.SetDepthState(Device.DepthState2);
                DrawMeshItemEdgesInternal(renderList.visibleMeshItems, start2, count2);
            }
            // Restores the program, blend and depth states that were saved when each was set.
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldEffectHandle);
            Gx.Device.SetBlendState(oldBlendState);
            Gx.Device.SetDepthState(oldDepthState);
        }

        /// <summary>
        /// A simpler form of DrawCompleteEdges: only body edges, no mesh edges and no hidden-line
        /// sweep. The shader depends only on isClipping, not on the clip view.
        /// </summary>
        private void DrawIncompleteEdges(RenderList renderList, int start, int count)
        {
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
            EffectHandle shaderHandle = isClipping ? Device.ShaderEdgeClip : Device.ShaderEdge;
            EffectHandle oldEffectHandle = Gx.Device.SetProgram(shaderHandle);
            Gx.Device.BeginProgram();
            DrawBodyItemEdgesInternal(renderList.visibleBodyItemsSorted, start, count);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(oldEffectHandle);
            Gx.Device.SetBlendState(oldBlendState);
            Gx.Device.SetDepthState(oldDepthState);
        }

        /// <summary>
        /// Draws the vertices of each body display that has perEdgeInfo as a point list, walking
        /// the whole visibleBodyItemsSorted array. If the chosen sphere shader is null, it returns
        /// before any device state is changed.
        /// </summary>
        private void DrawBodyVertices(RenderList renderList, int start, int count)
        {
            double vs = vertexSize;
            EffectHandle sh = isClipping
                ? (HostWindow.IsClipViewSet ? Device.ShaderSphereClipClipView : Device.ShaderSphereClip)
                : (HostWindow.IsClipViewSet ? Device.ShaderSphereClipView : Device.ShaderSphere);
            if (sh == null) return;
            int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);
            // sh now holds the previous program, which is set back after EndProgram.
            sh = Gx.Device.SetProgram(sh);
            Gx.Device.SetLineWidth((float)vs);
            Gx.Device.BeginProgram();
            RenderPartItem prevItem = null;
            bool isTransformed = false;
            bool isSkipCutted = false;
            // One PushTransform covers the whole loop and is matched by
            // PopTransform(isTransformed) after it. Inside the loop, the transform changes only
            // when the part item changes. An identity item calls SetTransform() only if the
            // previous item had set a transform.
            PushTransform();
            for (int i = 0; i < renderList.visibleBodyItemsSorted.Length; i++)
            {
                RenderBodyItem renderItem = renderList.visibleBodyItemsSorted[i];
                if (prevItem != renderItem.item)
                {
                    prevItem = renderItem.item;
                    if (!prevItem.TransformIsIdentity)
                    {
                        isTransformed = true;
                        SetTransform(prevItem.Transform);
                    }
                    else if (isTransformed)
                    {
                        isTransformed = false;
                        SetTransform();
                    }
                }
                // Plane-clip skipping is switched only when it differs from the previous item, and
                // it is turned off after the loop if it was left on.
                if (isSkipCutted != renderItem.skipCut)
                {
                    Gx.Device.SkipPlaneClip(renderItem.skipCut ? 1.0f : 0.0f);
                    isSkipCutted = renderItem.skipCut;
                }
                BodyDisplay bd = renderItem.actualBodyDisplay;
                if (bd != null)
                {
                    if (bd.perEdgeInfo != null)
                    {
                        // A pending transform on the display is pushed just around this display's
                        // drawing and popped before the next item.
                        if (bd.isTransformPending)
                        {
                            PushTransform();
                            AddTransform(bd.PendingTransform);
                        }
                        // bright green vertex color
                        ColorHls hlsColor = renderItem.bodyColor.Color;
                        if (hlsColor.Saturation < 0.0001)
                        {
                            hlsColor.Hue = 120.0f;
                        }
                        else
                        {
                            hlsColor.Saturation = 1.0f;
                        }
                        hlsColor.Light = 0.9f;
                        ColorValue newColor = ColorValue.FromColor(hlsColor);
                        Gx.Device.SetLineColor(newColor);
                        // A negative vertex count means the vertex graphics have not been built
                        // yet, so they are built on first use. A count of zero draws nothing.
                        if (bd.bodyVertexGraphicsCnt < 0)
                            bd.BuildBodyVertexGraphics();
                        if (bd.bodyVertexGraphicsCnt > 0)
                        {
                            Gx.Device.SetVertexBuffer(0, bd.bodyVertexGraphics, 0,
                                                      CustomVertex.PositionOnly.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, bd.bodyVertexGraphicsCnt);
                        }
                        if (bd.isTransformPending)
                        {
                            PopTransform();
                        }
                    }
                }
            }
            if (isSkipCutted) Gx.Device.SkipPlaneClip(0.0f);
            PopTransform(isTransformed);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(sh);
            Gx.Device.SetBlendState(oldBlendState);
            Gx.Device.SetDepthState(oldDepthState);
        }

        /// <summary>
        /// Draws edges for subItems from start to start+count-1 inside one BeginDrawLineList /
        /// EndDrawPrimitives bracket, so start+count must not exceed the array length. The
        /// transform handling matches DrawBodyVertices.
        /// </summary>
        private void DrawBodyItemEdgesInternal(RenderBodyItem[] subItems, int start, int count)
        {
            RenderPartItem prevItem = null;
            bool isTransformed = false;
            bool isSkipCutted = false;
            // lastEdgeColor is cleared so the first item always sets a line color.
            this.lastEdgeColor = ColorValue.Empty;
            var edo = HostWindow.EdgeDisplayOptions;
            Gx.Device.BeginDrawLineList();
            PushTransform();
            for (int i = start; i < start+count; i++)
            {
                RenderBodyItem renderItem = subItems[i];
                bool needSkipCut = renderItem.skipCut;
                // Plane-clip skipping is toggled only while clipping, and only when it changes
                // between items.
                if (isClipping && isSkipCutted != needSkipCut)
                {
                    Gx.Device.SkipPlaneClip(needSkipCut ? 1.0f : 0.0f);
                    isSkipCutted = needSkipCut;
                }
                if (prevItem != renderItem.item)
                {
                    prevItem = renderItem.item;
                    if (!prevItem.TransformIsIdentity)
                    {
                        isTransformed = true;
                        SetTransform(prevItem.Transform);
                    }
                    else if (isTransformed)
                    {
                        isTransformed = false;
                        SetTransform();
                    }
                }

                // The edge alpha is scaled by bodyAlpha using integer math. For example, A 200
                // with bodyAlpha 128 gives 200*128/255 = 100.
                if (this.lastEdgeColor != renderItem.edgeColor)
                {
                    int edgeAlpha = renderItem.edgeColor.A * this.bodyAlpha / 255;
                    this.lastEdgeColor = ColorValue.FromColorValue(edgeAlpha, renderItem.edgeColor);
                    Gx.Device.SetLineColor(this.lastEdgeColor);
                }
                DrawBodyEdges(renderItem, ref edo);
            }
            Gx.Device.EndDrawPrimitives();
            if (isClipping && isSkipCutted) Gx.Device.SkipPlaneClip(0.0f);
            PopTransform(isTransformed);
        }
    }
}
