/*
 * Draws one contiguous slice of body render items with a shader chosen from the current technique
 * and display flags, then puts the device back into the state it found. DrawBodies saves depth and
 * blend state, adjusts the shared bodyAlpha field, asks SetShader for a program unless a shadow
 * map is being rendered, and then opens a program and, outside cross-section mode, a triangle-list
 * batch. Inside the loop it sends texture, transform, plane-clip and inner-mix changes only when
 * they differ from the previous item, so that batched primitives are split as little as possible.
 * The close-down runs in reverse order: it ends the batch, restores the saved sampler, texture and
 * transform, restores depth, blend and alpha, ends the program, and hands the value SetShader
 * returned to ResetShader. SetShader and ResetShader must see the same occShading and
 * showReflection values, because both compute texture slots from them.
 */
using System;
using DxWrapper;
using Texture = DxWrapper.Texture;
using Technique = DxWrapper.Technique;
using ColorValue = OblaLio.ColorValue;

namespace OblaLio.UserInterface
{
    // Summary:
    //     Provides a scene to draw OblaLio graphics in a window.
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Draws items[range.Start] to items[range.Start + range.Count - 1]; an empty range still
        /// opens and closes the program and batch. Cross-section mode skips the shared triangle
        /// batch and draws each item in two passes. In other modes skipOpaque, skipTransp and the
        /// fast-occlusion and colorize flags pass straight through to DrawBodyItemInternal.
        /// </summary>
        private void DrawBodies(bool skipOpaque, bool skipTransp, bool mixInner, RenderBodyItem[] items, Technique tech, ref Range range)
        {
            // Saved here so the hardware hidden-line branch can undo its depth and blend changes
            // after the loop.
            int depthState = Gx.Device.DepthState;
            int blendState = Gx.Device.BlendState;

            // Showing a cross-section together with the full body lowers body alpha to 180 or 120.
            // This happens before the value is captured below, so it stays in bodyAlpha after the
            // call returns.
            if (drawCrossSection && drawFullBody)
            {
                if (this.HostWindow.DeferSection)
                {
                    this.bodyAlpha = 180;
                }
                else
                {
                    this.bodyAlpha = 120;
                }
            }

            // Only changes made after this point are undone. The hidden-line value of 80 is rolled
            // back to this value, but the cross-section value set just above is kept.
            int transparencyForBodies = this.bodyAlpha;

            // Only hidden-line and mesh modes switch to depth state 0 with a blending, writing
            // blend state and alpha 80. The drawHardwareHiddenLine flag records that these states
            // must be restored.
            if (useHardwareHiddenLine)
            {
                RenderingMode renderingMode = (RenderingMode)HostWindow.RenderingMode;
                if (renderingMode == RenderingMode.HiddenLine || renderingMode == RenderingMode.Mesh)
                {
                    Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
                    Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                    this.drawHardwareHiddenLine = true;
                    this.bodyAlpha = 80;
                }
            }

            // The handle stays null for the shadow-map technique, and ResetShader is skipped for
            // it at the end in the same way.
            EffectHandle eh = null;
            if (Device.TechniqueInternal != Technique.ShadowMap)
                eh = SetShader(tech, isClipping);

            Gx.Device.BeginProgram();

            RenderPartItem renderPartItemLast = null;
            bool transformIsApplied = false;

            // Cross-section items are drawn pass by pass in the loop, so the shared triangle-list
            // batch is opened only in other modes. It is closed under the same condition after the
            // loop.
            if (!drawCrossSection)
            {
                Gx.Device.BeginDrawTriangleList();
            }

            bool skipPlane = false;
            bool colorize = Device.TechniqueInternal == Technique.Color;
            // The fast-occlusion path needs three things together: a rendering mode whose enum
            // value is at most Shaded, no cross-section, and the colour technique.
            bool fastOcc = (RenderingMode)this.HostWindow.RenderingMode <= RenderingMode.Shaded && !this.drawCrossSection && Device.TechniqueInternal == Technique.Color;

            // Per-item textures go to unit 1 when occlusion shading is on and to unit 0 otherwise.
            // The unit's sampler and texture are saved so they can be restored after the loop.
            texUnit = occShading ? 1 : 0;
            int samplerState = Gx.Device.GetSamplerState(texUnit);
            Texture texture = Gx.Device.GetTexture(texUnit);

            // Starts at 255 so that the first item with any other body type triggers SetMixInner.
            // After that the mix is only resent when the body type changes between consecutive
            // items.
            DesignBodyType designBodyType = (DesignBodyType)255;
            Vector4 innerMixIn = Vector4.FromColor(InnerMix);
            // Items that are not of type Body get an all-zero inner mix, and Body items get the
            // InnerMix colour.
            Vector4 innerMixOut = Vector4.Empty;
            PushTransform();
            for (int i = range.Start; i < range.Start + range.Count; i++)
            {
                RenderBodyItem renderBodyItem = items[i];

                // The item's skipCut flag is treated as the back-side flag. It drives both the
                // cross-section skip test and the per-item plane clipping.
                bool isBackSideRender = renderBodyItem.skipCut;

                // In cross-section mode these items are skipped: items that are not of type Body,
                // back-side items, and items with a body display when amiUseBodyGraphics is off,
                // AmiShowMeshed is on and showAmiMesh is set, and whose melmedexMesh is null or
                // has displayState 2 or higher.
                if (drawCrossSection && (renderBodyItem.bodyType != DesignBodyType.Body || isBackSideRender
                    || (renderBodyItem.actualBodyDisplay != null && !GraphicsSceneContext.amiUseBodyGraphics && GraphicsSceneContext.AmiShowMeshed && renderBodyItem.showAmiMesh
                    && (renderBodyItem.actualBodyDisplay.melmedexMesh == null
                    || renderBodyItem.actualBodyDisplay.melmedexMesh.displayState >= 2))))
                    continue;

                // The plane-clip switch is sent only when the back-side flag differs from the last
                // value sent. skipPlane tracks that value, so the clip can be reset once after the
                // loop.
                if (isClipping && skipPlane != isBackSideRender)
                {
                    Gx.Device.SkipPlaneClip(isBackSideRender ? 1 : 0);
                    skipPlane = isBackSideRender;
                }

                // Per-item textures are bound only under the colour technique. A disposed texture
                // is fetched again from the item's material before it is compared or bound.
                if (colorize && renderBodyItem.texture != null)
                {
                    if (renderBodyItem.texture.IsDisposed)
                        GraphicsSceneContext.TryGetColormaterialTexture(renderBodyItem.material, out renderBodyItem.texture);

                    // A texture change flushes the primitives already batched, because they were
                    // built against the old texture. Clearing the last colour and finish style
                    // makes sure they no longer match the previous item's values.
                    if (this.lastBodyTexture != renderBodyItem.texture)
                    {
                        Gx.Device.FlushDrawPrimitives();
                        this.lastBodyTexture = renderBodyItem.texture;
                        this.lastBodyColor = ColorValue.Empty;
                        this.lastFinishStyle = default(FinishStyle);
                    }

                    // Packs the item's texture scale and offset, a rotation matrix built from the
                    // material's texture angle, and the material's texture alpha into one
                    // structure for the device.
                    TexturedInfo texInfo = new
                                           TexturedInfo(renderBodyItem.textureScale,
                                                        renderBodyItem.textureOffset,
                                                        GetImageRotationMtx(renderBodyItem.material.TextureAngle),
                                                        renderBodyItem.material.TextureAlpha);

                    Gx.Device.SetTexture(texUnit, renderBodyItem.texture);
                    Gx.Device.SetTexInfo(ref texInfo);

                    // The material decides the separation and UVW wrap modes, and these are turned
                    // into a sampler state for the per-item texture unit.
                    renderBodyItem.GetMaterialTextureMode(out var separationMode, out var uvwTexWrapMode);
                    Gx.Device.SetSamplerState(texUnit, Gx.SamplerState(separationMode, uvwTexWrapMode));
                }

                // The transform is updated only when the owning part changes. A non-identity part
                // sets its own transform. An identity part resets to 1 only if an earlier part set
                // a transform, so consecutive identity parts send nothing.
                if (renderPartItemLast != renderBodyItem.item)
                {
                    renderPartItemLast = renderBodyItem.item;
                    if (!renderPartItemLast.TransformIsIdentity)
                    {
                        transformIsApplied = true;
                        SetTransform(renderPartItemLast.Transform);
                    }
                    else if (transformIsApplied)
                    {
                        transformIsApplied = false;
                        SetTransform(1);
                    }
                }

                // Each cross-section item is drawn twice. The first pass uses the no-blend,
                // no-write blend state with the fifth argument true. The second pass uses the
                // no-blend, write blend state and a render state adjusted for mirrored parts, and
                // afterwards the render state the device returns is restored. The blend state is
                // left at no-blend, write unless the hidden-line branch restores it later.
                if (drawCrossSection)
                {
                    Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                    this.DrawBodyItemInternal(renderBodyItem, false, false, tech, true, false, false);
                    Gx.Device.SetBlendState(Device.BlendStateNoBlendDoWrite);
                    int oldRS = Gx.Device.RenderState;
                    int newRS = GetRenderState(oldRS, renderPartItemLast.isMirrored);
                    int oldRSInternal = Gx.Device.SetRenderState(newRS);
                    this.DrawBodyItemInternal(renderBodyItem, false, false, tech, false, false, this.useClipFaceColor);
                    Gx.Device.SetRenderState(oldRSInternal);
                }
                else
                {
                    // The inner mix is sent only when mixInner is requested and the body type
                    // differs from the previous item's type.
                    if (mixInner && designBodyType != renderBodyItem.bodyType)
                    {
                        designBodyType = renderBodyItem.bodyType;
                        Gx.Device.SetMixInner(designBodyType == DesignBodyType.Body ? innerMixIn : innerMixOut);
                    }

                    this.DrawBodyItemInternal(renderBodyItem, skipOpaque, skipTransp, tech, false, fastOcc, colorize);
                }
            }

            if(!drawCrossSection)
            {
                Gx.Device.EndDrawPrimitives();
            }

            // Puts back the sampler and texture saved before the loop, because textured items may
            // have rebound that unit.
            Gx.Device.SetSamplerState(texUnit, samplerState);
            Gx.Device.SetTexture(texUnit, texture);
            // The flag tells PopTransform whether a non-identity transform is still applied when
            // the loop ends.
            PopTransform(transformIsApplied);

            // This block runs only if the hidden-line branch above actually changed state in this
            // call. It clears the flag so that the next call starts fresh.
            if (useHardwareHiddenLine && this.drawHardwareHiddenLine)
            {
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);
                this.drawHardwareHiddenLine = false;
                this.bodyAlpha = transparencyForBodies;
            }

            // The program is ended before ResetShader rebinds the handle that SetShader returned.
            Gx.Device.EndProgram();
            if (Device.TechniqueInternal != Technique.ShadowMap)
                ResetShader(eh, tech);

            // Restores the alpha captured after the cross-section adjustment, whichever branches
            // ran.
            this.bodyAlpha = transparencyForBodies;

            // Turns plane clipping back on only if the last item left it skipped.
            if (isClipping && skipPlane)
                Gx.Device.SkipPlaneClip(0f);
        }
        /// <summary>
        /// Chooses a shader handle from the internal technique, tech, clip, the host window's
        /// clip-view flag and the scene's display flags, and passes it to SetProgram. It then
        /// returns what SetProgram gave back. SetPoint and Edge choose among four variants each,
        /// depending on clip and clip view. Returns null without calling SetProgram for the
        /// shadow-map technique, or when tech matches none of the body techniques.
        /// </summary>
        EffectHandle SetShader(Technique tech, bool clip)
        {
            EffectHandle result = null;

            if (Device.TechniqueInternal == Technique.SetPoint)
            {
                if (clip)
                {
                    if (this.HostWindow.IsClipViewSet)
                        result = Device.ShaderSetPointClipClipView;

                    else
                        result = Device.ShaderSetPointClip;
                }
                else
                {
                    if (this.HostWindow.IsClipViewSet)
                        result = Device.ShaderSetPointClipView;

                    else
                        result = Device.ShaderSetPoint;
                }
                result = Gx.Device.SetProgram(result);
            }
            else if (Device.TechniqueInternal == Technique.Edge)
            {
                if (clip)
                {
                    if (this.HostWindow.IsClipViewSet)
                        result = Device.ShaderEdgeClipClipView;
                    else
                        result = Device.ShaderEdgeClip;
                }
                else
                {
                    if (this.HostWindow.IsClipViewSet)
                        result = Device.ShaderEdgeClipView;
                    else
                        result = Device.ShaderEdge;
                }
                result = Gx.Device.SetProgram(result);
            }
            else if (Device.TechniqueInternal != Technique.ShadowMap)
            {
                // BodyFlat looks only at clip and ignores clip view, occlusion and reflection.
                if (tech == Technique.BodyFlat)
                {
                    if (clip)
                        result = Device.ShaderBodyFlatClip;
                    else
                        result = Device.ShaderBodyFlat;
                    result = Gx.Device.SetProgram(result);
                }
                else if (tech == Technique.BodyMetal)
                {
                    // With clipping on, cross-section and hardware hidden line both fall back to
                    // the flat clip shader. Otherwise occShading picks an AO variant, and
                    // showOcclusionOnly replaces it with the plain AO shader shared by all body
                    // techniques. showReflection picks the cubed variants, and clip view picks the
                    // ClipView forms.
                    if (clip)
                    {
                        if (this.drawCrossSection || useHardwareHiddenLine)
                            result = Device.ShaderBodyFlatClip;

                        else if (this.showReflection)
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyMetalAOCubedClipClipView;
                                else result = Device.ShaderBodyMetalCubedClipClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyMetalAOCubedClip;
                                else result = Device.ShaderBodyMetalCubedClip;
                            }
                        }
                        else
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyMetalAOClipClipView;
                                else result = Device.ShaderBodyMetalClipClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyMetalAOClip;
                                else result = Device.ShaderBodyMetalClip;
                            }
                        }
                    }
                    else
                    {
                        // Without clipping, only hardware hidden line forces the flat shader.
                        // Cross-section mode is not checked on this path.
                        if (useHardwareHiddenLine)
                            result = Device.ShaderBodyFlat;

                        else if (this.showReflection)
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyMetalAOCubedClipView;
                                else result = Device.ShaderBodyMetalCubedClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyMetalAOCubed;
                                else result = Device.ShaderBodyMetalCubed;
                            }
                        }
                        else
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyMetalAOClipView;
                                else result = Device.ShaderBodyMetalClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyMetalAO;
                                else result = Device.ShaderBodyMetal;
                            }
                        }
                    }
                    result = Gx.Device.SetProgram(result);
                    // The strand texture goes to unit 1 when occlusion shading is on and to unit 0
                    // otherwise, the same unit DrawBodies uses for per-item textures. The
                    // environment cube always goes to slot 3, and only when reflection is on.
                    int st = occShading ? 1 : 0;

                    Gx.Device.SetTexture(st, GraphicsDevice.anisoStrand);
                    if (showReflection)
                        Gx.Device.SetCubeTexture(3, environment);
                }
                else if (tech == Technique.BodySketch)
                {
                    // Sketch has no reflection variants. Otherwise its choices follow the metal
                    // rules: flat clip for cross-section or hidden line when clipping, flat for
                    // hidden line when not clipping, then AO and clip-view variants.
                    if (clip)
                    {
                        if (this.drawCrossSection || useHardwareHiddenLine)
                            result = Device.ShaderBodyFlatClip;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodySketchAOClipClipView;
                            else result = Device.ShaderBodySketchClipClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodySketchAOClip;
                            else result = Device.ShaderBodySketchClip;
                        }
                    }
                    else
                    {
                        if (useHardwareHiddenLine)
                            result = Device.ShaderBodyFlat;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodySketchAOClipView;
                            else result = Device.ShaderBodySketchClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodySketchAO;
                            else result = Device.ShaderBodySketch;
                        }
                    }
                    result = Gx.Device.SetProgram(result);
                    // The five sketch textures fill consecutive units starting at st. With
                    // occlusion shading on they occupy units 1 to 5, and with it off, units 0 to
                    // 4.
                    int st = occShading ? 1 : 0;

                    Gx.Device.SetTexture(st, GraphicsDevice.sketch0);
                    Gx.Device.SetTexture(st + 1, GraphicsDevice.sketch1);
                    Gx.Device.SetTexture(st + 2, GraphicsDevice.sketch2);
                    Gx.Device.SetTexture(st + 3, GraphicsDevice.sketch3);
                    Gx.Device.SetTexture(st + 4, GraphicsDevice.sketch4);
                }
                else if (tech == Technique.BodyHatch)
                {
                    // Hatch uses the same selection pattern as sketch but binds no extra textures,
                    // so ResetShader has nothing to clear for it.
                    if (clip)
                    {
                        if (this.drawCrossSection || useHardwareHiddenLine)
                            result = Device.ShaderBodyFlatClip;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyHatchAOClipClipView;
                            else result = Device.ShaderBodyHatchClipClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyHatchAOClip;
                            else result = Device.ShaderBodyHatchClip;
                        }
                    }
                    else
                    {
                        if (useHardwareHiddenLine)
                            result = Device.ShaderBodyFlat;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyHatchAOClipView;
                            else result = Device.ShaderBodyHatchClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyHatchAO;
                            else result = Device.ShaderBodyHatch;
                        }
                    }
                    result = Gx.Device.SetProgram(result);
                }
                else if (tech == Technique.BodyTextured)
                {
                    // Textured follows the hatch pattern and also binds no textures here, so
                    // ResetShader clears nothing extra for it.
                    if (clip)
                    {
                        if (this.drawCrossSection || useHardwareHiddenLine)
                            result = Device.ShaderBodyFlatClip;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyTexturedAOClipClipView;
                            else result = Device.ShaderBodyTexturedClipClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyTexturedAOClip;
                            else result = Device.ShaderBodyTexturedClip;
                        }
                    }
                    else
                    {
                        if (useHardwareHiddenLine)
                            result = Device.ShaderBodyFlat;

                        else if (this.HostWindow.IsClipViewSet)
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyTexturedAOClipView;
                            else result = Device.ShaderBodyTexturedClipView;
                        }
                        else
                        {
                            if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyTexturedAO;
                            else result = Device.ShaderBodyTextured;
                        }
                    }
                    result = Gx.Device.SetProgram(result);
                }
                else if (tech == Technique.BodyPhong)
                {
                    // With clipping on, Phong falls back to flat clip only for cross-section.
                    // Hardware hidden line does not force flat while clipping, unlike the metal,
                    // sketch, hatch and textured branches. Without clipping, hidden line forces
                    // the flat shader.
                    if (clip)
                    {
                        if (this.drawCrossSection)
                            result = Device.ShaderBodyFlatClip;

                        else if (this.showReflection)
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyPhongAOCubedClipClipView;
                                else result = Device.ShaderBodyPhongCubedClipClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyPhongAOCubedClip;
                                else result = Device.ShaderBodyPhongCubedClip;
                            }
                        }
                        else
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipClipView : Device.ShaderBodyPhongAOClipClipView;
                                else result = Device.ShaderBodyPhongClipClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClip : Device.ShaderBodyPhongAOClip;
                                else result = Device.ShaderBodyPhongClip;
                            }
                        }
                    }
                    else
                    {
                        if (useHardwareHiddenLine)
                            result = Device.ShaderBodyFlat;

                        else if (this.showReflection)
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyPhongAOCubedClipView;
                                else result = Device.ShaderBodyPhongCubedClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyPhongAOCubed;
                                else result = Device.ShaderBodyPhongCubed;
                            }
                        }
                        else
                        {
                            if (this.HostWindow.IsClipViewSet)
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAOClipView : Device.ShaderBodyPhongAOClipView;
                                else result = Device.ShaderBodyPhongClipView;
                            }
                            else
                            {
                                if (this.occShading) result = this.showOcclusionOnly ? Device.ShaderBodyAO : Device.ShaderBodyPhongAO;
                                else result = Device.ShaderBodyPhong;
                            }
                        }
                    }
                    result = Gx.Device.SetProgram(result);

                    // As in the metal branch, the environment cube is bound to slot 3 only when
                    // reflection is shown, and ResetShader clears it under the same condition.
                    if (this.showReflection)
                        Gx.Device.SetCubeTexture(3, environment);
                }
            }
            return result;
        }
        /// <summary>
        /// Rebinds the handle that SetShader returned, then clears the texture units SetShader
        /// filled for tech. The slots are computed again from the current occShading and
        /// showReflection, so changing those flags between the two calls would clear different
        /// units than were bound. A null handle is passed to SetProgram unchanged.
        /// </summary>
        void ResetShader(EffectHandle eh, Technique tech)
        {
            Gx.Device.SetProgram(eh);

            // Metal clears the one strand unit and, when reflection is shown, cube slot 3,
            // matching what SetShader bound.
            if (tech == Technique.BodyMetal)
            {
                int st = occShading? 1 : 0;

                Gx.Device.SetTexture(st, null);
                if (showReflection)
                    Gx.Device.SetCubeTexture(3, null);
            }
            else if (tech == Technique.BodySketch)
            {
                // Sketch clears all five consecutive units from st, the same range SetShader
                // filled.
                int st = occShading ? 1 : 0;

                Gx.Device.SetTexture(st, null);
                Gx.Device.SetTexture(st + 1, null);
                Gx.Device.SetTexture(st + 2, null);
                Gx.Device.SetTexture(st + 3, null);
                Gx.Device.SetTexture(st + 4, null);
            }
            else if (tech == Technique.BodyPhong && showReflection)
                Gx.Device.SetCubeTexture(3, null);
        }
    }
}
