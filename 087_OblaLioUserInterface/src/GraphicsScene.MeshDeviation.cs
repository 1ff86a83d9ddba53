/*
 * Draws the results of deviation and thickness analyses into the scene. The mesh-to-solid
 * deviation view shades a mesh by signed deviation against a target. In porcupine mode it also
 * draws the target body, a gray shaded copy of the mesh, coloured wire overlays and sampling
 * points. Probes are drawn as double-headed arrows with screen-space labels. Other methods draw a
 * clearance line, mesh intersections in two culling passes, and a thickness-shaded mesh with its
 * edges. The methods share the scene's transform stack (PushTransform/AddTransform/PopTransform),
 * the `material` and `pixelSize` fields, and the device's blend, depth, render and shader state.
 * Each method saves the device values it changes and passes them back before returning.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using DxWrapper;

using Point = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;
using Matrix = OblaLio.Geometry.Matrix;
using Color = System.Drawing.Color;
using DrawStringFormat = DxWrapper.DrawStringFormat;

using System.Windows.Forms;
using System.Windows.Input;

using OblaLio.Geometry;
using OblaLio.Win32;
using OblaLio.Collections;

using UserSettings = OblaLio.UserSettings;
using OblaLio;
namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay
    {
        #region PLF functions
        /// <summary>
        /// Picks the model transform from the source's type and draws the deviation mesh with the
        /// deviation shader under that transform. In porcupine mode it then draws extra passes: the
        /// target body, a gray Phong copy of the mesh, and the negative, equal and positive wires.
        /// The target body is drawn under its own transform by popping the mesh transform, drawing,
        /// and pushing it again. Sampling points come last. Blend and depth state are restored to
        /// the values captured at the start.
        /// </summary>
        public void DrawMeshToSolidDeviation(AnalysisDeviationData data, IAbstractView view)
        {
            // The value returned here is passed back at the end, so the caller's blend state
            // survives the several blend changes made below.
            int oldBlendMode = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            IMesh meshToDraw;
            INominalBody bodToDraw;
            IEvaluation trg = data.Target;

            // The depth state is captured in the same way, because the porcupine passes switch
            // between DepthState0, 2 and 3 several times.
            int oldDepthState = Gx.Device.SetDepthState(Device.DepthState3);

            Matrix transform;
            // For a mesh source, the base transform is the mesh's MasterTransform, composed as
            // viewSpecific * master when the view supplies its own transform.
            if ((meshToDraw = data.Source as IMesh) != null)
            {
                // If there's a view-specific transform for the mesh to draw, multiply it in with the extra transform.
                transform = meshToDraw.MasterTransform;
                Matrix viewSpecificTransform = GetViewSpecificTransform(meshToDraw, view);
                if (viewSpecificTransform != null)
                    transform = viewSpecificTransform * transform;
            }
            else if ((bodToDraw = data.Source as INominalBody) != null)
            {
                // A body source takes its base transform from its display's PendingTransform
                // rather than from the body itself, then composes the view-specific transform the
                // same way.
                var bodyDisplay = data.SourceDisplay;
                transform = bodyDisplay.PendingTransform;
                Matrix viewSpecificTransform = GetViewSpecificTransform(bodToDraw, view);
                if (viewSpecificTransform != null)
                    transform = viewSpecificTransform * transform;
            }
            else
                transform = Matrix.Identity;

            // Despite the name, true means a transform was pushed; every PopTransform guarded by
            // this flag balances that push, and the target passes re-push it after popping.
            bool skipTransform = false;
            if (!transform.IsIdentity)
            {
                PushTransform();
                AddTransform(transform);
                skipTransform = true;
            }

            // Porcupine mode draws into the PickingFront depth buffer with a no-write blend state;
            // at the end that buffer is cleared and Selection is set again.
            if (data.GraphicsMode == AnalysisDeviationGraphicsMode.Porcupine)
            {
                SetDepthBuffer(DepthBuffer.PickingFront);
                Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendNoWrite);
            }

            //Draw source mesh
            int renderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
            // When the host window has a clip view set, the clip variant of the deviation shader
            // is used, so geometry is clipped the same way as the rest of the view.
            var prevProgram = HostWindow.IsClipViewSet ? Gx.Device.SetProgram(Device.ShaderMeshDeviationClipView) : Gx.Device.SetProgram(Device.ShaderMeshDeviation);

            // The three colours are converted to Vector4 and passed with data.tolearnceRange to
            // the shader, which colours each part of the mesh from these values.
            MeshDeviationInfo info = new MeshDeviationInfo();
            info.NegColor = Vector4.FromColor(data.NegColor);
            info.EqlColor = Vector4.FromColor(data.EqlColor);
            info.PosColor = Vector4.FromColor(data.PosColor);
            info.Range = data.tolearnceRange;
            Gx.Device.SetMeshDeviationInfo(info);
            // EnsureGraphics runs before BeginProgram so the display's buffers exist when DrawMesh
            // submits them.
            data.deviationDisplay.EnsureGraphics();
            Gx.Device.BeginProgram();
            data.deviationDisplay.DrawMesh();

            Gx.Device.EndProgram();
            // The previous shader is restored right away, because the porcupine branch below
            // installs its own programs.
            Gx.Device.SetProgram(prevProgram);

            Gx.Device.SetRenderState(renderState);

            //  Clear target mesh
            //  change depth state to less or equal
            if (data.GraphicsMode == AnalysisDeviationGraphicsMode.Porcupine)
            {
                // DepthState2 is the depth state for the porcupine passes; the target and final
                // mesh passes switch temporarily to DepthState3 and then back to 2.
                Gx.Device.SetDepthState(Device.DepthState2);

                // An opaque, visible target is drawn here, before the gray mesh and wires, so they
                // are depth-tested against it. A hidden or transparent target is drawn later,
                // inside the positive-wire branch.
                if (data.ShowTarget && !data.TransparentTarget)
                {
                    // The mesh transform is popped so the target is drawn with only its own
                    // transform, not with both stacked.
                    if (skipTransform)
                        PopTransform();

                    // Clearing depth first means only the target's depth is in the buffer when the
                    // following mesh passes test against it.
                    ClearDepthBuffer();

                    //Force Target body write to depth buffer
                    Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);

                    //Transform on target mesh

                    bool applytrg = false;
                    // The target's transform is built like the source's: PendingTransform, with
                    // any view-specific transform multiplied in on the left.
                    Matrix trgTransform = data.TargetDisplay.PendingTransform;
                    Matrix trgviewSpecificTransform = GetViewSpecificTransform(trg, view);
                    if (trgviewSpecificTransform != null)
                        trgTransform = trgviewSpecificTransform * trgTransform;
                    // An identity target transform is not pushed, and applytrg records whether a
                    // matching PopTransform is needed.
                    if (!trgTransform.IsIdentity)
                    {
                        PushTransform();
                        AddTransform(trgTransform);
                        applytrg = true;
                    }

                    // The target is drawn flat-shaded with a no-write blend state; the do-write
                    // blend state is set again straight after.
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
                    renderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                    var prevProgram1 = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                    Gx.Device.BeginProgram();
                    ((IBodyDisplayBase)data.TargetDisplay).DrawMesh();

                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(prevProgram1);
                    Gx.Device.SetRenderState(renderState);
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                    // The target's transform is removed before the mesh transform is pushed again,
                    // so the stack ends up as it was before this block.
                    if (applytrg)
                        PopTransform();

                    // DepthState2 is set again, and the mesh transform is re-pushed only if one
                    // was pushed at the start.
                    Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

                    if (skipTransform)
                    {
                        PushTransform();
                        AddTransform(transform);
                    }
                }
                else
                {
                    // With no opaque target to draw, only the blend state is switched back to
                    // do-write before the gray mesh pass.
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                }

                //Now draw output mesh
                renderState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
                // The deviation mesh is drawn again with Phong shading in low-gloss gray;
                // SetBodyMaterial fills the shared `material` field, which SetMaterial then sends
                // to the device.
                prevProgram = Gx.Device.SetProgram(Device.ShaderBodyPhong);
                SetBodyMaterial(Color.Gray, FinishStyle.LowGloss, 100);
                Gx.Device.SetMaterial(material);
                Gx.Device.BeginProgram();
                data.deviationDisplay.DrawMesh();
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(prevProgram);
                Gx.Device.SetRenderState(renderState);

                //Now overlay on top of the comparison colors so we get black lines there as well
                Gx.Device.BeginThickLine(false, false, false);

                // Negative wires are drawn at alpha 180. If the target is hidden or transparent, a
                // second pass at alpha 90 is drawn under DepthState0, and DepthState3 is set
                // afterwards.
                if (data.negWire != null)
                {
                    Gx.Device.DrawThickLines(data.negWire, -2, Color.FromArgb(180, data.NegColor), 0, 1);
                    if (!data.ShowTarget || data.TransparentTarget)
                    {
                        // Flushing before the depth change sends the queued alpha-180 lines under
                        // the earlier depth state, so only the alpha-90 copy uses DepthState0.
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetDepthState(Device.DepthState0);
                        Gx.Device.DrawThickLines(data.negWire, -2, Color.FromArgb(90, data.NegColor), 0, 1);
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetDepthState(Device.DepthState3);
                    }
                }

                if (data.eqlWire != null)
                {
                    // Equal-deviation wires are drawn as points, not lines, in the same thick-line
                    // batch as the negative wires.
                    Gx.Device.DrawThickPoints(data.eqlWire, -3, Color.FromArgb(180, data.EqlColor));
                }

                // The thick-line batch is closed here because the target may be drawn before the
                // positive wires. When posWire is null, the else branch below closes the batch
                // instead.
                if (data.posWire != null)
                {
                    Gx.Device.EndThickLine();

                    // This is the later target pass for a hidden or transparent target. It is the
                    // same sequence as the earlier block, so the positive wires and the final flat
                    // mesh pass are depth-tested against the target.
                    if (!data.ShowTarget || data.TransparentTarget)
                    {
                        //Draw target model

                        if (skipTransform)
                            PopTransform();

                        // The depth buffer is cleared again for this target pass, so it starts
                        // empty whichever target branch ran.
                        ClearDepthBuffer();

                        //Force Target body write to depth buffer
                        Gx.Device.SetDepthState(DxWrapper.Device.DepthState3);

                        //Transform on target mesh

                        bool applytrg = false;
                        // The target's transform is composed from PendingTransform and any
                        // view-specific transform, just as in the earlier target pass.
                        Matrix trgTransform = data.TargetDisplay.PendingTransform;
                        Matrix trgviewSpecificTransform = GetViewSpecificTransform(trg, view);
                        if (trgviewSpecificTransform != null)
                            trgTransform = trgviewSpecificTransform * trgTransform;
                        if (!trgTransform.IsIdentity)
                        {
                            PushTransform();
                            AddTransform(trgTransform);
                            applytrg = true;
                        }

                        // The flat-shaded target is drawn under the no-write blend state, and the
                        // do-write blend state is set again after DrawMesh.
                        Gx.Device.SetBlendState(Device.BlendStateDoBlendNoWrite);
                        renderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                        var prevProgram1 = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                        Gx.Device.BeginProgram();
                        ((IBodyDisplayBase)data.TargetDisplay).DrawMesh();

                        Gx.Device.EndProgram();
                        Gx.Device.SetProgram(prevProgram1);
                        Gx.Device.SetRenderState(renderState);
                        Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                        // The target transform is popped before the mesh transform is pushed
                        // again, keeping pushes and pops paired.
                        if (applytrg)
                            PopTransform();

                        Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);

                        if (skipTransform)
                        {
                            PushTransform();
                            AddTransform(transform);
                        }
                    }

                    // A new thick-line batch holds the positive wires. For a hidden or transparent
                    // target it uses the same two-pass scheme as the negative wires: alpha 180,
                    // then alpha 90 under DepthState0.
                    Gx.Device.BeginThickLine(false, false, false);
                    Gx.Device.DrawThickLines(data.posWire, -2, Color.FromArgb(180, data.PosColor), 0, 1);
                    if (!data.ShowTarget || data.TransparentTarget)
                    {
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetDepthState(Device.DepthState0);
                        Gx.Device.DrawThickLines(data.posWire, -2, Color.FromArgb(90, data.PosColor), 0, 1);
                        Gx.Device.FlushThickLine();
                        Gx.Device.SetDepthState(Device.DepthState3);
                    }


                    Gx.Device.EndThickLine();

                    // Depth is cleared after the positive wires only for a hidden or transparent
                    // target, before the final flat pass of the deviation mesh.
                    if (!data.ShowTarget || data.TransparentTarget)
                    {
                        ClearDepthBuffer();
                    }

                    Gx.Device.SetDepthState(Device.DepthState3);

                    // The deviation mesh is drawn a last time, flat-shaded with a no-write blend
                    // state under DepthState3. Blend is then set back to do-write and depth to
                    // DepthState2.
                    Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendNoWrite);
                    renderState = Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                    prevProgram = Gx.Device.SetProgram(Device.ShaderBodyFlat);
                    Gx.Device.BeginProgram();
                    data.deviationDisplay.DrawMesh();

                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(prevProgram);
                    Gx.Device.SetRenderState(renderState);
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    Gx.Device.SetDepthState(DxWrapper.Device.DepthState2);
                }
                else
                    Gx.Device.EndThickLine();
            }

            // draw sampling points
            if ((data.ShowSamplingPoints) && (data.points != null))
            {
                // Sampling points use a large negative bias render state, and the state returned
                // here is restored right after the points are drawn.
                int oldState1 = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBiasN4096SlopeN10Cullnone);

                Gx.Device.BeginThickLine(false, false, false);
                // The point colour depends on the mode: dark orange in porcupine mode, black
                // otherwise, both at alpha 180.
                if (data.GraphicsMode == AnalysisDeviationGraphicsMode.Porcupine)
                {
                    Gx.Device.DrawThickPoints(data.points, -4, Color.FromArgb(180, Color.DarkOrange));
                }
                else
                {
                    Gx.Device.DrawThickPoints(data.points, -4, Color.FromArgb(180, Color.Black));
                }
                Gx.Device.EndThickLine();
                Gx.Device.SetRenderState(oldState1);
            }

            // This is the final pop of the mesh transform. Each earlier pop inside the porcupine
            // branch was followed by a re-push, so exactly one push is still on the stack here.
            if (skipTransform)
                PopTransform();

            // The PickingFront buffer used by porcupine mode is cleared, and Selection is set
            // again as the active depth buffer.
            if (data.GraphicsMode == AnalysisDeviationGraphicsMode.Porcupine)
            {
                //restore depth buffer
                ClearDepthBuffer();
                SetDepthBuffer(DepthBuffer.Selection);
            }

            // Blend and depth state return to the values captured on entry, undoing the porcupine
            // switches and the no-write blend set at the start.
            Gx.Device.SetBlendState(oldBlendMode);
            Gx.Device.SetDepthState(oldDepthState);
        }

        /// <summary>
        /// Draws all probe arrows first and then all labels, so the labels are drawn after the
        /// arrows. The probe whose dictionary key equals hotProbe is drawn highlighted. The active
        /// probe is drawn after the dictionary entries and is never highlighted. Blend and depth
        /// state are saved and restored around all of it.
        /// </summary>
        public void DrawDeviationProbe(AnalysisDeviationData deviationData, DeviationProbe activeProbe,
                                                int hotProbe, Dictionary<int, DeviationProbe> probes)
        {

            int blend = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);

            foreach (var p in probes)
                DrawDeviatinProbeArrow(p.Value, p.Key == hotProbe, deviationData);

            if (activeProbe != null)
                DrawDeviatinProbeArrow(activeProbe, false, deviationData);

            // A Courier 8 font and the device font made from it are created for this call, and
            // each is disposed by its using block once the labels are drawn.
            using (var font = new System.Drawing.Font("Courier", 8.0f))
            {
                using (var drawfont = Gx.Device.CreateFont(font))
                {
                    foreach (var p in probes)
                        DrawDeviatinProbeText(p.Value, p.Key == hotProbe, drawfont);

                    if (activeProbe != null)
                        DrawDeviatinProbeText(activeProbe, false, drawfont);
                }
            }

            Gx.Device.SetBlendState(blend);
            Gx.Device.SetDepthState(depthState);
        }
        /// <summary>
        /// Chooses a colour from the probe's signed distance and makes a dark shade (lightness
        /// 0.35) and a bright shade (lightness 0.85) from it. A long probe gets a two-layer shaft
        /// and cones inside its ends; a short probe gets cones outside its ends. All sizes are
        /// multiples of pixelSize.
        /// </summary>
        private void DrawDeviatinProbeArrow(DeviationProbe probe, bool hot, AnalysisDeviationData data)
        {

            ColorHls color;
            // A distance counts as equal within Tolerance plus LengthAccuracy. For example, with a
            // tolerance of 0.1, a distance of -0.05 uses EqlColor, while -0.2 uses NegColor.
            if (Math.Abs(probe.Distance) < data.Tolerance + Accuracy.LengthAccuracy)
            {
                color = data.EqlColor;
            }
            else
            {
                color = (probe.Distance > 0)
                    ? data.PosColor
                    : data.NegColor;
            }

            // The dark shade is taken before the hot override, so it still shows the deviation
            // colour on a highlighted probe.
            color.Light = 0.35f; // darker version of the color
            var darkcolor = (Color)color;

            // Only the bright shade switches to the user's face highlight colour when the probe is
            // hot.
            if (hot)
                color = UserSettings.Default.FacePrimaryHighlightColor;

            color.Light = 0.85f; // lighter version of the color
            var brightcolor = (Color)color;

            // A shaft is drawn only if the probe is longer than 35 pixel sizes. For example, with
            // pixelSize 0.01 a distance of 0.4 gets a shaft, while 0.3 gets only the outside
            // cones.
            if (Math.Abs(probe.Distance) > pixelSize * 35)
            {
                Gx.Device.BeginThickLine(false, false, false);
                // A wide bright line is flushed first, then a narrower dark line over the same
                // segment, giving a dark core with a bright border; hot probes get a slightly
                // wider border.
                Gx.Device.DrawThickLine(probe.SourcePoint, probe.TargetPoint, hot ? -4.5f : -4.2f, brightcolor);
                Gx.Device.FlushThickLine();
                Gx.Device.DrawThickLine(probe.SourcePoint, probe.TargetPoint, -1.75, darkcolor);
                Gx.Device.EndThickLine();

                if (hot)
                {

                    // Each end gets a pair of cones placed along the shaft, 16.5 and 15.5 pixel
                    // sizes in from that end and reaching to the end point. The bright, larger
                    // cone (radius 3.5) sits under the dark, smaller cone (radius 2.5).
                    Point point = probe.SourcePoint - (probe.SourcePoint - probe.TargetPoint).Direction * pixelSize * 16.5;
                    DrawCone(point, probe.SourcePoint, pixelSize * 3.5, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - (probe.SourcePoint - probe.TargetPoint).Direction * pixelSize * 15.5;
                    DrawCone(point, probe.SourcePoint, pixelSize * 2.5, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint - (probe.TargetPoint - probe.SourcePoint).Direction * pixelSize * 16.5;
                    DrawCone(point, probe.TargetPoint, pixelSize * 3.5, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint - (probe.TargetPoint - probe.SourcePoint).Direction * pixelSize * 15.5;
                    DrawCone(point, probe.TargetPoint, pixelSize * 2.5, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                }
                else
                {
                    // Cones for a probe that is not hot are slightly smaller: offsets of 16 and 15
                    // and radii 3.0 and 2.0 pixel sizes.
                    Point point = probe.SourcePoint - (probe.SourcePoint - probe.TargetPoint).Direction * pixelSize * 16;
                    DrawCone(point, probe.SourcePoint, pixelSize * 3.0, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - (probe.SourcePoint - probe.TargetPoint).Direction * pixelSize * 15;
                    DrawCone(point, probe.SourcePoint, pixelSize * 2.0, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint - (probe.TargetPoint - probe.SourcePoint).Direction * pixelSize * 16;
                    DrawCone(point, probe.TargetPoint, pixelSize * 3.0, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint - (probe.TargetPoint - probe.SourcePoint).Direction * pixelSize * 15;
                    DrawCone(point, probe.TargetPoint, pixelSize * 2.0, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                }
            }
            else
            {
                if (hot)
                {

                    // For a short probe, the cones sit outside the segment along ProbeDir: beyond
                    // TargetPoint in the +ProbeDir direction and before SourcePoint in the
                    // -ProbeDir direction, each reaching to its end point.
                    Point point = probe.TargetPoint + probe.ProbeDir * pixelSize * 16.5;
                    DrawCone(point, probe.TargetPoint, pixelSize * 3.5, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint + probe.ProbeDir * pixelSize * 15.5;
                    DrawCone(point, probe.TargetPoint, pixelSize * 2.5, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - probe.ProbeDir * pixelSize * 16.5;
                    DrawCone(point, probe.SourcePoint, pixelSize * 3.5, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - probe.ProbeDir * pixelSize * 15.5;
                    DrawCone(point, probe.SourcePoint, pixelSize * 2.5, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                }
                else
                {
                    // Cones for a short probe that is not hot use the same 16/15 offsets and
                    // 3.0/2.0 radii as a long one.
                    Point point = probe.TargetPoint + probe.ProbeDir * pixelSize * 16;
                    DrawCone(point, probe.TargetPoint, pixelSize * 3.0, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.TargetPoint + probe.ProbeDir * pixelSize * 15;
                    DrawCone(point, probe.TargetPoint, pixelSize * 2.0, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - probe.ProbeDir * pixelSize * 16;
                    DrawCone(point, probe.SourcePoint, pixelSize * 3.0, pixelSize, brightcolor, DepthBuffer.Selection, false, false, true);
                    point = probe.SourcePoint - probe.ProbeDir * pixelSize * 15;
                    DrawCone(point, probe.SourcePoint, pixelSize * 2.0, 0, darkcolor, DepthBuffer.Selection, false, false, true);
                }
            }
        }

        /// <summary>
        /// Projects the probe's source point to screen space and draws the label at an offset from
        /// it, on a filled rectangle. The rectangle is the measured text size plus a 2-pixel margin
        /// on each side.
        /// </summary>
        private void DrawDeviatinProbeText(DeviationProbe probe, bool hot, DxWrapper.Font font)
        {
            Point point = probe.SourcePoint;
            // Project changes point in place to screen coordinates, so only X and Y are used
            // below.
            Project(ref point);
            // we shift the text slightly now
            var drawPoint = new System.Drawing.Point(((int)(point.X + 0.5)) + 18, ((int)(point.Y + 0.5)) + 16);

            // The measured rectangle sets the label size, and it is moved to drawPoint so the text
            // and the background line up.
            var rect = Gx.Device.MeasureString(font, probe.Text, DrawStringFormat.NoClip);
            rect.Location = drawPoint;
            var background = (hot) ? Color.FromArgb(122, 193, 255) : Color.FromArgb(254, 252, 200);
            var textColor = Color.Black;

            // Create vertices for the rect for highlight
            int color = background.ToArgb();
            float z = 0.0F;
            // The quad spans from x-2 to x+width+2 and from y-2 to y+height+2.
            var v2 = drawPoint.X - 2;
            var v4 = v2 + rect.Width + 4;

            var v3 = drawPoint.Y - 2;
            var v5 = v3 + rect.Height + 4;


            var vertices = Gx.Device.DynamicTransformedColored;
            // The four vertices are written into the small dynamic buffer in the order top-left,
            // top-right, bottom-left, bottom-right. This zigzag order is the one a triangle strip
            // needs to cover the rectangle.
            Gx.Device.DynamicSmall.Lock(4, vertices);
            vertices[0] = new CustomVertex.TransformedColored(v2, v3, z, 1.0f, color);
            vertices[1] = new CustomVertex.TransformedColored(v4, v3, z, 1.0f, color);
            vertices[2] = new CustomVertex.TransformedColored(v2, v5, z, 1.0f, color);
            vertices[3] = new CustomVertex.TransformedColored(v4, v5, z, 1.0f, color);
            Gx.Device.DynamicSmall.Unlock();

            // The fill uses the pre-transformed coloured shader, and the previous program is
            // restored before the text is drawn.
            var prev = Gx.Device.SetProgram(Device.ShaderTransformedColored);
            Gx.Device.BeginProgram();
            Gx.Device.SetVertexBuffer(0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 4);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(prev);

            // Now draw the text on solid background
            Gx.Device.DrawString(font, probe.Text, rect, DrawStringFormat.NoClip, textColor);
        }

        /// <summary>
        /// Draws nothing unless the distance and both locations are all present. Otherwise it draws
        /// a turquoise line between the two closest locations, with a label at their midpoint. For
        /// example, locations (0,0,0) and (2,4,6) put the label at (1,2,3). The distance is
        /// formatted with the given units.
        /// </summary>
        public void DrawMeshBodiesMinDistance(AnalysisDeviationData data, IAbstractView view, Numeric.IUnits units)
        {
            if (data.ClearanceDistance.HasValue && data.ClearanceLoc1.HasValue && data.ClearanceLoc2.HasValue)
            {
                List<Point> l = new List<Point>();
                l.Add(data.ClearanceLoc1.Value);
                l.Add(data.ClearanceLoc2.Value);

                DrawLine(l, 1, Color.DarkTurquoise, false);
                Point textLoc = new Point((data.ClearanceLoc1.Value.X + data.ClearanceLoc2.Value.X) / 2, (data.ClearanceLoc1.Value.Y + data.ClearanceLoc2.Value.Y) / 2, (data.ClearanceLoc1.Value.Z + data.ClearanceLoc2.Value.Z) / 2);
                DrawText(string.Format("Min Distance: {0}", Numeric.LengthValueInfo.Instance.Format(data.ClearanceDistance.Value, units)), textLoc, Vector.Zero, Color.Empty);
            }
        }
        /// <summary>
        /// Draws each mesh twice with alpha-100 material in its paired colour: first every mesh
        /// with Cullccw, then every mesh with Cullcw. All faces one pass culls are drawn by the
        /// other. Any exception is swallowed and only raises an assertion in debug builds.
        /// </summary>
        public void DrawMeshIntersections(ICollection<Pair<BodyDisplay, Color>> meshes)
        {
            try
            {
                // An empty collection skips all state changes, including the depth buffer switch
                // and clear.
                if (meshes.Count > 0)
                {
                    SetDepthBuffer(DepthBuffer.PickingFront);
                    var blendMode = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
                    int oldDepthState = Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);

                    var prev = Gx.Device.SetProgram(IsClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong);
                    Gx.Device.BeginProgram();
                    int renderStates = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullccw);
                    foreach (var pair in meshes)
                    {
                        // EnsureGraphics is called only in the first pass, which runs before the
                        // second, so the displays are ready for both.
                        pair.First.EnsureGraphics();
                        material.Diffuse =
                            material.Ambient =
                            material.Specular = ColorValue.FromColor(100, pair.Second);

                        Gx.Device.SetMaterial(material);
                        pair.First.DrawMesh();
                    }
                    // The second culling mode is set without saving its return value, because the
                    // state captured at the first SetRenderState is restored after both passes.
                    Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullcw);
                    foreach (var pair in meshes)
                    {
                        material.Diffuse =
                            material.Ambient =
                            material.Specular = ColorValue.FromColor(100, pair.Second);
                        Gx.Device.SetMaterial(material);
                        pair.First.DrawMesh();
                    }

                    Gx.Device.EndProgram();
                    Gx.Device.SetRenderState(renderStates);
                    Gx.Device.SetProgram(prev);

                    Gx.Device.SetBlendState(blendMode);
                    Gx.Device.SetDepthState(oldDepthState);
                    // After the passes, the PickingFront buffer is cleared and Selection is made
                    // the active depth buffer again.
                    ClearDepthBuffer();

                    SetDepthBuffer(DepthBuffer.Selection);
                }
            }
            catch (Exception)
            {
                Debug.Assert(false, "Failed to render mesh");
            }
        }

        /// <summary>
        /// Returns early when there is no thickness display or the device technique is not Default.
        /// Otherwise it draws the mesh with the thickness shader under the mesh's transform, then
        /// draws the regular, open and non-manifold edges that the host window's edge options
        /// enable.
        /// </summary>
        public void DrawMeshThickness(AnalysisThicknessData data, double minThickness, double maxThickness, IAbstractView view)
        {
            if (data.deviationDisplay == null || DxWrapper.Device.TechniqueInternal != Technique.Default)
                return;

            data.deviationDisplay.EnsureGraphics();
            BodyDisplay display = null;
            // The display is looked up by source type and is used only for the edge passes below;
            // the shaded surface comes from data.deviationDisplay.
            IMesh md = data.MeshOrBody as IMesh;
            INominalBody bd = data.MeshOrBody as INominalBody;
            if (md != null)
            {
                display = GraphicsSceneContext.GetMeshDisplay(md);
            }
            else if (bd != null)
            {
                display = GraphicsSceneContext.GetBodyDisplay((IDesignBody)bd) as BodyDisplay;
            }

            Matrix matrix = Matrix.Identity;
            bool skipTransform = false;

            // Only a mesh supplies MasterTransform; a body starts from identity, and for both the
            // view-specific transform is then multiplied in on the left.
            if(md != null)
            {
                matrix = md.MasterTransform;
            }
            Matrix viewSpecificTransform = GetViewSpecificTransform(data.MeshOrBody, view);
            if (viewSpecificTransform != null)
                matrix = viewSpecificTransform * matrix;

            skipTransform = false;
            if (!matrix.IsIdentity)
            {
                PushTransform();
                AddTransform(matrix);
                skipTransform = true;
            }


            // minThickness is clamped to data.minThickness..data.maxThickness before it is
            // normalised.
            if (minThickness > data.maxThickness)
            {
                minThickness = data.maxThickness;
            }
            else if (minThickness < data.minThickness)
            {
                minThickness = data.minThickness;
            }

            MeshThicknessInfo info;

            info = new MeshThicknessInfo();
            info.MinColor = Vector4.FromColor(data.MinColor);
            info.MaxColor = Vector4.FromColor(data.MaxColor);
            // The shader receives minThickness as a fraction of data.delta measured from
            // data.minThickness. For example, with data.minThickness 1 and delta 4, a minThickness
            // of 3 gives 0.5.
            info.Min.X = (float)((minThickness - data.minThickness) / data.delta);

            int oldState;

            //If we are showing edges, apply the small shift to push things back a bit. This way edges aren't drawn at the same distance as the mesh face
            if (shiftBias && (HostWindow.EdgeDisplayOptions.ShowMeshEdges || HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges || HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges))
                oldState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope5Cullnone);
            else
                oldState = Gx.Device.SetRenderState(DxWrapper.Device.RenderStateBias64Slope0Cullnone);

            // The blend state is saved here and restored before the transform is popped; the
            // program and render state are restored last.
            int oldBlendMode = Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);
            var prev = Gx.Device.SetProgram(Device.ShaderMeshThickness);
            Gx.Device.SetMeshThicknessInfo(info);
            Gx.Device.BeginProgram();
            //Mesh drawing
            data.deviationDisplay.DrawMesh();

            Gx.Device.EndProgram();

            //Now draw edges
            Gx.Device.SetProgram(Device.ShaderEdge);
            Gx.Device.SetLineColor(ColorValue.FromColor(20, Color.Gray));
            Gx.Device.BeginProgram();
            //Since we're overriding the line shader for some things, set our desired line color right now
            if (HostWindow.EdgeDisplayOptions.ShowMeshEdges)
            {
                display.DrawRegularEdges();
            }
            if (HostWindow.EdgeDisplayOptions.ShowMeshOpenEdges)
            {
                display.DrawLaminarEdges();
            }
            if (HostWindow.EdgeDisplayOptions.ShowMeshNonManifoldEdges)
            {
                display.DrawNonManifoldEdges();
            }
            Gx.Device.EndProgram();



            Gx.Device.SetBlendState(oldBlendMode);


            if (skipTransform)
                PopTransform();

            Gx.Device.SetProgram(prev);
            Gx.Device.SetRenderState(oldState);
        }

        #endregion
    }
}
