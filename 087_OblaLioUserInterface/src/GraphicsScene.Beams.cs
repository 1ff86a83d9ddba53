/*
 * Draws a scene's beams as wire polylines, shaded solid bodies or mesh previews with their edges,
 * endpoint markers, and single beam curves styled by selection state. DrawBeams walks
 * renderList.visibleBeamItems in up to five passes. Each pass remembers the current
 * RenderPartItem, pushes its transform once when the item changes and pops it when the item
 * changes again or the pass ends. Preview beams sit at the tail of the list and the wire passes
 * draw them last under a different depth state. Blend and depth states are saved on entry and
 * restored on exit, while programs and render states are swapped through the previous values the
 * setters return.
 */
using System;
using System.Drawing;
using System.Linq;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio.Core;
using OblaLio.Geometry;
using GxOpaque = System.Object;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        #region BeamDrawing

        /// <summary>
        /// Renders every visible beam in renderList. Wires are drawn only outside cross-section
        /// mode, bodies only when beamGraphics is Body, and endpoint markers only when the host
        /// shows vertices. Blend and depth state are restored at the end, so callers see no change
        /// to either.
        /// </summary>
        private void DrawBeams(RenderList renderList, BeamGraphics beamGraphics)
        {
            // Saved before any pass changes them and written back just before returning.
            int savedDepthState = Gx.Device.DepthState;
            int savedBlendState = Gx.Device.BlendState;
            // In cross-section mode the wire passes are skipped, and the blend and depth states
            // stay as the caller left them.
            if (drawCrossSection == false)
            {
                // Wires include ami mesh path wires so we draw them no matter which API we are using.
                if (Device.TechniqueInternal != Technique.x64)
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                Gx.Device.SetDepthState(Device.DepthState2);
            }

            RenderPartItem item = null;
            bool transformItem = false;

            if (drawCrossSection == false)
            {
                // The previous render state is kept so it can be restored once both thick-line
                // passes have ended.
                int savedRenderState0 = Gx.Device.SetRenderState(Device.RenderStateBiasN64Slope0Cullnone);
                // Preview beams occupy the last previewCnt slots of visibleBeamItems, so otherCnt
                // marks where the non-preview beams end. For example, with visibleBeamCnt 10 and
                // previewBeamCnt 3, indices 0 to 6 are drawn first and 7 to 9 on the second round.
                int previewCnt = renderList.previewBeamCnt, otherCnt = renderList.visibleBeamCnt - previewCnt;
                Gx.Device.BeginThickLine(true, isClipping, hostWindow.IsClipViewSet);
                // i is declared outside the loop so that the second round resumes at the first
                // preview beam instead of redrawing from zero.
                int i = 0;
                // Runs at most twice: once for the non-preview beams, then once more for the
                // preview beams if any exist.
                while (true)
                {
                    for (; i < otherCnt; i++)
                    {
                        RenderBeamItem renderItem = renderList.visibleBeamItems[i];
                        BeamDisplay display = renderItem.display;
                        if (display.wire != null)
                        {
                            // The mesh wire is refreshed only in this first pass. The second wire
                            // pass and the body passes then read whatever meshDisplay this step
                            // produced.
                            if (renderItem.showAmiMesh && display.updateMeshDisplay)
                                display.TryUpdateBeamMeshWire(renderItem.beam);
                            // Batched thick lines are flushed before each transform push or pop.
                            // Without the flush, lines already queued under one part's transform
                            // would be drawn under the next one.
                            if (item != renderItem.item)
                            {
                                if (transformItem)
                                {
                                    Gx.Device.FlushThickLine();
                                    PopTransform();
                                }
                                item = renderItem.item;
                                transformItem = !item.TransformIsIdentity;
                                if (transformItem)
                                {
                                    Gx.Device.FlushThickLine();
                                    PushTransform();
                                    SetTransform(item.Transform);
                                }
                            }
                            // Wire colour is forced to lightness 0.95 and full saturation. For
                            // example, a red wire with saturation 0.4 becomes a saturated, very
                            // light red drawn fully opaque. The gray branch only changes the hue.
                            ColorHls curveColor = (ColorHls)renderItem.wireColor;
                            curveColor.Light = 0.95f;
                            if (curveColor.Saturation < 0.0001)
                            {
                                // make gray green so we can distinguish mesh curves from other edges
                                curveColor.Hue = 120;
                            }
                            else
                            {
                                curveColor.Saturation = 1.0f;
                            }
                            Color saved = Color.FromArgb(255, (Color)curveColor);
                            Gx.Device.DrawThickPolyLine(display.wire, -6.5, saved);
                        }
                    }
                    // Ends the current round's batch before the depth state changes for preview
                    // beams.
                    Gx.Device.FlushThickLine();
                    if (previewCnt == 0)
                        break;
                    // Extending otherCnt to the full count and zeroing previewCnt makes the next
                    // round cover only the preview tail and then exit.
                    otherCnt += previewCnt;
                    previewCnt = 0;
                    // Preview beams are drawn with DepthState0 instead of DepthState2.
                    Gx.Device.SetDepthState(Device.DepthState0);
                }
                // A transform still pushed for the last item of the pass is popped here.
                if (transformItem) PopTransform();
                // A second wire pass, skipped for the x64 technique, draws wires in their
                // unaltered wireColor. Where showAmiMesh applies, it also draws the mesh
                // polylines.
                if (Device.TechniqueInternal != Technique.x64)
                {
                    // Now draw wires and mesh curves to match body edges using ThickLineList. We need thickness
                    // so no matter where something is on the part it's edges will be visible.
                    previewCnt = renderList.previewBeamCnt;
                    otherCnt = renderList.visibleBeamCnt - previewCnt;
                    Gx.Device.SetDepthState(Device.DepthState2);
                    item = null;
                    transformItem = false;
                    i = 0;
                    while (true)
                    {
                        for (; i < otherCnt; i++)
                        {
                            RenderBeamItem renderItem = renderList.visibleBeamItems[i];
                            BeamDisplay display = renderItem.display;
                            if (display.wire != null)
                            {
                                if (item != renderItem.item)
                                {
                                    if (transformItem)
                                    {
                                        Gx.Device.FlushThickLine();
                                        PopTransform();
                                    }
                                    item = renderItem.item;
                                    transformItem = !item.TransformIsIdentity;
                                    if (transformItem)
                                    {
                                        Gx.Device.FlushThickLine();
                                        PushTransform();
                                        SetTransform(item.Transform);
                                    }
                                }
                                Gx.Device.DrawThickPolyLine(display.wire, -5.0, renderItem.wireColor);
                                if (renderItem.showAmiMesh && display.meshDisplay != null)
                                {
                                    // The mesh polyline is drawn twice at two offsets, with
                                    // meshColor1 and meshColor2 swapped between calls. meshStep is
                                    // passed along with each pair of colours.
                                    Gx.Device.DrawThickPolyLine(display.meshDisplay.meshPoly, -4.5, display.meshDisplay.meshStep, renderItem.meshColor2, renderItem.meshColor1);
                                    Gx.Device.DrawThickPolyLine(display.meshDisplay.meshPoly, -3.5, display.meshDisplay.meshStep, renderItem.meshColor1, renderItem.meshColor2);
                                }
                            }
                        }
                        Gx.Device.FlushThickLine();
                        if (previewCnt == 0)
                            break;
                        otherCnt += previewCnt;
                        previewCnt = 0;
                        Gx.Device.SetDepthState(Device.DepthState0);
                    }
                    if (transformItem) PopTransform();
                }
                // A single EndThickLine closes both wire passes opened by BeginThickLine above.
                Gx.Device.EndThickLine();
                Gx.Device.SetRenderState(savedRenderState0);
            }

            if (beamGraphics == BeamGraphics.Body)
            {
                int savedState1 = Gx.Device.RenderState;
                // bodyAlpha is changed only for a full-body cross-section and is restored once the
                // body and edge passes finish.
                int savedBodyAlpha = bodyAlpha;
                if (drawCrossSection)
                {
                    if (drawFullBody)
                        bodyAlpha = HostWindow.DeferSection ? 180 : 80;
                }
                else
                {
                    Gx.Device.SetDepthState(Device.DepthState2);
                }

                EffectHandle savedProgram;
                // Non-Default techniques use the point shaders. The Default technique uses Phong
                // shading, or flat shading for a clipped cross-section. Each family has clip and
                // clip-view variants.
                if (Device.TechniqueInternal != Technique.Default)
                {
                    if (isClipping)
                        savedProgram = HostWindow.IsClipViewSet ? Device.ShaderSetPointClipClipView : Device.ShaderSetPointClip;
                    else
                        savedProgram = HostWindow.IsClipViewSet ? Device.ShaderSetPointClipView : Device.ShaderSetPoint;
                }
                else
                {
                    if (isClipping)
                        savedProgram = drawCrossSection ? Device.ShaderBodyFlatClip : HostWindow.IsClipViewSet ? Device.ShaderBodyPhongClipClipView : Device.ShaderBodyPhongClip;
                    else
                        savedProgram = HostWindow.IsClipViewSet ? Device.ShaderBodyPhongClipView : Device.ShaderBodyPhong;
                }
                // SetProgram returns the program it replaced, so savedProgram now holds the one to
                // restore after EndProgram.
                savedProgram = Gx.Device.SetProgram(savedProgram);
                Gx.Device.BeginProgram();

                int iCnt = renderList.visibleBeamCnt;
                item = null;
                transformItem = false;
                // Body faces need no line flushing, so a change of item only pops and pushes
                // transforms.
                for (int i = 0; i < iCnt; i++)
                {
                    RenderBeamItem renderItem = renderList.visibleBeamItems[i];
                    if (renderItem.display.SolidBody != null)
                    {
                        if (item != renderItem.item)
                        {
                            if (transformItem)
                                PopTransform();
                            item = renderItem.item;
                            transformItem = !item.TransformIsIdentity;
                            if (transformItem)
                            {
                                PushTransform();
                                SetTransform(item.Transform);
                            }
                        }

                        // The mesh preview is used only when showAmiMesh is set,
                        // amiUseBodyGraphics is off and a meshDisplay exists. Otherwise the solid
                        // body's faces are drawn.
                        if (!renderItem.showAmiMesh || GraphicsSceneContext.amiUseBodyGraphics || renderItem.display.meshDisplay == null)
                            DrawBeamBodyFaces(renderItem);
                        else
                            DrawBeamMeshFaces(renderItem);
                    }
                }
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(savedProgram);
                if (transformItem) PopTransform();

                // Edges are drawn as a separate pass with the edge shader, only for the Default
                // technique outside cross-section mode. The same body-or-mesh choice as the face
                // pass applies.
                if (!drawCrossSection && Device.TechniqueInternal == Technique.Default)
                {
                    // Draw thick edges:
                    Gx.Device.SetDepthState(Device.DepthState2);
                    if (isClipping)
                        savedProgram = HostWindow.IsClipViewSet ? Device.ShaderEdgeClipClipView : Device.ShaderEdgeClip;
                    else
                        savedProgram = HostWindow.IsClipViewSet ? Device.ShaderEdgeClipView : Device.ShaderEdge;
                    savedProgram = Gx.Device.SetProgram(savedProgram);
                    Gx.Device.BeginProgram();

                    iCnt = renderList.visibleBeamCnt;
                    item = null;
                    transformItem = false;
                    for (int i = 0; i < iCnt; i++)
                    {
                        RenderBeamItem renderItem = renderList.visibleBeamItems[i];
                        if (renderItem.display.SolidBody != null)
                        {
                            if (item != renderItem.item)
                            {
                                if (transformItem)
                                    PopTransform();
                                item = renderItem.item;
                                transformItem = !item.TransformIsIdentity;
                                if (transformItem)
                                {
                                    PushTransform();
                                    SetTransform(item.Transform);
                                }
                            }

                            if (!renderItem.showAmiMesh || GraphicsSceneContext.amiUseBodyGraphics || renderItem.display.meshDisplay == null)
                                DrawBeamBodyEdges(renderItem);
                            else
                                DrawBeamMeshEdges(renderItem);
                        }
                    }
                    Gx.Device.EndProgram();
                    Gx.Device.SetProgram(savedProgram);
                    if (transformItem) PopTransform();
                }

                // bodyAlpha and the render state are restored together. Any culling set by the
                // face helpers ends with this restore.
                bodyAlpha = savedBodyAlpha;
                Gx.Device.SetRenderState(savedState1);
            }

            // Draw vertices at the beam ends.
            if (HostWindow.ShowVertices && vertexSize >= 1.0 && !drawCrossSection && Device.TechniqueInternal == Technique.Default)
            {
                // vertexSize is passed to SetLineWidth below as the point size.
                double recipDeviceScale = vertexSize;
                EffectHandle savedProgram0 = isClipping 
                    ? hostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipClipView : Device.ShaderSphereColoredClip 
                    : hostWindow.IsClipViewSet ? Device.ShaderSphereColoredClipView : Device.ShaderSphereColored;
                savedProgram0 = Gx.Device.SetProgram(savedProgram0);

                // The dynamic buffer is locked for up to maxVerts vertices. Whenever a batch is
                // drawn it is unlocked, drawn as a point list, then relocked, and vertexCount is
                // reset.
                GraphicsBufferPositionColored pos = Gx.Device.DynamicPositionColored;
                int maxVerts = 0x1F4;
                Gx.Device.Dynamic.Lock(maxVerts, pos);
                Gx.Device.SetLineWidth((float)recipDeviceScale);
                Gx.Device.BeginProgram();
                int vertexCount = 0;
                int iCnt = renderList.visibleBeamCnt;
                item = null;
                transformItem = false;
                for (int i = 0; i < iCnt; i++)
                {
                    RenderBeamItem renderItem = renderList.visibleBeamItems[i];
                    Point3D[] vertices = renderItem.display.wire;
                    if (vertices != null)
                    {
                        // Points already written belong to the previous item's transform. They are
                        // drawn before that transform is popped, and again before a new one is
                        // pushed.
                        if (item != renderItem.item)
                        {
                            if (transformItem)
                            {
                                if (vertexCount > 0)
                                {
                                    Gx.Device.Dynamic.Unlock();
                                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                                    Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, vertexCount);
                                    Gx.Device.Dynamic.Lock(maxVerts, pos);
                                    vertexCount = 0;
                                }
                                PopTransform();
                            }
                            item = renderItem.item;
                            transformItem = !item.TransformIsIdentity;
                            if (transformItem)
                            {
                                if (vertexCount > 0)
                                {
                                    Gx.Device.Dynamic.Unlock();
                                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                                    Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, vertexCount);
                                    Gx.Device.Dynamic.Lock(maxVerts, pos);
                                    vertexCount = 0;
                                }
                                PushTransform();
                                SetTransform(item.Transform);
                            }
                        }
                        // End markers use lightness 0.9, slightly below the 0.95 of the wire pass,
                        // with the same saturation rule.
                        ColorHls curveColor = (ColorHls)renderItem.wireColor;
                        if (curveColor.Saturation < 0.0001)
                        {
                            curveColor.Hue = 120; // make gray green so we can distinguish mesh curves from other edges
                        }
                        else
                        {
                            curveColor.Saturation = 1.0f;
                        }
                        curveColor.Light = 0.9f;
                        int saved = curveColor.Color.ToArgb();

                        // The batch is drawn once it reaches maxVerts. The check runs before the
                        // two endpoints of the current wire are added.
                        if (vertexCount >= maxVerts)
                        {
                            Gx.Device.Dynamic.Unlock();
                            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                            Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, vertexCount);
                            Gx.Device.Dynamic.Lock(maxVerts, pos);
                            vertexCount = 0;
                        }
                        // Only the first and last wire points are marked. When they coincide, as
                        // for a closed curve, the beam adds no marker.
                        Point3D p0 = vertices[0], p1 = vertices[vertices.Length - 1];
                        if (p0 != p1) // closed circles/ellipses do not produce this point:
                        {
                            pos[vertexCount++] = new CustomVertex.PositionColored(p0, saved);
                            pos[vertexCount++] = new CustomVertex.PositionColored(p1, saved);
                        }
                    }
                }
                // The buffer is always unlocked, but it is drawn only if this last batch holds
                // points.
                Gx.Device.Dynamic.Unlock();
                if (vertexCount > 0)
                {
                    Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize);
                    Gx.Device.DrawPrimitives(PrimitiveType.PointList, 0, vertexCount);
                }
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(savedProgram0);
                // Pops the transform of the last item that had one in the vertex pass.
                if (transformItem) PopTransform();
            }

            // No effects on the Device blend and depth states.
            Gx.Device.SetBlendState(savedBlendState);
            Gx.Device.SetDepthState(savedDepthState);
            return;
        }

        /// <summary>
        /// Draws a solid beam body once EnsureFaceting reports facets are available. Outside
        /// cross-section mode the faces are drawn twice, first culling one winding and then the
        /// other, so both sides render. In cross-section mode a depth-only pass with colour writes
        /// disabled comes first. Then one culled face pass follows, its culling flipped for
        /// mirrored items because mirroring reverses triangle winding.
        /// </summary>
        private void DrawBeamBodyFaces(RenderBeamItem item)
        {
            if (item.display.EnsureFaceting())
            {
                item.display.EnsureGraphics();
                if (drawCrossSection) 
                {
                    int savedBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                    DrawBeamBodyFaces(item, true);
                    Gx.Device.SetBlendState(savedBlendState);
                    int savedRenderStateFrontFaceCull = item.item.isMirrored
                        ? Device.RenderStateBias0Slope0Cullcw
                        : Device.RenderStateBias0Slope0Cullccw;
                    Gx.Device.SetRenderState(savedRenderStateFrontFaceCull);
                }
                else
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
                }
                DrawBeamBodyFaces(item, false);
                if (drawCrossSection == false)
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    DrawBeamBodyFaces(item, false);
                }
            }
        }

        /// <summary>
        /// Mirrors DrawBeamBodyFaces for the mesh preview. The preview solid is requested at most
        /// once, because previewReady is set before TryGetBeamMeshPreview runs, so a failed attempt
        /// is not retried.
        /// </summary>
        private void DrawBeamMeshFaces(RenderBeamItem item)
        {
            if (!item.display.meshDisplay.previewReady)
            {
                item.display.meshDisplay.previewReady = true;
                item.display.meshDisplay.previewSolid = item.display.TryGetBeamMeshPreview();
            }
            if (item.display.meshDisplay.EnsureFaceting())
            { 
                item.display.meshDisplay.EnsureGraphics();
                if (drawCrossSection)
                {
                    int savedBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                    // Here drawCrossSection is true, so this is the depth-only clearZ pass.
                    DrawBeamMeshFaces(item, drawCrossSection);
                    Gx.Device.SetBlendState(savedBlendState);
                    int savedRenderStateFrontFaceCull = item.item.isMirrored
                        ? Device.RenderStateBias0Slope0Cullcw
                        : Device.RenderStateBias0Slope0Cullccw;
                    Gx.Device.SetRenderState(savedRenderStateFrontFaceCull);
                }
                else
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullccw);
                }
                DrawBeamMeshFaces(item, false);
                if (drawCrossSection == false)
                {
                    Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullcw);
                    // drawCrossSection is false inside this branch, so this is a second normal
                    // face pass with the opposite culling.
                    DrawBeamMeshFaces(item, drawCrossSection);
                }
            }
        }

        /// <summary>
        /// clearZ selects a depth pass that first draws the body box under DepthState4 with a slope
        /// bias of 10. Otherwise the shaded colour is turned into the body material. DrawFaces runs
        /// in both cases, and the display's own transform is stacked on top of the part transform
        /// for the duration.
        /// </summary>
        private void DrawBeamBodyFaces(RenderBeamItem item, bool clearZ)
        {
            if (item.display.transformed)
            {
                PushTransform();
                AddTransform(item.display.transform);
            }

            if (clearZ)
            {
                int savedDepthState4 = Gx.Device.SetDepthState(Device.DepthState4);
                int savedRenderState = item.item.isMirrored 
                    ? Device.RenderStateBias0Slope10Cullcw
                    : Device.RenderStateBias0Slope10Cullccw; 
                Gx.Device.SetRenderState(savedRenderState);
                item.display.DrawBodyBox();
                Gx.Device.SetDepthState(savedDepthState4);
                // The render state is reset to RenderStateDefault, not to the value it had before.
                // The caller sets culling again right afterwards.
                Gx.Device.SetRenderState(Device.RenderStateDefault);
            }
            else
            {
                // The alpha of shadedColor is carried into both the colour update and the
                // material, so a translucent beam stays translucent.
                int alpha = item.shadedColor.A;
                Color newBody = UpdateBodyColor(item.shadedColor, alpha);

                SetBodyMaterial(newBody, FinishStyle.Body, alpha);
                Gx.Device.SetMaterial(material);
            }
            item.display.DrawFaces();

            if (item.display.transformed)
            {
                PopTransform();
            }
        }

        /// <summary>
        /// Same two modes as DrawBeamBodyFaces, but no display transform is applied. In the clearZ
        /// branch the render state is restored from the value SetRenderState returned.
        /// </summary>
        private void DrawBeamMeshFaces(RenderBeamItem item, bool clearZ)
        {
            if (clearZ)
            {
                int savedDepthState4 = Gx.Device.SetDepthState(Device.DepthState4);
                int savedRenderState = item.item.isMirrored 
                    ? Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullcw)
                    : Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullccw);
                item.display.meshDisplay.DrawBodyBox();
                Gx.Device.SetDepthState(savedDepthState4);
                Gx.Device.SetRenderState(savedRenderState);
            }
            else
            {
                int alpha = item.shadedColor.A;
                Color newBody = UpdateBodyColor(item.shadedColor, alpha);

                SetBodyMaterial(newBody, FinishStyle.Body, alpha);
                Gx.Device.SetMaterial(material);
            }
            item.display.meshDisplay.DrawFaces();
        }

        /// <summary>
        /// Draw edges of a body with shaders
        /// </summary>
        private void DrawBeamBodyEdges(RenderBeamItem item)
        {
            // Edges get the display's own transform on top of the current part transform and are
            // drawn with shadedColor at alpha 140.
            BeamDisplay display = item.display;
            if (display.transformed)
            {
                PushTransform();
                AddTransform(display.transform);
            }
            ColorValue saved = ColorValue.FromColor(140, item.shadedColor);
            Gx.Device.SetLineColor(saved);
            display.DrawEdges();
            if (display.transformed)
            {
                PopTransform();
            }
        }

        /// <summary>
        /// Mesh edges use the same colour and alpha as body edges but apply no display transform.
        /// </summary>
        private void DrawBeamMeshEdges(RenderBeamItem item)
        {
            BeamDisplay.BeamMeshDisplay display = item.display.meshDisplay;
            ColorValue saved = ColorValue.FromColor(140, item.shadedColor);
            Gx.Device.SetLineColor(saved);
            display.DrawEdges();
        }

        /// <summary>
        /// Draw the beam
        /// </summary>
        internal void DrawBeam(IBeam beam, Color color, SelectionStyle selectionStyle)
        {
            // Beams without a display entry are silently skipped. The curve is drawn under
            // DepthState0 and the previous depth state is put back afterwards.
            BeamDisplay display;
            if (GraphicsSceneContext.TryGetBeamDisplay(beam, out display))
            {
                int saved = Gx.Device.SetDepthState(Device.DepthState0);
                DrawBeamCurve(display, color, selectionStyle);
                Gx.Device.SetDepthState(saved);
            }
        }

        /// <summary>
        /// Draw the passed beam with the color and custom selection style.
        /// </summary>
        internal void DrawBeamCurve(BeamDisplay display, Color beamColor, SelectionStyle selectionStyle)
        {
            // A beam without wire points draws nothing.
            Point3D[] curve = display.wire;
            if (curve == null) return;

            // With the Secondary flag set in the next selection type, the highlight colour comes
            // from SecondarySelectionColor instead of the beam colour.
            bool useSecondaryColor = (HostWindow.NextSelectionType & SelectionType.Secondary) != 0;
            // When preselection has changed, both highlight branches draw a translucent (alpha
            // 120) line of thickness 1.5 through CustomLine. A primary highlight uses lightness
            // 0.5 and any other highlight 0.6. Saturated colours are set to saturation 0.75.
            if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
            {
                Vector3[] converted = ConvertObject.ToDirectX(curve);
                ColorHls color = (ColorHls)(useSecondaryColor ? SecondarySelectionColor : beamColor);
                color.Light = 0.5f;
                if (color.Saturation < 0.0001)
                    color.Hue = 120;
                else
                    color.Saturation = 0.75f;
                float thick = 1.5f;
                float offset = -9f;
                int dash = -1;
                Color paintColor = Color.FromArgb(120, (Color)color);
                // The pen is created only for the scope of this draw and disposed right after it.
                using (CustomLine.Pen pen = new CustomLine.Pen(this.CustomLine, offset, dash, thick, false))
                {
                    this.CustomLine.Draw(converted, paintColor);
                }
            }
            else if (selectionStyle.IsHighlight && IsPreselectionChanged)
            {
                Vector3[] converted = ConvertObject.ToDirectX(curve);
                ColorHls color = (ColorHls)(useSecondaryColor ? SecondarySelectionColor : beamColor);
                color.Light = 0.6f;
                if (color.Saturation < 0.0001)
                    color.Hue = 120;
                else
                    color.Saturation = 0.75f;
                float thick = 1.5f;
                float offset = -9f;
                int dash = -1;
                Color paintColor = Color.FromArgb(120, (Color)color);
                using (CustomLine.Pen pen = new CustomLine.Pen(this.CustomLine, offset, dash, thick, false))
                {
                    this.CustomLine.Draw(converted, paintColor);
                }
            }
            else
            {
                // All other cases draw a thick polyline at alpha 130.
                Gx.Device.BeginThickLine(false, false, false);
                ColorHls color;
                bool tweakColor = false;
                // Custom highlights prefer the style's own colour, then HighlightColor, then the
                // beam colour. For example, an empty style colour with an empty HighlightColor
                // falls back to beamColor. Secondary selections use a fixed light blue that is not
                // adjusted.
                if (selectionStyle.IsCustomHighlight)
                {
                    if (selectionStyle.Color.IsEmpty)
                    {
                        if (HighlightColor.IsEmpty)
                            color = (ColorHls)beamColor;
                        else
                            color = (ColorHls)HighlightColor;
                    }
                    else
                        color = (ColorHls)selectionStyle.Color;
                    tweakColor = true;
                }
                else if (selectionStyle.IsSecondary)
                    color = (ColorHls)Color.LightBlue;
                else
                {
                    color = (ColorHls)beamColor;
                    tweakColor = true;
                }

                // Only beam and custom-highlight colours are brightened. The fixed secondary
                // colour keeps its own lightness and saturation.
                if (tweakColor)
                {
                    color.Light = 0.75f; // color needs to be brighter to be visible
                    if (color.Saturation < 0.0001)
                    {
                        color.Hue = 120; // make gray green
                    }
                    else
                    {
                        color.Saturation = 0.875f; // make a little more colorful
                    }
                }

                float offset = -9f;
                Color paintColor = Color.FromArgb(130, (Color)color);
                Gx.Device.DrawThickPolyLine(curve, offset, paintColor);
                Gx.Device.EndThickLine();
            }
        }
        #endregion BeamDrawing

        /// <summary>
        /// Utility converting managed Matrix to unmanaged DX format and setting as world 
        /// transform, together with a second transform.
        /// </summary>
        public void SetCosmeticTransform(Matrix matrix, Transform4 m2)
        {
            // The managed matrix is converted to the DirectX layout before both transforms are
            // handed to SetWorldTransform.
            Gx.Device.SetWorldTransform(ConvertMatrix.ToDirectX(matrix), m2.Matrix4());
        }

        /// <summary>
        /// Overload for a Transform4 first transform. Both arguments go through Matrix4 before
        /// being passed to SetWorldTransform.
        /// </summary>
        public void SetCosmeticTransform(Transform4 matrix, Transform4 m2)
        {
            Gx.Device.SetWorldTransform(matrix.Matrix4(), m2.Matrix4());
        }
    }
}
