/*
 * Draws the per-part annotation lists (datum targets, sheet metal markers, datum reference frames,
 * features and tracelines) under each part's transform. It also draws bodies with a shader chosen
 * from the technique, clipping and cross-section flags, and draws textured and punched faces in
 * fixed sequences of program, blend, depth and texture changes. It converts colors for section
 * display, dimming and materials. The methods share scene state: drawCrossSection, isClipping,
 * bodyAlpha, lwBodyAlpha, lastTech and material. Most of them end the current program, bind
 * another, draw, and then bind the previous one again, so callers must already have a program
 * begun.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;
using System;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Draws the part's datum targets only when the part has a list. Push and Add run only for
        /// a non-identity transform, and the finally block pops only in that case, so the transform
        /// stack is balanced even if drawing throws. A null list skips all transform work.
        /// </summary>
        private void DrawPartDatumTargets(IAbstractView iView, RenderPartItem item)
        {
            // A null list means the part has nothing of this kind, so no transform is pushed at
            // all.
            if ((item.datumTargets != null))
            {
                bool transformed = false;
                if (!item.TransformIsIdentity)
                {
                    transformed = true;
                    PushTransform();
                    AddTransform(item.Transform);
                }
                try
                {
                    DrawTransformedPartDatumTargets(iView, item);
                }
                finally
                {
                    if (transformed)
                    {
                        PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same push, draw and pop pattern as DrawPartDatumTargets, for the part's sheet
        /// metal markers.
        /// </summary>
        private void DrawPartSheetMetalMarkers(IAbstractView iView, RenderPartItem item)
        {
            if ((item.sheetMetalMarkers != null))
            {
                bool transformed = false;
                // An identity transform draws in the current space, which saves a push and a pop.
                if (!item.TransformIsIdentity)
                {
                    transformed = true;
                    PushTransform();
                    AddTransform(item.Transform);
                }
                try
                {
                    DrawTransformedPartSheetMetalMarkers(iView, item);
                }
                finally
                {
                    if (transformed)
                    {
                        PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same conditional push and finally-guarded pop as the other wrappers, here for
        /// datum reference frames.
        /// </summary>
        private void DrawPartDatumReferenceFrames(IAbstractView iView, RenderPartItem item)
        {
            if ((item.datumReferenceFrames != null))
            {
                bool transformed = false;
                if (!item.TransformIsIdentity)
                {
                    transformed = true;
                    PushTransform();
                    AddTransform(item.Transform);
                }
                try
                {
                    DrawTransformedPartDatumReferenceFrames(iView, item);
                }
                finally
                {
                    if (transformed)
                    {
                        PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same guarded transform pattern for the part's features. The called method
        /// relies on the transform already being applied and passes Matrix.Identity to the draw
        /// extension.
        /// </summary>
        private void DrawPartFeatures(IAbstractView iView, RenderPartItem item)
        {
            if ((item.features != null))
            {
                bool transformed = false;
                if (!item.TransformIsIdentity)
                {
                    transformed = true;
                    PushTransform();
                    AddTransform(item.Transform);
                }
                try
                {
                    DrawTransformedPartFeatures(iView, item);
                }
                finally
                {
                    if (transformed)
                    {
                        PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same guarded transform pattern for the part's tracelines.
        /// </summary>
        private void DrawPartTracelines(IAbstractView iView, RenderPartItem item)
        {
            if ((item.tracelines != null))
            {
                bool transformed = false;
                if (!item.TransformIsIdentity)
                {
                    transformed = true;
                    PushTransform();
                    AddTransform(item.Transform);
                }
                try
                {
                    DrawTransformedPartTracelines(iView, item);
                }
                finally
                {
                    if (transformed)
                    {
                        PopTransform();
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the shared per-pass state, then hands the render list to DrawIncompleteBodies.
        /// </summary>
        private void DrawIncomplete(RenderList rl)
        {
            // Clears the remembered texture, color and finish so nothing from an earlier pass
            // carries into this one.
            this.lastBodyTexture = null;
            this.lastBodyColor = ColorValue.Empty;
            this.lastFinishStyle = FinishStyle.None;
            // The body alpha comes from one of two constants during
            // IsDiscoSharedTopoReviewOperation, chosen by AdjustSketchColor. Otherwise it comes
            // from the host window's LightweightOpacity. DrawIncompleteBodies copies it into
            // bodyAlpha when no cross section is drawn.
            if (hostWindow.IsDiscoSharedTopoReviewOperation)
            {
                this.lwBodyAlpha = this.AdjustSketchColor ? ShareGhostAlpaDark : ShareGhostAlpaLight;
            }
            else
            {
                this.lwBodyAlpha = this.HostWindow.LightweightOpacity;
            }
            this.DrawIncompleteBodies(rl);
        }

        /// <summary>
        /// Draws items[range.Start] up to, but not including, items[range.Start + range.Count] with
        /// one shader program. When drawCrossSection is set, each body is drawn twice: first with
        /// no blending and no writes and without color, then with depth state 2 and the
        /// mirror-aware render state. Device state changed here is restored before returning.
        /// </summary>
        private void DrawIncompleteBodies(RenderBodyItem[] items, Technique technique, ref Range range)
        {
            // The biased render state set here is switched back at the end when shiftBias is still
            // set, so shiftBias must not change during the call.
            if (shiftBias)
            {
                Gx.Device.SetRenderState(Device.RenderStateBias32Slope5Cullnone);
            }

            // The depth state on entry is kept so the second cross-section pass of each body can
            // restore it.
            int depth = Gx.Device.DepthState;
            // With a cross section and drawFullBody set, the alpha is 180 under DeferSection and
            // 80 otherwise. With a cross section but no full body, bodyAlpha keeps its earlier
            // value.
            if (this.drawCrossSection)
            {
                if (this.drawFullBody)
                {
                    if (HostWindow.DeferSection)
                    {
                        this.bodyAlpha = 180;
                    }
                    else
                    {
                        this.bodyAlpha = 80;
                    }
                }
            }
            else
            {
                this.bodyAlpha = this.lwBodyAlpha;
            }
            EffectHandle effectHandle;
            // A device-wide technique other than Default overrides the technique argument, and one
            // of the ShaderSetPoint variants is chosen from the clipping and clip-view flags.
            if (Device.TechniqueInternal != Technique.Default)
            {
                if (this.isClipping)
                {
                    if (this.HostWindow.IsClipViewSet)
                    {
                        effectHandle = Device.ShaderSetPointClipClipView;
                    }
                    else
                    {
                        effectHandle = Device.ShaderSetPointClip;
                    }
                }
                else if (this.HostWindow.IsClipViewSet)
                {
                    effectHandle = Device.ShaderSetPointClipView;
                }
                else
                {
                    effectHandle = Device.ShaderSetPoint;
                }
            }
            else if (technique == Technique.Trivial)
            {
                if (this.isClipping)
                {
                    effectHandle = Device.ShaderBodyFlatClip;
                }
                else
                {
                    effectHandle = Device.ShaderBodyFlat;
                }
            }
            else if (technique == Technique.BrushedMetal)
            {
                if (this.isClipping)
                {
                    // When clipping during a cross section, the flat clip shader replaces the
                    // metal one. The same rule applies to Sketch and Hatch below.
                    effectHandle = (this.drawCrossSection ? Device.ShaderBodyFlatClip : Device.ShaderBodyMetalClip);
                }
                else
                {
                    effectHandle = Device.ShaderBodyMetal;
                }
                // Stage 0 gets the anisoStrand texture only for BrushedMetal, and it is not
                // rebound here afterwards.
                Gx.Device.SetTexture(0, GraphicsDevice.anisoStrand);
            }
            else if (technique == Technique.Sketch)
            {
                if (this.isClipping)
                {
                    effectHandle = (this.drawCrossSection ? Device.ShaderBodyFlatClip : Device.ShaderBodySketchClip);
                }
                else
                {
                    effectHandle = Device.ShaderBodySketch;
                }
            }
            else if (technique == Technique.Hatch)
            {
                if (this.isClipping)
                {
                    effectHandle = (this.drawCrossSection ? Device.ShaderBodyFlatClip : Device.ShaderBodyHatchClip);
                }
                else
                {
                    effectHandle = Device.ShaderBodyHatch;
                }
            }
            else if (this.isClipping)
            {
                if (this.drawCrossSection)
                {
                    effectHandle = Device.ShaderBodyFlatClip;
                }
                else if (this.HostWindow.IsClipViewSet)
                {
                    effectHandle = Device.ShaderBodyPhongClipClipView;
                }
                else
                {
                    effectHandle = Device.ShaderBodyPhongClip;
                }
            }
            else if (this.HostWindow.IsClipViewSet)
            {
                effectHandle = Device.ShaderBodyPhongClipView;
            }
            else
            {
                effectHandle = Device.ShaderBodyPhong;
            }
            // The handle that SetProgram returns is kept and handed back to SetProgram after
            // EndProgram, in the same way that the blend, depth and render-state return values are
            // put back below.
            effectHandle = Gx.Device.SetProgram(effectHandle);
            Gx.Device.BeginProgram();
            RenderPartItem renderPartItem = null;
            bool transformIsIdentity = false;
            // A single push covers the whole loop. Each part's transform is then set directly, not
            // stacked, and one pop at the end undoes it.
            this.PushTransform();
            for (int i = range.Start; i < range.Start + range.Count; i++)
            {
                RenderBodyItem RenderBodyItem = items[i];
                // Without a cross section every item is drawn. With one, only solid bodies without
                // skipCut are drawn. Such a body is still skipped when it has a meshed display in
                // use: actualBodyDisplay and its melmedexMesh are non-null, displayState is at
                // least 2, amiUseBodyGraphics is off and AmiShowMeshed is on.
                if (!this.drawCrossSection || ((RenderBodyItem.bodyType == DesignBodyType.Solid) && !RenderBodyItem.skipCut && (RenderBodyItem.actualBodyDisplay == null || GraphicsSceneContext.amiUseBodyGraphics || !GraphicsSceneContext.AmiShowMeshed || RenderBodyItem.actualBodyDisplay.melmedexMesh == null || RenderBodyItem.actualBodyDisplay.melmedexMesh.displayState < 2)))
                {
                    if (this.isClipping)
                    {
                        // Bodies marked skipCut get 1 and others get 0, so each body sets this
                        // value before it is drawn.
                        Gx.Device.SkipPlaneClip(RenderBodyItem.skipCut ? 1f : 0f);
                    }
                    // The transform only changes when the owning part changes. Consecutive bodies
                    // of the same part skip this block.
                    if (renderPartItem != RenderBodyItem.item)
                    {
                        renderPartItem = RenderBodyItem.item;
                        // Despite its name, the transformIsIdentity flag is set to true once a
                        // non-identity part transform has been applied. It makes a later identity
                        // part call SetTransform(1) and clear the flag. Identity parts that come
                        // before any transformed part make no call.
                        if (!renderPartItem.TransformIsIdentity)
                        {
                            transformIsIdentity = true;
                            this.SetTransform(renderPartItem.Transform);
                        }
                        else if (transformIsIdentity)
                        {
                            transformIsIdentity = false;
                            this.SetTransform(1);
                        }
                    }
                    bool setColor = true;
                    int blendState = -1;
                    // The first pass of a cross section runs with no blending and no writes and
                    // without setting color. The blend state it replaces is kept for the second
                    // pass.
                    if (drawCrossSection)
                    {
                        blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                        setColor = false;
                    }
                    this.DrawBodyItemInternal(RenderBodyItem, false, false, technique, this.drawCrossSection, false, setColor);
                    if (this.drawCrossSection)
                    {
                        // The second pass picks its render state from the current one and the
                        // part's mirroring. It draws with cross-section off and takes its color
                        // choice from useClipFaceColor. Depth and render state are then restored
                        // in reverse order.
                        int renderState = Gx.Device.SetRenderState(GetRenderState(Gx.Device.RenderState, renderPartItem.isMirrored));
                        Gx.Device.SetDepthState(Device.DepthState2);
                        Gx.Device.SetBlendState(blendState);
                        this.DrawBodyItemInternal(RenderBodyItem, false, false, technique, false, false, this.useClipFaceColor);
                        Gx.Device.SetDepthState(depth);
                        Gx.Device.SetRenderState(renderState);
                    }
                }
            }
            this.PopTransform(transformIsIdentity);
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(effectHandle);
            if (this.shiftBias)
            {
                Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
            }
        }

        /// <summary>
        /// Draws each visible, live datum target of the part, after its transform has been pushed
        /// by DrawPartDatumTargets.
        /// </summary>
        private void DrawTransformedPartDatumTargets(IAbstractView iView, RenderPartItem item)
        {
            // The screen plane is mapped by the inverse part transform so that it lies in the same
            // coordinate space as the targets drawn under the part transform. An identity inverse
            // keeps the shared plane instead of making a copy.
            Matrix matrix = item.Transform.Inverse;
            IPlane plane = this.ScreenPlane;
            if (!matrix.IsIdentity)
            {
                plane = plane.CreateTransformedCopy(matrix);
            }
            foreach (RenderDatumTargetItem renderDatumTargetItem in item.datumTargets)
            {
                if (renderDatumTargetItem != null)
                {
                    IDatumTarget datumTarget = renderDatumTargetItem.DatumTarget;
                    // Entries are skipped when they are null, deleted or hidden, or when no
                    // equivalent occurrence exists on item.path. The nominal target, not the
                    // occurrence, is what gets drawn.
                    if (datumTarget != null && !datumTarget.IsDeleted && renderDatumTargetItem.IsVisible && Occurrence.GetEquivalentOccurrence<IDatumTarget, IComponent>(item.path, datumTarget) != null)
                    {
                        Color color = AppearanceHelper.GetColor(datumTarget, this.VisualOverrides);
                        this.DrawDatumTarget(renderDatumTargetItem.ContourRendering, renderDatumTargetItem.LinestyleRenderingKey.ViewScale, datumTarget, false, SelectionStyle.None, color, plane, renderDatumTargetItem.HatchLines, renderDatumTargetItem.LineWeight);
                    }
                }
            }
        }

        /// <summary>
        /// Draws each live, visible sheet metal marker whose equivalent occurrence exists on
        /// item.path. It takes the frame from the occurrence and passes the inverse part transform
        /// to the geometry drawer.
        /// </summary>
        private void DrawTransformedPartSheetMetalMarkers(IAbstractView iView, RenderPartItem item)
        {
            foreach (RenderSheetMetalMarkerItem renderSheetMetalMarkerItem in item.sheetMetalMarkers)
            {
                if (renderSheetMetalMarkerItem != null)
                {
                    ISheetMetalMarker nominal = renderSheetMetalMarkerItem.SheetMetalMarker;
                    // Unlike the datum-target loop, there is no null check on the nominal marker
                    // itself before IsAlive is called on it.
                    if (nominal.IsAlive() && renderSheetMetalMarkerItem.IsVisible)
                    {
                        ISheetMetalMarker equivalentOccurrence = Occurrence.GetEquivalentOccurrence<ISheetMetalMarker, IComponent>(item.path, nominal);
                        if (equivalentOccurrence != null)
                        {
                            // The color stays null unless the occurrence's parent part has unfold
                            // info and the occurrence has a layer, in which case the layer color
                            // is used.
                            Color? color = null;
                            IPart part = equivalentOccurrence.GetParent<IPart>();
                            if (part != null && SheetMetalUnfoldInfo.GetUnfoldInfo(part) != null && equivalentOccurrence.Layer != null)
                            {
                                color = new Color?(equivalentOccurrence.Layer.Color);
                            }
                            this.DrawSheetMetalMarkerGeometry(nominal.Context, equivalentOccurrence.Frame, SelectionStyle.None, null, true, item.Transform.Inverse, color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws each live, visible datum reference frame through a draw extension. Matrix.Identity
        /// is passed because DrawPartDatumReferenceFrames has already pushed the part transform.
        /// </summary>
        private void DrawTransformedPartDatumReferenceFrames(IAbstractView iView, RenderPartItem item)
        {
            // The extension is looked up once, from the first item that gets this far, and reused
            // for every later item in the list. If the lookup returns null, it is tried again on
            // the next item.
            IDrawMethods drawMethods = null;
            foreach (RenderDatumReferenceFrameItem renderDatumReferenceFrameItem in item.datumReferenceFrames)
            {
                if (renderDatumReferenceFrameItem != null)
                {
                    IDatumReferenceFrameEval nominal = renderDatumReferenceFrameItem.DatumReferenceFrame;
                    if (nominal.IsAlive() && renderDatumReferenceFrameItem.IsVisible)
                    {
                        IDatumReferenceFrameEval equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IDatumReferenceFrameEval, IComponent>(item.path, nominal);
                        if (equivalentOccurrence != null)
                        {
                            // The occurrence is passed as the evaluation only when it is an
                            // IOccurrence; otherwise null is passed.
                            IEvaluation drawEvaluation = (equivalentOccurrence is IOccurrence) ? equivalentOccurrence : null;
                            AppearanceHelper.GetColor(nominal, this.VisualOverrides);
                            if (drawMethods == null)
                            {
                                drawMethods = DrawMethods.Manager.GetExtension(nominal);
                            }
                            if (drawMethods != null)
                            {
                                drawMethods.Draw(new DrawMethodsParams(nominal, drawEvaluation, this, SelectionStyle.None, Matrix.Identity, this.IsTransientGeometryDimmed));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws features through a draw extension, with the same single lookup and reuse as for
        /// datum reference frames.
        /// </summary>
        private void DrawTransformedPartFeatures(IAbstractView iView, RenderPartItem item)
        {
            IDrawMethods drawMethods = null;
            foreach (RenderFeatureItem renderFeatureItem in item.features)
            {
                if (renderFeatureItem != null)
                {
                    IFeature nominal = renderFeatureItem.Feature;
                    // Features are drawn only when they are alive, valid, visible and have at
                    // least one nominal face.
                    if (nominal.IsAlive() && nominal.IsValid && nominal.NominalFacesCount != 0 && renderFeatureItem.IsVisible)
                    {
                        IFeature equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IFeature, IComponent>(item.path, nominal);
                        if (equivalentOccurrence != null)
                        {
                            IEvaluation drawEvaluation = (equivalentOccurrence is IOccurrence) ? equivalentOccurrence : null;
                            AppearanceHelper.GetColor(nominal.NominalFaces.GetFirstMember<INominalFace>(), this.VisualOverrides);
                            if (drawMethods == null)
                            {
                                drawMethods = DrawMethods.Manager.GetExtension(nominal);
                            }
                            if (drawMethods != null)
                            {
                                drawMethods.Draw(new DrawMethodsParams(nominal, drawEvaluation, this, SelectionStyle.None, Matrix.Identity, this.IsTransientGeometryDimmed));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws tracelines through a draw extension, with the same occurrence check and single
        /// lookup as the feature and frame loops.
        /// </summary>
        private void DrawTransformedPartTracelines(IAbstractView iView, RenderPartItem item)
        {
            IDrawMethods drawMethods = null;
            foreach (RenderTracelineItem renderTracelineItem in item.tracelines)
            {
                if (renderTracelineItem != null)
                {
                    ITraceline nominal = renderTracelineItem.Traceline;
                    if (nominal.IsAlive() && renderTracelineItem.IsVisible)
                    {
                        ITraceline equivalentOccurrence = Occurrence.GetEquivalentOccurrence<ITraceline, IComponent>(item.path, nominal);
                        if (equivalentOccurrence != null)
                        {
                            IEvaluation drawEvaluation = (equivalentOccurrence is IOccurrence) ? equivalentOccurrence : null;
                            AppearanceHelper.GetColor(nominal, this.VisualOverrides);
                            if (drawMethods == null)
                            {
                                drawMethods = DrawMethods.Manager.GetExtension(nominal);
                            }
                            if (drawMethods != null)
                            {
                                drawMethods.Draw(new DrawMethodsParams(nominal, drawEvaluation, this, SelectionStyle.None, Matrix.Identity, this.IsTransientGeometryDimmed));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When dim is true, the HLS saturation is divided by desaturate and hue and lightness are
        /// kept. When dim is false, the color is returned unchanged.
        /// </summary>
        private static Color AdjustColorIfDimmed(Color color, bool dim)
        {
            if (dim)
            {
                ColorHls colorHls = (ColorHls)color;
                colorHls.Saturation /= GraphicsScene.desaturate;
                color = (Color)colorHls;
            }
            return color;
        }

        /// <summary>
        /// Switches the active body program when the requested technique differs from lastTech. The
        /// previous program is not kept. A program must be begun on entry, because the switch ends
        /// it, binds the new one and begins again.
        /// </summary>
        private void UpdateTechnique(Technique technique)
        {
            // Under the RegenerateIsosurface device technique the program is left untouched and
            // lastTech is not updated.
            if (Device.TechniqueInternal == Technique.RegenerateIsosurface)
            {
                return;
            }
            if (this.lastTech != technique)
            {
                EffectHandle effect;
                // PerpixelPhong uses the Textured shader family. Under clipping, a cross section
                // or hardware hidden-line gives the flat clip shader. Clip view adds ClipView, and
                // occlusion shading selects AO-only or textured AO by showOcclusionOnly.
                if (technique == Technique.PerpixelPhong)
                {
                    if (this.isClipping)
                    {
                        if (this.drawCrossSection || this.useHardwareHiddenLine)
                        {
                            effect = Device.ShaderBodyFlatClip;
                        }
                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading)
                            {
                                effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyTexturedAOClipClipView);
                            }
                            else
                            {
                                effect = Device.ShaderBodyTexturedClipClipView;
                            }
                        }
                        else if (this.occShading)
                        {
                            effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyTexturedAOClip);
                        }
                        else
                        {
                            effect = Device.ShaderBodyTexturedClip;
                        }
                    }
                    else if (this.useHardwareHiddenLine)
                    {
                        effect = Device.ShaderBodyFlat;
                    }
                    else if (this.HostWindow.IsClipViewSet)
                    {
                        if (this.occShading)
                        {
                            effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyTexturedAOClipView);
                        }
                        else
                        {
                            effect = Device.ShaderBodyTexturedClipView;
                        }
                    }
                    else if (this.occShading)
                    {
                        effect = (this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyTexturedAO);
                    }
                    else
                    {
                        effect = Device.ShaderBodyTextured;
                    }
                }
                else if (this.isClipping)
                {
                    if (this.drawCrossSection)
                    {
                        effect = Device.ShaderBodyFlatClip;
                    }
                    else if (this.showReflection)
                    {
                        if (this.HostWindow.IsClipViewSet)
                        {
                            effect = Device.ShaderBodyPhongCubedClipClipView;
                        }
                        else
                        {
                            effect = Device.ShaderBodyPhongCubedClip;
                        }
                    }
                    else if (this.HostWindow.IsClipViewSet)
                    {
                        if (this.occShading)
                        {
                            effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyPhongAOClipClipView);
                        }
                        else
                        {
                            effect = Device.ShaderBodyPhongClipClipView;
                        }
                    }
                    else if (this.occShading)
                    {
                        effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyPhongAOClip);
                    }
                    else
                    {
                        effect = Device.ShaderBodyPhongClip;
                    }
                }
                else if (this.useHardwareHiddenLine)
                {
                    effect = Device.ShaderBodyFlat;
                }
                else if (this.showReflection)
                {
                    if (this.HostWindow.IsClipViewSet)
                    {
                        effect = Device.ShaderBodyPhongCubedClipView;
                    }
                    else
                    {
                        effect = Device.ShaderBodyPhongCubed;
                    }
                }
                else if (this.HostWindow.IsClipViewSet)
                {
                    if (this.occShading)
                    {
                        effect = (this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyPhongAOClipView);
                    }
                    else
                    {
                        effect = Device.ShaderBodyPhongClipView;
                    }
                }
                else if (this.occShading)
                {
                    effect = (this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyPhongAO);
                }
                else
                {
                    effect = Device.ShaderBodyPhong;
                }
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(effect);
                Gx.Device.BeginProgram();
                // lastTech is updated only after a switch, so calling again with the same
                // technique does nothing.
                this.lastTech = technique;
            }
        }

        /// <summary>
        /// Forwards to DrawOpaqueSetupColor with the scene's current drawCrossSection flag.
        /// </summary>
        internal Color UpdateBodyColor(Color color, int alpha)
        {
            return DrawOpaqueSetupColor(color, alpha, this.drawCrossSection);
        }

        /// <summary>
        /// Outside a section, only the alpha is replaced. In a section, the HLS color is changed
        /// first and then the alpha is applied.
        /// </summary>
        internal static Color DrawOpaqueSetupColor(Color color, int alpha, bool section)
        {
            if (section)
            {
                ColorHls colorHls = (ColorHls)color;
                // A near-grey color (saturation below 0.0001) gets hue 120 and keeps its
                // saturation. Other colors have their saturation multiplied by 4, so 0.2 becomes
                // 0.8.
                if (colorHls.Saturation < 0.0001)
                {
                    colorHls.Hue = 120f;
                }
                else
                {
                    colorHls.Saturation *= 4f;
                }
                // Lightness is raised and then scaled. For example, 0.5 becomes 0.95 and then
                // 0.6175, and 0 becomes 0.45 and then 0.2925.
                colorHls.Light += 0.45f;
                colorHls.Light *= 0.65f;
                color = (Color)colorHls;
            }
            color = Color.FromArgb(alpha, color);
            return color;
        }

        /// <summary>
        /// Draws one face with the texture, scale, offset, rotation and alpha from triplet, then
        /// puts back the previous texture and program. When the body item has its own texture, its
        /// parameters and alpha are set again before returning.
        /// </summary>
        private void DrawTexturedFace(IBodyDisplay bodyDisplay, IFace face, ref ColorTexture triplet, RenderBodyItem subItem)
        {
            Gx.Device.EndProgram();
            EffectHandle effectHandle;
            // Skipping clipping for skipCut bodies matches the SkipPlaneClip flag used when bodies
            // are drawn.
            if (this.isClipping && !subItem.skipCut)
            {
                if (this.HostWindow.IsClipViewSet)
                {
                    effectHandle = Gx.Device.SetProgram(Device.ShaderBodyTexturedClipClipView);
                }
                else
                {
                    effectHandle = Gx.Device.SetProgram(Device.ShaderBodyTexturedClip);
                }
            }
            else if (this.HostWindow.IsClipViewSet)
            {
                effectHandle = Gx.Device.SetProgram(Device.ShaderBodyTexturedClipView);
            }
            else
            {
                effectHandle = Gx.Device.SetProgram(Device.ShaderBodyTextured);
            }
            TexturedInfo info = new TexturedInfo(triplet.scale, triplet.offset, triplet.rotate, triplet.alpha);
            // The stage-0 texture returned here is rebound before the program is restored.
            DxWrapper.Texture texture = Gx.Device.SetTexture(0, triplet.texture);
            Gx.Device.SetTexInfo(ref info);
            Gx.Device.BeginProgram();
            bodyDisplay.DrawFace(face);
            Gx.Device.EndProgram();
            // The body's own texture parameters are re-sent so later faces drawn with the restored
            // program use the body's scale, rotation, offset and alpha rather than this face's.
            // The TextureAngle in degrees is turned into a rotation by GetImageRotationMtx.
            if (subItem.texture != null)
            {
                info.Scale = subItem.textureScale;
                info.Rotate = GetImageRotationMtx(subItem.material.TextureAngle);
                info.Offset = subItem.textureOffset;
                Gx.Device.SetTexture(0, subItem.texture);
                Gx.Device.SetTexInfo(ref info);
                Gx.Device.SetAlpha(subItem.material.TextureAlpha);
            }
            Gx.Device.SetTexture(0, texture);
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.BeginProgram();
        }

        /// <summary>
        /// Binds one textured program for the whole batch, then draws each entry's facets with its
        /// own material, texture and texture transform. Afterwards the program that was bound on
        /// entry is bound again. An empty array still ends, switches and restarts the program.
        /// </summary>
        private void DrawTexturedFaces(ref MeshRenderingSet dxFaces, PerFaceTexture[] texturing, int strideSize)
        {
            Gx.Device.EndProgram();
            EffectHandle effectHandle;
            // The same shader table as the PerpixelPhong branch of UpdateTechnique: flat for a
            // cross section or hidden-line, then the ClipView, AO and Textured variants.
            if (this.isClipping)
            {
                if (drawCrossSection || this.useHardwareHiddenLine)
                {
                    effectHandle = Device.ShaderBodyFlatClip;
                }
                else if (this.HostWindow.IsClipViewSet)
                {
                    if (this.occShading)
                    {
                        effectHandle = (this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyTexturedAOClipClipView);
                    }
                    else
                    {
                        effectHandle = Device.ShaderBodyTexturedClipClipView;
                    }
                }
                else if (this.occShading)
                {
                    effectHandle = (this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyTexturedAOClip);
                }
                else
                {
                    effectHandle = Device.ShaderBodyTexturedClip;
                }
            }
            else if (this.useHardwareHiddenLine)
            {
                effectHandle = Device.ShaderBodyFlat;
            }
            else if (this.HostWindow.IsClipViewSet)
            {
                if (this.occShading)
                {
                    effectHandle = (this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyTexturedAOClipView);
                }
                else
                {
                    effectHandle = Device.ShaderBodyTexturedClipView;
                }
            }
            else if (this.occShading)
            {
                effectHandle = (this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyTexturedAO);
            }
            else
            {
                effectHandle = Device.ShaderBodyTextured;
            }
            effectHandle = Gx.Device.SetProgram(effectHandle);
            // info starts from default, and only the X component of Alpha is written for each
            // entry.
            TexturedInfo info = default(TexturedInfo);
            Gx.Device.BeginProgram();
            for (int i = 0; i < texturing.Length; i++)
            {
                info.Scale = texturing[i].colorTexture.scale;
                info.Rotate = texturing[i].colorTexture.rotate;
                info.Offset = texturing[i].colorTexture.offset;
                info.Alpha.X = texturing[i].colorTexture.alpha;
                Gx.Device.SetMaterial(texturing[i].material);
                // The texture goes to texUnit, not stage 0 as in DrawTexturedFace.
                Gx.Device.SetTexture(this.texUnit, texturing[i].colorTexture.texture);
                Gx.Device.SetTexInfo(ref info);
                Gx.Device.DrawFacets(ref dxFaces, texturing[i].rendering, strideSize);
            }
            Gx.Device.EndProgram();
            Gx.Device.SetProgram(effectHandle);
            Gx.Device.BeginProgram();
        }

        /// <summary>
        /// For each punch color group, runs three passes. The first draws the group's facets with
        /// no blending and no writes under DepthState5. The second draws the punch caps with the
        /// flat instanced shader under DepthState6. The third draws the facets again with the
        /// group's material under DepthState7. The loop leaves a program begun, so each group's
        /// first pass runs under the program bound on entry.
        /// </summary>
        private void DrawPunchFaces(ref MeshRenderingSet dxFaces, Technique tech, PerFacePdColor[] coloring, BodyDisplay bodyDisplay)
        {
            for (int i = 0; i < coloring.Length; i++)
            {
                // Both states are kept so the blend can be restored before the third pass and the
                // depth state after it.
                int blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                int depthState = Gx.Device.SetDepthState(Device.DepthState5);
                // This first pass uses whatever program is active, then ends it so the instanced
                // shader can be bound.
                Gx.Device.DrawFacets(ref dxFaces, coloring[i].rendering, bodyDisplay.strideSize);
                Gx.Device.EndProgram();
                Gx.Device.SetDepthState(Device.DepthState6);
                EffectHandle effectHandle;
                if (this.isClipping)
                {
                    effectHandle = Device.ShaderBodyFlatInstancedClip;
                }
                else
                {
                    effectHandle = Device.ShaderBodyFlatInstanced;
                }
                effectHandle = Gx.Device.SetProgram(effectHandle);
                bool pushed = false;
                // The punch wall transform is pushed only for the cap pass and popped before the
                // faces are drawn again.
                if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                {
                    PushTransform();
                    AddTransform(bodyDisplay.punchWallDisplay.transform);
                    pushed = true;
                }
                PunchWallDisplay punchWallDisplay = bodyDisplay.punchWallDisplay;
                Gx.Device.BeginProgram();
                coloring[i].pd.DrawPunchesCaps(punchWallDisplay.instanceVB);
                Gx.Device.EndProgram();
                if (pushed)
                {
                    PopTransform();
                }
                Gx.Device.SetBlendState(blendState);
                // Binding the saved handle puts back the program that was active before the
                // instanced shader.
                Gx.Device.SetProgram(effectHandle);
                Gx.Device.SetDepthState(Device.DepthState7);
                Gx.Device.SetMaterial(coloring[i].material);
                Gx.Device.BeginProgram();
                Gx.Device.DrawFacets(ref dxFaces, coloring[i].rendering, bodyDisplay.strideSize);
                // Flushing before the depth state is restored makes sure the DepthState7 draws are
                // issued under that state.
                Gx.Device.FlushDrawPrimitives();
                Gx.Device.SetDepthState(depthState);
            }
        }

        /// <summary>
        /// Draws punch groups that carry a texture in the same three passes as DrawPunchFaces; the
        /// third pass draws the faces with their texture (DrawTexturedFaces), or, when setColor is
        /// false, with the state the caller has bound.
        /// </summary>
        private void DrawPunchTexturedFaces(ref MeshRenderingSet dxFaces, PerFacePdTexture[] texturing, BodyDisplay bodyDisplay, bool setColor)
        {
            for (int i = 0; i < texturing.Length; i++)
            {
                int blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                int depthState = Gx.Device.SetDepthState(Device.DepthState5);
                Gx.Device.DrawFacets(ref dxFaces, texturing[i].rendering, bodyDisplay.strideSize);
                Gx.Device.EndProgram();
                Gx.Device.SetDepthState(Device.DepthState6);
                // Binds the flat instanced shader, with its clip variant when clipping, for the
                // caps. The returned handle restores the earlier program afterwards.
                EffectHandle effectHandle = Gx.Device.SetProgram(this.isClipping ? Device.ShaderBodyFlatInstancedClip : Device.ShaderBodyFlatInstanced);
                bool pushed = false;
                if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                {
                    PushTransform();
                    AddTransform(bodyDisplay.punchWallDisplay.transform);
                    pushed = true;
                }
                Gx.Device.BeginProgram();
                texturing[i].pd.DrawPunchesCaps(bodyDisplay.punchWallDisplay.instanceVB);
                Gx.Device.EndProgram();
                if (pushed)
                {
                    PopTransform();
                }
                Gx.Device.SetBlendState(blendState);
                Gx.Device.SetProgram(effectHandle);
                Gx.Device.SetDepthState(Device.DepthState7);
                Gx.Device.BeginProgram();
                if (setColor)
                {
                    // Wraps the group in a one-element PerFaceTexture array. DrawTexturedFaces
                    // ends the program just begun, draws with the textured shader and then rebinds
                    // and begins the current program.
                    DrawTexturedFaces(ref dxFaces, new[] { new PerFaceTexture() { material = texturing[i].material, colorTexture = texturing[i].colorTexture, rendering = texturing[i].rendering } }, bodyDisplay.strideSize);
                }
                else
                {
                    Gx.Device.DrawFacets(ref dxFaces, texturing[i].rendering, bodyDisplay.strideSize);
                }
                Gx.Device.FlushDrawPrimitives();
                Gx.Device.SetDepthState(depthState);
            }
        }

        /// <summary>
        /// Fills the shared material from a color, a finish and an alpha. The specular level comes
        /// from finishStyleData, indexed by the finish's integer value, so every FinishStyle value
        /// must have an entry.
        /// </summary>
        public void SetBodyMaterial(System.Drawing.Color color, FinishStyle finishStyle, int alpha)
        {
            int specular = finishStyleData[(int)finishStyle];
            // For this one lighting scheme, the color is used unchanged and the specular is a grey
            // of that level with alpha 15.
            if (lightingScheme == LightingScheme.SolidWorksTriad)
            {
                this.material.Diffuse = ColorValue.FromColor(alpha, color);
                this.material.Ambient = ColorValue.FromColor(alpha, color);
                this.material.Specular = new ColorValue(15, specular, specular, specular);
                return;
            }
            // Otherwise the HSV value is clamped to the range 0.15 to 0.65, so 0.9 becomes 0.65
            // and 0.1 becomes 0.15, with hue and saturation kept.
            ColorHsv colorHsv = (ColorHsv)color;
            if (colorHsv.Value > 0.65f)
            {
                colorHsv.Value = 0.65f;
            }
            else if (colorHsv.Value < 0.15f)
            {
                colorHsv.Value = 0.15f;
            }
            color = (Color)colorHsv;
            this.material.Diffuse = ColorValue.FromColor(alpha, color);
            this.material.Ambient = ColorValue.FromColor(alpha, color);
            this.material.Specular = ColorValue.FromColor(15, Color.FromArgb(specular, specular, specular));
        }

        /// <summary>
        /// Turns an angle in degrees into a 2x2 rotation packed as (cos, sin, -sin, cos), with the
        /// angle negated first. For example, 90 gives -π/2 and about (0, -1, 1, 0).
        /// </summary>
        internal static Vector4 GetImageRotationMtx(double angle)
        {
            // An angle of exactly zero returns the identity packing directly, without
            // trigonometry.
            if (angle != 0.0)
            {
                angle = -angle / 180.0 * Math.PI;
                float cos = (float)Math.Cos(angle);
                float sin = (float)Math.Sin(angle);
                return new Vector4(cos, sin, -sin, cos);
            }
            return new Vector4(1f, 0f, 0f, 1f);
        }
    }
}
