/*
 * Renders one body item for the current device technique, and draws nothing when the item has no
 * body display, when its graphics stay unbuilt, or when SkipBody rejects it. DrawBodyItemInternal
 * first applies either the display's pending transform or the item's own transform. It then
 * chooses among a markup-color pass, a cross-section pass with punch caps, an immediate per-face
 * pass that colors faces by mesh state and overrides, a cached per-face pass that replays prebuilt
 * material batches, and plain mesh drawing. Outside the markup-color and cross-section passes,
 * punch walls and, in the Normal technique only, thread overlays are drawn after the faces. The
 * scene fields lastBodyColor, lastFinishStyle and lastBodyTexture act as a material cache shared
 * across calls, and the paths that change the material face by face reset them so the next body
 * sets its own material.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static OblaLio.UserInterface.AnalysisMesh;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draws the insides of a <see cref="OblaLio.UserInterface.GraphicsWindow"/>
    /// </summary>
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Draws bi using the current device state. skipOpaque and skipTransp drop faces by their
        /// effective alpha, and tech is the technique applied to per-face colors. clearZ adds a
        /// body-box pass and suppresses the first material setup. tryColorFaces allows the
        /// markup-color pass. setColor decides whether the cached per-face batches set their own
        /// technique and material or draw with whatever is current. The method returns nothing: its
        /// results are draw calls, the shared material cache fields, paired pushes and pops on the
        /// transform stack, and the rendered body and facet counters.
        /// </summary>
        void DrawBodyItemInternal(RenderBodyItem bi, bool skipOpaque, bool skipTransp, DxWrapper.Technique tech, bool clearZ, bool tryColorFaces, bool setColor)
        {
            // actualBodyDisplay is read once into a local. When it is null the method returns
            // without drawing, without touching the transform stack and without counting the body.
            BodyDisplay bodyDisplay = bi.actualBodyDisplay;
            if (!(bodyDisplay is null))
            {
                // drawclippedans is true when bi.showAmiMesh is false or when
                // GraphicsSceneContext.amiUseBodyGraphics is set. When true, the mesh fallbacks
                // call DrawMesh(true) and the per-face path skips the coloring by mesh state. When
                // false, the display's melmedexMesh data drives the face colors.
                bool drawclippedans = !bi.showAmiMesh || GraphicsSceneContext.amiUseBodyGraphics;
                // EnsureGraphics runs before bodyRendering is tested, so a display whose graphics
                // are not built yet can build them now. If bodyRendering is still null afterwards,
                // nothing is drawn or counted.
                bodyDisplay.EnsureGraphics();
                if (bodyDisplay.bodyRendering != null)
                {
                    // updatedTransform records whether a transform was pushed, so that the single
                    // PopTransform at the end matches it. A pending transform on the display wins
                    // over bi.transform: when both exist only the pending one is applied, and when
                    // neither exists the current transform is used unchanged.
                    bool updatedTransform = false;
                    if (bodyDisplay.IsTransformPending)
                    {
                        updatedTransform = true;
                        this.PushTransform();
                        this.AddTransform(bodyDisplay.PendingTransform);
                    }
                    else if (bi.transform != null)
                    {
                        updatedTransform = true;
                        this.PushTransform();
                        this.AddTransform(bi.transform);
                    }

                    // SkipBody is checked after the transform is pushed, so a skipped body still
                    // reaches the pop at the end. It is not drawn and is not added to
                    // renderedBodyCnt or renderedFacetCnt.
                    if (!SkipBody(bodyDisplay))
                    {
                        // The branch depends on the device's internal technique, not on the tech
                        // parameter, which only affects the techniques set for per-face colors
                        // further down. Normal and Picking share the full face path. Wireframe
                        // only sets a line color and draws meshes, and any other technique only
                        // draws meshes.
                        if (Device.TechniqueInternal == Technique.Normal || Device.TechniqueInternal == Technique.Picking)
                        {
                            //Colored Faces by Markup
                            if (tryColorFaces && bi.markupColors != null)
                            {
                                // The effective alpha scales the body color's alpha by the
                                // scene-wide bodyAlpha, using integer division that truncates. For
                                // example, A = 128 with bodyAlpha = 255 gives 128, and A = 128
                                // with bodyAlpha = 128 gives 16384 / 255 = 64.
                                int alpha = bi.bodyColor.A * bodyAlpha / 255;
                                // Each key of markupColors is a color, and its value is the set of
                                // faces to paint with it. For each group the material is rebuilt
                                // and set before DrawFaces, so the groups are drawn one after
                                // another with separate materials. A key equal to Color.Empty
                                // stands for the body's own color. Both choices use the
                                // body-derived alpha, not the alpha of the key color.
                                foreach (Color color in bi.markupColors.Keys)
                                {
                                    Color clr = (color == Color.Empty) ? UpdateBodyColor(bi.bodyColor.Color, alpha) : UpdateBodyColor(color, alpha);
                                    SetBodyMaterial(clr, bi.finishStyle, alpha);
                                    Gx.Device.SetMaterial(material);
                                    bodyDisplay.DrawFaces(bi.markupColors[color]);
                                }

                                // The material changed per group, so the shared cache is cleared.
                                // Otherwise the next body whose color and finish matched the stale
                                // cached pair would skip SetMaterial and inherit the last markup
                                // group's material.
                                lastBodyTexture = null;
                                lastBodyColor = ColorValue.Empty;
                                lastFinishStyle = default(FinishStyle);
                            }
                            else
                            {
                                // At this point the body material is set only when setColor is
                                // true and clearZ is false. Even then it is set only when the
                                // color or finish style differs from the cached pair, so
                                // consecutive bodies with the same look share one SetMaterial
                                // call. On the clearZ path, or with setColor false, the material
                                // set earlier stays in effect.
                                if (!clearZ && setColor)
                                {
                                    if (lastBodyColor != bi.bodyColor || lastFinishStyle != bi.finishStyle)
                                    {
                                        int alpha = bi.bodyColor.A * bodyAlpha / 255;
                                        Color clr = UpdateBodyColor(bi.bodyColor.Color, alpha);
                                        SetBodyMaterial(clr, bi.finishStyle, alpha);
                                        Gx.Device.SetMaterial(material);
                                        lastBodyColor = bi.bodyColor;
                                        lastFinishStyle = bi.finishStyle;
                                    }
                                }

                                // With clearZ the body's bounding box is drawn under DepthState4
                                // before any face. Mirrored items get the clockwise-culling render
                                // state and others the counter-clockwise one, because a mirroring
                                // transform reverses the winding of the triangles. Both states are
                                // restored in the reverse order of setting, and the faces are
                                // drawn afterwards by the branches below.
                                if (clearZ)
                                {
                                    int state = (bi.item != null && bi.item.isMirrored)
                                        ? Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullcw)
                                        : Gx.Device.SetRenderState(Device.RenderStateBias0Slope10Cullccw);
                                    int unFilled = Gx.Device.SetDepthState(Device.DepthState4);
                                    bodyDisplay.DrawBodyBox();
                                    Gx.Device.SetDepthState(unFilled);
                                    Gx.Device.SetRenderState(state);
                                }

                                // drawCrossSection selects the cross-section drawing. When the
                                // display has punch cap displays, each face is drawn on its own so
                                // caps can be handled specially. Otherwise the whole mesh is drawn
                                // with DrawMesh, passing drawclippedans.
                                if (drawCrossSection)
                                {
                                    if (bodyDisplay.punchCapDisplays != null)
                                    {
                                        // Programs are swapped with a fixed pattern. End the
                                        // running program, set the new one and keep the handle
                                        // SetProgram returns, begin, draw, end, set the kept
                                        // handle back and begin again. Leaving out the EndProgram
                                        // or the final BeginProgram would leave the face draws
                                        // below running with the wrong program or none. Here the
                                        // punch wall geometry is drawn with the instanced clip
                                        // shader before any face.
                                        Gx.Device.EndProgram();
                                        EffectHandle oldHandle, newHandle = Device.ShaderBodyFlatInstancedClip1;
                                        oldHandle = Gx.Device.SetProgram(newHandle);
                                        // The wall transform is pushed only when it is not the
                                        // identity, and the pop below tests the same condition, so
                                        // the stack stays balanced.
                                        if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                                        {
                                            this.PushTransform();
                                            this.AddTransform(bodyDisplay.punchWallDisplay.transform);
                                        }
                                        Gx.Device.BeginProgram();
                                        bodyDisplay.punchWallDisplay.Draw(bodyDisplay.strideSize);
                                        Gx.Device.EndProgram();
                                        if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                                        {
                                            this.PopTransform();
                                        }
                                        Gx.Device.SetProgram(oldHandle);
                                        Gx.Device.BeginProgram();

                                        // A face counts as a cap only when it maps to an original
                                        // face and that original face has an entry in
                                        // punchCapDisplays. Every other face, including one with
                                        // no original face, takes the plain DrawFace at the end of
                                        // the loop body.
                                        foreach (OblaLio.Modeler.IFace face in bodyDisplay.Faces)
                                        {
                                            bool nonCap = true;
                                            OblaLio.Modeler.IFace originalFace;
                                            PunchCapDisplay pd;
                                            if (bodyDisplay.TryGetOriginalFace(face, out originalFace) &&
                                                bodyDisplay.punchCapDisplays.TryGetValue(originalFace, out pd))
                                            {
                                                nonCap = false;
                                                PunchWallDisplay punchWallDisplay = bodyDisplay.punchWallDisplay;

                                                //We don't want to draw any color for this cap.
                                                int oldBlendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                                                //Only write the cap face at the correct depth.
                                                int oldState = Gx.Device.SetDepthState(Device.DepthState5);
                                                // This is the first of three draws of the cap face.
                                                // oldState keeps the depth state that was active
                                                // before the cap sequence, so it can be restored
                                                // after the last stage.
                                                bodyDisplay.DrawFace(face);
                                                Gx.Device.EndProgram();

                                                // In the second stage the face program has ended,
                                                // DepthState6 is set, and the punch caps are drawn
                                                // with the instanced clip shader from the wall
                                                // display's instance buffer. They are drawn inside
                                                // the wall transform when that transform is not the
                                                // identity.
                                                Gx.Device.SetDepthState(Device.DepthState6);
                                                newHandle = Device.ShaderBodyFlatInstancedClip1;
                                                oldHandle = Gx.Device.SetProgram(newHandle);
                                                bool transform = false;
                                                if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                                                {
                                                    this.PushTransform();
                                                    this.AddTransform(bodyDisplay.punchWallDisplay.transform);
                                                    transform = true;
                                                }
                                                Gx.Device.BeginProgram();
                                                pd.DrawPunchesCaps(punchWallDisplay.instanceVB);
                                                Gx.Device.EndProgram();

                                                if (transform)
                                                {
                                                    this.PopTransform();
                                                }
                                                // In the third stage the blend state and the face
                                                // program are restored first, then DepthState7 is
                                                // set and the face is drawn again. The blend state
                                                // must be back before this draw, because the final
                                                // draw has to write color and the no-write blend
                                                // state would suppress it.
                                                Gx.Device.SetBlendState(oldBlendState);
                                                Gx.Device.SetProgram(oldHandle);
                                                Gx.Device.BeginProgram();
                                                Gx.Device.SetDepthState(Device.DepthState7);

                                                //Draw the opaque cap using stencil to store the pixel on top.
                                                bodyDisplay.DrawFace(face);
                                                // Pending primitives are flushed before oldState is
                                                // restored, so the face drawn just above is
                                                // submitted while DepthState7 is still set.
                                                Gx.Device.FlushDrawPrimitives();
                                                Gx.Device.SetDepthState(oldState);
                                            }

                                            if (nonCap)
                                            {
                                                bodyDisplay.DrawFace(face);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without punch caps the cross-section view draws the
                                        // display's mesh in a single call, and drawclippedans
                                        // selects which variant DrawMesh draws.
                                        bodyDisplay.DrawMesh(drawclippedans);
                                    }
                                }
                                else
                                {
                                    // bi.perface selects face-by-face coloring, which handles
                                    // overrides, previews, per-face colors and textures. Without
                                    // it the body is drawn from mesh data only.
                                    if (bi.perface)
                                    {
                                        //Handle coloring on hovering & selection
                                        bool useForceAlpha = false;
                                        // When the fill style is anything but Surfaces, faces use
                                        // the body-derived alpha instead of their own, and both
                                        // skip flags are cleared so that this call draws opaque
                                        // and transparent faces together. The flags are parameters
                                        // passed by value, so clearing them does not affect the
                                        // caller.
                                        if (bi.fillStyle != FillStyle.Surfaces)
                                        {
                                            useForceAlpha = true;
                                            skipTransp = skipOpaque = false;
                                        }

                                        // colorTexture starts empty and serves as the out target
                                        // for the per-face image lookups on both per-face paths.
                                        ColorTexture colorTexture = ColorTexture.Empty;
                                        int alpha = bi.bodyColor.A * bodyAlpha / 255;
                                        // lastTech records the technique requested for this body.
                                        // forceTech is false only for Xray. In that case faces
                                        // drawn in an explicit override, preview or per-face color
                                        // use the Flat technique, while faces in the body's own
                                        // color keep tech.
                                        lastTech = tech;
                                        bool forceTech = tech != Technique.Xray;
                                        // bodyColorMaterial is the material for faces that cannot
                                        // be mapped to an original face and for the clipping
                                        // batches. It starts as the current material and is
                                        // replaced below for clipped displays.
                                        Material bodyColorMaterial = material;
                                    #region Handle render

                                    #region Section view

                                        // For a clipped display, the material for those faces uses
                                        // the user's clip face color, or the body color when that
                                        // setting is empty, passed through DrawOpaqueSetupColor.
                                        // SetBodyMaterial writes the shared material field, so its
                                        // result is saved in bodyColorMaterial and the field is
                                        // put back. This leaves the body's ordinary material in
                                        // place for the other faces.
                                        if (bodyDisplay.IsClippedDisplay)
                                        {
                                            Material restoreForceColor = material;
                                            Color forceColor = OblaLio.UserSettings.Default.ClipFaceColor.IsEmpty
                                                                   ? bi.bodyColor.Color
                                                                   : OblaLio.UserSettings.Default.ClipFaceColor;
                                            forceColor = DrawOpaqueSetupColor(forceColor, alpha, true);
                                            SetBodyMaterial(forceColor, bi.finishStyle, alpha);
                                            bodyColorMaterial = material;
                                            material = restoreForceColor;
                                        }
                                    #endregion
                                    #region Ans Mesh
                                        //The bodyColorMaterial uses forceColor in section view
                                        if (!drawclippedans)
                                        {
                                            INominalForm hiddenForm = null;
                                            INominalBodyOcc hiddenFormOccurrence = null;
                                            HashSet<INominalFace> stopsFaces = null;

                                            // If the melmedex mesh has partial face rendering
                                            // runs, they are drawn first, all with one material.
                                            // Its color is the context's sectioned mesh face color
                                            // when that is set, otherwise the opaque-adjusted body
                                            // color, and in both cases the scaled alpha is used.
                                            if (bodyDisplay.melmedexMesh != null && bodyDisplay.melmedexMesh.partialFaceRendering != null)
                                            {
                                                //Using the same color as Mesh region
                                                Color color;
                                                if (!GraphicsSceneContext.amiSectionedMeshFaceColor.IsEmpty)
                                                    color = (Color)GraphicsSceneContext.amiSectionedMeshFaceColor;
                                                else
                                                    color = DrawOpaqueSetupColor((Color)bi.bodyColor, alpha, true);
                                                color = UpdateBodyColor(color, alpha);
                                                SetBodyMaterial(color, bi.finishStyle, alpha);

                                                Gx.Device.SetMaterial(material);
                                                // Each run names the buffer pair it uses and a range
                                                // of indices. The vertex count passed to
                                                // DrawIndexedTriangleList is the vertex buffer size
                                                // divided by the vertex stride. For example, a
                                                // 3,200-byte buffer with a 32-byte stride gives 100
                                                // vertices, and startIndex and primitiveCount then
                                                // select the triangles within it.
                                                foreach (var dxrun in bodyDisplay.melmedexMesh.partialFaceRendering)
                                                {
                                                    int i = dxrun.bufferIndex;
                                                    Gx.Device.SetVertexBuffer(0, bodyDisplay.melmedexMesh.surfSet.Vertices[i], 0, CustomVertex.PositionNormalIndexed.StrideSize);
                                                    Gx.Device.SetIndexBuffer(bodyDisplay.melmedexMesh.surfSet.Indices[i]);
                                                    Gx.Device.DrawIndexedTriangleList(bodyDisplay.melmedexMesh.surfSet.Vertices[i].Size / CustomVertex.PositionNormalIndexed.StrideSize,
                                                        (int)dxrun.startIndex, (int)dxrun.primitiveCount);
                                                }

                                            }
                                            // hiddenFaces maps a nominal body to the set of faces
                                            // to leave out. The lookup uses bi.eval.nominalBody,
                                            // while design faces are resolved on the form of
                                            // bi.master.nominalBody. When the evaluated body is an
                                            // occurrence, each design face is converted to its
                                            // equivalent in that occurrence before the set is
                                            // checked. With no entry, stopsFaces stays null and no
                                            // face is skipped for this reason.
                                            if (hiddenFaces != null && hiddenFaces.TryGetValue(bi.eval.nominalBody, out stopsFaces))
                                            {
                                                hiddenFormOccurrence = bi.eval.nominalBody as INominalBodyOcc;
                                                hiddenForm = bi.master.nominalBody.Form;
                                            }

                                            foreach (var face in bodyDisplay.Faces)
                                            {
                                                OblaLio.Modeler.IFace originalFace;
                                                // Faces that map to an original face go through the
                                                // color lookup below. Faces that do not map are
                                                // drawn in the else branch with bodyColorMaterial.
                                                if (bodyDisplay.TryGetOriginalFace(face, out originalFace))
                                                {
                                                    if (stopsFaces != null)
                                                    {
                                                        INominalFace hiddenFace = hiddenForm.GetDesignFace(originalFace);
                                                        if (hiddenFormOccurrence != null)
                                                            hiddenFace = Occurrence.GetEquivalentOccurrence(hiddenFormOccurrence, hiddenFace);
                                                        if (stopsFaces.Contains(hiddenFace))
                                                            continue;
                                                    }

                                                    Color color;

                                                    DxWrapper.MeshRenderingRun[] renders = null;
                                                    FaceMeshGfx gfx;
                                                    ColorValue meshColor = ColorValue.Empty;

                                                    // A face with melmedex mesh graphics is colored by
                                                    // its mesh first. An overlay override that applies
                                                    // to meshing wins, and it is looked up by the
                                                    // display face rather than the original face.
                                                    // Otherwise the mesh state picks the color, but only
                                                    // when the mesh's setting source, body or face, is
                                                    // enabled in the context. Meshed, Failed and Dirty
                                                    // faces also take the mesh's own rendering runs when
                                                    // their show flag is on. Defeatured faces get only a
                                                    // color, and are skipped entirely while
                                                    // AmiShowDefeatured is off.
                                                    if (bodyDisplay.melmedexMesh != null && bodyDisplay.melmedexMesh.faces.TryGetValue(face, out gfx))
                                                    {
                                                        if (bi.overlayOverride != null && bi.overlayOverride.MeshingOverride && bi.overlayOverride.TryGetColor(face, out color))
                                                        {
                                                            meshColor = color;
                                                        }
                                                        else if (gfx.Mesh != null)
                                                        {
                                                            IMelmedexMeshState state = gfx.Mesh;
                                                            //If it's defeatured mesh faces and we don't want to show defeatured - continue
                                                            if (state.MeshState == MelmedexMeshState.Defeatured && !GraphicsSceneContext.AmiShowDefeatured)
                                                                continue;
                                                            if ((GraphicsSceneContext.AmiShowBodySpecifiMesh && gfx.Mesh.SettingSource == MelmedexSettingSource.Body) ||
                                                                (GraphicsSceneContext.AmiShowFaceSpecifiMesh && gfx.Mesh.SettingSource == MelmedexSettingSource.Face))
                                                            {
                                                                if (state.MeshState == MelmedexMeshState.Meshed)
                                                                {
                                                                    if (GraphicsSceneContext.AmiShowMeshed)
                                                                    {
                                                                        renders = gfx.Rendering;
                                                                        meshColor = GraphicsSceneContext.amiGoodMeshFaceColor;
                                                                    }
                                                                }
                                                                else if (state.MeshState == MelmedexMeshState.Failed)
                                                                {
                                                                    if (GraphicsSceneContext.AmiShowFailed)
                                                                    {
                                                                        renders = gfx.Rendering;
                                                                        meshColor = GraphicsSceneContext.amiFailedMeshFaceColor;
                                                                    }
                                                                }
                                                                else if (state.MeshState == MelmedexMeshState.Dirty)
                                                                {
                                                                    if (GraphicsSceneContext.AmiShowDirty)
                                                                    {
                                                                        renders = gfx.Rendering;
                                                                        meshColor = GraphicsSceneContext.amiOldMeshFaceColor;
                                                                    }
                                                                }
                                                                else if (state.MeshState == MelmedexMeshState.Defeatured)
                                                                {
                                                                    meshColor = GraphicsSceneContext.amiDefMeshFaceColor;
                                                                }
                                                            }
                                                        }

                                                        // A non-empty meshColor finishes this face: it is
                                                        // drawn in that color, and the continue skips
                                                        // overrides, previews and per-face colors. If
                                                        // meshColor is still empty, for example because the
                                                        // mesh's setting source is not enabled, the face
                                                        // falls through to the coloring below. If renders
                                                        // was set, the later branches that test it draw the
                                                        // mesh runs instead of the face.
                                                        if (meshColor != ColorValue.Empty)
                                                        {
                                                            UpdateTechnique(tech);
                                                            color = UpdateBodyColor((Color)meshColor, alpha);
                                                            SetBodyMaterial(color, bi.finishStyle, alpha);

                                                            Gx.Device.SetMaterial(material);

                                                            if (renders != null)
                                                                bodyDisplay.DrawMelmedexMeshFace(renders);
                                                            else
                                                                bodyDisplay.DrawFace(face);

                                                            continue;
                                                        }
                                                    }


                                                    // Overlay override colors take precedence over
                                                    // window overrides, previews and per-face colors.
                                                    // The opaque/transparent filter here tests the body
                                                    // color's alpha, the material uses the body-derived
                                                    // alpha, and the plain face is drawn even when mesh
                                                    // runs exist. For example, a body alpha of 255 with
                                                    // skipOpaque true leaves the face for the other
                                                    // pass.
                                                    if (bi.overlayOverride != null && bi.overlayOverride.TryGetColor(originalFace, out color))
                                                    {
                                                        if ((!skipTransp || bi.bodyColor.A >= 255) && (!skipOpaque || bi.bodyColor.A != 255))
                                                        {
                                                            UpdateTechnique(forceTech ? tech : Technique.Flat);

                                                            color = AdjustColorIfDimmed(color, bi.item.isDimmed);
                                                            color = UpdateBodyColor(color, alpha);

                                                            SetBodyMaterial(color, bi.finishStyle, alpha);
                                                            Gx.Device.SetMaterial(material);
                                                            bodyDisplay.DrawFace(face);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        IColor ic;
                                                        // A window override filters by its own alpha: a
                                                        // color with A < 255 is skipped while skipTransp is
                                                        // set, and one with A = 255 is skipped while
                                                        // skipOpaque is set. alp2 is that alpha unless the
                                                        // fill style forces the body-derived one.
                                                        if (bi.windowOverride != null && bi.windowOverride.TryGetValue(originalFace, out ic))
                                                        {
                                                            if (skipTransp && ic.Color.A < 255) continue;
                                                            if (skipOpaque && ic.Color.A == 255) continue;
                                                            int alp2 = useForceAlpha ? alpha : ic.Color.A;
                                                            UpdateTechnique(forceTech ? tech : Technique.Flat);

                                                            color = AdjustColorIfDimmed(ic.Color, bi.item.isDimmed);
                                                            color = UpdateBodyColor(color, alp2);

                                                            SetBodyMaterial(color, bi.finishStyle, alp2);
                                                            Gx.Device.SetMaterial(material);
                                                            bodyDisplay.DrawFace(face);
                                                        }
                                                        else
                                                        {
                                                            //Handle coloring for Preview
                                                            ColorValue previewColor;

                                                            // A preview color for the original face comes next.
                                                            // A preview whose Value is 0 is replaced by the body
                                                            // color before the alpha filter. It is then filtered
                                                            // like an uncolored face, but still uses the Flat
                                                            // technique under Xray and the mesh runs when
                                                            // renders is set.
                                                            if (bi.perFaceColorPreview != null && bi.perFaceColorPreview.TryGetValue(originalFace, out previewColor))
                                                            {
                                                                if (previewColor.Value == 0)
                                                                    previewColor = bi.bodyColor;

                                                                if ((!skipTransp || previewColor.A >= 255) && (!skipOpaque || previewColor.A != 255))
                                                                {
                                                                    int alp2 = useForceAlpha ? alpha : previewColor.A;
                                                                    UpdateTechnique(forceTech ? tech : Technique.Flat);

                                                                    color = AdjustColorIfDimmed(previewColor.Color, bi.item.isDimmed);
                                                                    color = UpdateBodyColor(color, alp2);

                                                                    SetBodyMaterial(color, bi.finishStyle, alp2);
                                                                    Gx.Device.SetMaterial(material);

                                                                    if (renders != null)
                                                                        bodyDisplay.DrawMelmedexMeshFace(renders);
                                                                    else
                                                                        bodyDisplay.DrawFace(face);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Use mesh rendering when available
                                                                if (renders == null)
                                                                {
                                                                    // Image textures are considered only when the face
                                                                    // has no mesh runs. A textured face is filtered by
                                                                    // its texture color's alpha and gets a material in
                                                                    // that color. It is then drawn by DrawTexturedFace,
                                                                    // which receives colorTexture by reference, and the
                                                                    // continue keeps it from also being drawn by the
                                                                    // per-face color branch below.
                                                                    if (bi.perFaceColor?.image != null && bi.perFaceColor.image.TryGetValue(originalFace, out colorTexture))
                                                                    {
                                                                        if (skipTransp && colorTexture.color.A < 255 || skipOpaque && colorTexture.color.A == 255)
                                                                            continue;

                                                                        int alp2 = useForceAlpha ? alpha : colorTexture.color.A;
                                                                        color = AdjustColorIfDimmed((Color)colorTexture.color, bi.item.isDimmed);
                                                                        color = UpdateBodyColor(color, alp2);

                                                                        SetBodyMaterial(color, bi.finishStyle, alp2);
                                                                        Gx.Device.SetMaterial(material);

                                                                        DrawTexturedFace(bodyDisplay, face, ref colorTexture, bi);
                                                                        continue;
                                                                    }
                                                                }
                                                                // A per-face color follows the same filter and alpha
                                                                // rules as a window override. Faces with no entry in
                                                                // any table fall to the last branch, which draws the
                                                                // body color with tech and the scaled alpha,
                                                                // filtered by the body color's alpha.
                                                                if (bi.perFaceColor?.color != null && bi.perFaceColor.color.TryGetValue(originalFace, out ic))
                                                                {
                                                                    //Handle coloring 
                                                                    if (skipTransp && ic.Color.A < 255) continue;
                                                                    if (skipOpaque && ic.Color.A == 255) continue;
                                                                    int alp2 = useForceAlpha ? alpha : ic.Color.A;
                                                                    UpdateTechnique(forceTech ? tech : Technique.Flat);

                                                                    color = AdjustColorIfDimmed(ic.Color, bi.item.isDimmed);
                                                                    color = UpdateBodyColor(color, alp2);

                                                                    SetBodyMaterial(color, bi.finishStyle, alp2);
                                                                    Gx.Device.SetMaterial(material);

                                                                    if (renders != null)
                                                                        bodyDisplay.DrawMelmedexMeshFace(renders);
                                                                    else
                                                                        bodyDisplay.DrawFace(face);
                                                                }
                                                                else
                                                                {
                                                                    if ((!skipTransp || bi.bodyColor.A >= 255) && (!skipOpaque || bi.bodyColor.A != 255))
                                                                    {
                                                                        UpdateTechnique(tech);

                                                                        color = UpdateBodyColor(bi.bodyColor.Color, alpha);
                                                                        SetBodyMaterial(color, bi.finishStyle, alpha);
                                                                        Gx.Device.SetMaterial(material);

                                                                        if (renders != null)
                                                                            bodyDisplay.DrawMelmedexMeshFace(renders);
                                                                        else
                                                                            bodyDisplay.DrawFace(face);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Faces that do not map to an original face are
                                                    // drawn with bodyColorMaterial, which carries the
                                                    // clip face color under a clipped display. They pass
                                                    // through no hidden-face, override or alpha
                                                    // filtering.
                                                    UpdateTechnique(forceTech ? tech : Technique.Flat);
                                                    Gx.Device.SetMaterial(bodyColorMaterial);
                                                    bodyDisplay.DrawFace(face);
                                                }
                                            }

                                            // While the melmedex mesh is pending, the display's
                                            // mesh is also drawn, after the faces, in the body
                                            // color with DrawMesh(false).
                                            if (bodyDisplay.melmedexMesh != null && bodyDisplay.melmedexMesh.pending)
                                            {
                                                UpdateTechnique(tech);
                                                Color color = UpdateBodyColor(bi.bodyColor.Color, alpha);
                                                SetBodyMaterial(color, bi.finishStyle, alpha);

                                                Gx.Device.SetMaterial(material);
                                                bodyDisplay.DrawMesh(false);
                                            }
                                        }
                    #endregion
                                        else
                                        {
                                            // The cached path builds bi.perFaceGraphics on the
                                            // first call and replays it on later calls. The build
                                            // runs only while that field is null, so later changes
                                            // to colors, overrides or hidden faces take effect
                                            // only after it is set back to null. The build walks
                                            // the faces in order and groups consecutive faces that
                                            // share a look into batches of mesh rendering runs.
                                            // Each batch is stored with the material and technique
                                            // captured when it was opened.
                                            var per = bi.perFaceGraphics;
                                            if (per == null)
                                            {
                                                bi.perFaceGraphics = per = new PerFaceGraphics();
                                                // Batches are split three ways: plain color or
                                                // texture, opaque or transparent, and with or
                                                // without a punch cap display. Two further clipping
                                                // lists hold faces without an original face. The run
                                                // lists collect the runs of the batch being filled,
                                                // and the build lists collect the batches already
                                                // closed.
                                                List<PerFaceColor> opaqueColoringBuild = new List<PerFaceColor>();
                                                List<PerFaceColor> transpColoringBuild = new List<PerFaceColor>();
                                                List<PerFaceTexture> textureBodyOpaqueList = new List<PerFaceTexture>();
                                                List<PerFaceTexture> textureBodyTransList = new List<PerFaceTexture>();

                                                //Wall rendering input
                                                List<PerFacePdColor> punchOpaqueColoringBuild = new List<PerFacePdColor>();
                                                List<PerFacePdColor> punchTranspColoringBuild = new List<PerFacePdColor>();
                                                List<PerFacePdTexture> punchTextureBodyOpaqueList = new List<PerFacePdTexture>();
                                                List<PerFacePdTexture> punchTextureBodyTransList = new List<PerFacePdTexture>();

                                                List<DxWrapper.MeshRenderingRun> opaqueColoringRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> transpColoringRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> opaqueTextureRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> transpTextureRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> punchOpaqueColoringRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> punchTranspColoringRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> punchOpaqueTextureRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> punchTranspTextureRuns = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> opaqueClipping = new List<DxWrapper.MeshRenderingRun>();
                                                List<DxWrapper.MeshRenderingRun> transpClipping = new List<DxWrapper.MeshRenderingRun>();

                                                // Each batch kind keeps the key of its open batch:
                                                // the material, color, technique, texture and punch
                                                // display in use. Colored keys start from the
                                                // current material and lastBodyColor, and texture
                                                // colors start empty. So if the first colored face
                                                // matches the cached body color and tech, its runs
                                                // go into a batch using the material that was
                                                // current when the build began, without a call to
                                                // SetBodyMaterial.
                                                Material lastOpaqueColoringMaterial = material;
                                                Material lastTransColoringMaterial = material;
                                                Material lastTextureMaterial = material;
                                                Material lastTransTextureMaterial = material;
                                                Material lastPuncSetOpGeneralMaterial = material;
                                                Material lastPuncSetTrGeneralMaterial = material;
                                                Material lastOpaquePunchTextureMaterial = material;
                                                Material lastTranspPunchTextureMaterial = material;
                                                ColorValue lastOpaqueColoringColor = lastBodyColor;
                                                ColorValue lastTranscoloringColor = lastBodyColor;
                                                ColorValue lastPunchOpaqueColor = lastBodyColor;
                                                ColorValue lastPunchTranspColor = lastBodyColor;
                                                ColorValue lastTextureColor = ColorValue.Empty;
                                                ColorValue lastTransTextureColor = ColorValue.Empty;
                                                ColorValue lastOpaquePunchTextureColor = ColorValue.Empty;
                                                ColorValue lastTranspPunchTextureColor = ColorValue.Empty;
                                                ColorTexture lastTextureColorTexture = ColorTexture.Empty;
                                                ColorTexture lastTransTextureColorTexture = ColorTexture.Empty;
                                                ColorTexture lastOpaquePunchTexture = ColorTexture.Empty;
                                                ColorTexture lastTranspPunchTexture = ColorTexture.Empty;
                                                // pd is the punch cap display of the current face,
                                                // and punchDisplay is the one attached to the open
                                                // punch batch. punchDisplay is taken from the first
                                                // punch face, and a change of punch display between
                                                // faces closes the open punch batch. All four punch
                                                // kinds share this one variable, so the trailing
                                                // punch batches are flushed with the last punch
                                                // display assigned.
                                                PunchCapDisplay pd;
                                                PunchCapDisplay punchDisplay = null;
                                                // Each color branch sets renderingTech for the
                                                // current face. The texture branch leaves it as it
                                                // was, since texture batches store no technique.
                                                Technique renderingTech = Technique.Normal;
                                                Technique lastOpaqueColoringTech = tech;
                                                Technique lastTransColoringTech = tech;
                                                Technique lastPunchTextureOpaqueTech = tech;
                                                Technique lastPunchTextureTranspTech = tech;

                                                OblaLio.Modeler.IFace originalFace;

                                                INominalForm hiddenForm = null;
                                                INominalBodyOcc hiddenFormOccurrence = null;
                                                HashSet<INominalFace> stopsFaces = null;
                                                // Hidden faces are resolved exactly as on the
                                                // immediate path. A skipped face adds no runs and
                                                // does not close any batch.
                                                if (hiddenFaces != null && hiddenFaces.TryGetValue(bi.eval.nominalBody, out stopsFaces))
                                                {
                                                    hiddenFormOccurrence = bi.eval.nominalBody as INominalBodyOcc;
                                                    hiddenForm = bi.master.nominalBody.Form;
                                                }
                                                foreach (OblaLio.Modeler.IFace face in bodyDisplay.Faces)
                                                {
                                                    int trans;
                                                    bool texture = false;
                                                    List<DxWrapper.MeshRenderingRun> renderingRuns;
                                                    if (bodyDisplay.TryGetOriginalFace(face, out originalFace))
                                                    {
                                                        if (stopsFaces != null)
                                                        {
                                                            INominalFace hiddenFace = hiddenForm.GetDesignFace(originalFace);
                                                            if (hiddenFormOccurrence != null)
                                                                hiddenFace = Occurrence.GetEquivalentOccurrence(hiddenFormOccurrence, hiddenFace);
                                                            if (stopsFaces.Contains(hiddenFace))
                                                                continue;
                                                        }
                                                        // When the display has no punch cap table, pd is set
                                                        // to null directly. When it has one, the lookup
                                                        // fills pd for this face. A face without an entry
                                                        // gets the lookup's default value, which is null for
                                                        // a standard dictionary, and goes to the lists
                                                        // without a punch display.
                                                        if (bodyDisplay.punchCapDisplays != null)
                                                        {
                                                            if (bodyDisplay.punchCapDisplays.TryGetValue(originalFace, out pd))
                                                            {
                                                                if (punchDisplay == null)
                                                                    punchDisplay = pd;
                                                            }
                                                        }
                                                        else
                                                            pd = null;

                                                        ColorValue normalColorPreview;
                                                        Color color;
                                                        // The face's color and alpha are resolved in
                                                        // priority order: overlay override, window override,
                                                        // preview, image texture, per-face color, then body
                                                        // color. The result is normalColorPreview, the
                                                        // dim-adjusted color with the chosen alpha, and
                                                        // trans, that alpha, which later decides between the
                                                        // opaque and transparent lists.
                                                        if (bi.overlayOverride != null && bi.overlayOverride.TryGetColor(originalFace, out color))
                                                        {
                                                            renderingTech = forceTech ? tech : Technique.Flat;
                                                            // An overlay color keeps its own alpha here unless
                                                            // the fill style forces the body-derived one, and it
                                                            // uses Flat under Xray.
                                                            trans = useForceAlpha ? alpha : color.A;
                                                            Color alphColor = AdjustColorIfDimmed(color, bi.item.isDimmed);
                                                            normalColorPreview = ColorValue.FromColor(trans, alphColor);
                                                        }
                                                        else
                                                        {
                                                            IColor ic;
                                                            if (bi.windowOverride != null && bi.windowOverride.TryGetValue(originalFace, out ic))
                                                            {
                                                                renderingTech = forceTech ? tech : Technique.Flat;
                                                                trans = useForceAlpha ? alpha : ic.Color.A;
                                                                Color alphColor = AdjustColorIfDimmed(ic.Color, bi.item.isDimmed);
                                                                normalColorPreview = ColorValue.FromColor(trans, alphColor);
                                                            }
                                                            else if (bi.perFaceColorPreview != null && bi.perFaceColorPreview.TryGetValue(originalFace, out normalColorPreview))
                                                            {
                                                                // A zero preview value restores the face's normal
                                                                // look while a preview alpha is active. If
                                                                // AlphaPreview is not negative, a face with a
                                                                // per-face color shows that color at the preview
                                                                // alpha. A face without one shows the body color at
                                                                // the preview alpha, except under Xray, where the
                                                                // body color and its scaled alpha are used. With a
                                                                // negative AlphaPreview, the body color and its
                                                                // scaled alpha are used.
                                                                if (normalColorPreview.Value == 0)
                                                                {
                                                                    //Make it back to body color if previously no preview for mouse moving
                                                                    if (AppearanceHelper.AlphaPreview >= 0)
                                                                    {
                                                                        if (bi.perFaceColor?.color != null && bi.perFaceColor.color.TryGetValue(originalFace, out ic))
                                                                        {
                                                                            renderingTech = forceTech ? tech : Technique.Flat;
                                                                            trans = useForceAlpha ? alpha : AppearanceHelper.AlphaPreview;
                                                                            Color alphColor = AdjustColorIfDimmed(ic.Color, bi.item.isDimmed);
                                                                            normalColorPreview = ColorValue.FromColor(
                                                                                trans, alphColor);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (forceTech)
                                                                            {
                                                                                renderingTech = tech;
                                                                                trans = AppearanceHelper.AlphaPreview;
                                                                                normalColorPreview = ColorValue.FromColor(
                                                                                    trans, (Color)bi.bodyColor);
                                                                            }
                                                                            else
                                                                            {
                                                                                renderingTech = tech;
                                                                                trans = alpha;
                                                                                normalColorPreview = bi.bodyColor;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        renderingTech = tech;
                                                                        trans = alpha;
                                                                        normalColorPreview = bi.bodyColor;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // A non-zero preview is drawn with its own alpha
                                                                    // unless the fill style forces the body-derived one,
                                                                    // and with Flat under Xray.
                                                                    renderingTech = forceTech ? tech : Technique.Flat;
                                                                    trans = useForceAlpha ? alpha : normalColorPreview.A;
                                                                    Color alphColor = AdjustColorIfDimmed(normalColorPreview.Color, bi.item.isDimmed);
                                                                    normalColorPreview = ColorValue.FromColor(trans, alphColor);
                                                                }
                                                            }
                                                            else if (bi.perFaceColor?.image != null && bi.perFaceColor.image.TryGetValue(originalFace, out colorTexture))
                                                            {
                                                                // An image texture marks the face as textured. Its
                                                                // alpha comes from the texture color, and
                                                                // colorTexture keeps the looked-up texture for the
                                                                // batch key.
                                                                texture = true;
                                                                trans = useForceAlpha ? alpha : colorTexture.color.A;
                                                                Color alphColor = AdjustColorIfDimmed((Color)colorTexture.color, bi.item.isDimmed);
                                                                normalColorPreview = ColorValue.FromColor(trans, alphColor);
                                                            }
                                                            else if (bi.perFaceColor?.color != null && bi.perFaceColor.color.TryGetValue(originalFace, out ic))
                                                            {
                                                                renderingTech = forceTech ? tech : Technique.Flat;
                                                                trans = useForceAlpha ? alpha : ic.Color.A;
                                                                Color alphColor = AdjustColorIfDimmed(ic.Color, bi.item.isDimmed);
                                                                normalColorPreview = ColorValue.FromColor(trans, alphColor);
                                                            }
                                                            else
                                                            {
                                                                // Faces with no entry anywhere use the body color
                                                                // with tech and the scaled alpha. normalColorPreview
                                                                // holds bi.bodyColor with its own alpha, while trans
                                                                // holds the scaled value. For example, a body color
                                                                // with A = 255 and bodyAlpha = 128 gives trans =
                                                                // 128, so the face goes to the transparent lists
                                                                // although the stored color is opaque.
                                                                renderingTech = tech;
                                                                trans = alpha;
                                                                normalColorPreview = bi.bodyColor;
                                                            }
                                                        }

                                                        // A trans value below 255 files the face as
                                                        // transparent, and 255 as opaque. The same alpha
                                                        // also goes into the material built for the batch.
                                                        if (trans < 255)
                                                        {
                                                            if (pd != null)
                                                            {
                                                                if (texture)
                                                                {
                                                                    renderingRuns = punchTranspTextureRuns;
                                                                    // A new transparent punch texture batch opens when
                                                                    // the color, the punch display or the texture
                                                                    // differs from the open batch's key. The open batch,
                                                                    // if it holds runs, is closed first under its old
                                                                    // key, and then the material for the new key is
                                                                    // built and remembered. The face's own runs are
                                                                    // appended at the end of the loop body, so they land
                                                                    // in the new batch.
                                                                    if (lastTranspPunchTextureColor != normalColorPreview || punchDisplay != pd || !lastTranspPunchTexture.Equals(ref colorTexture))
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var ptdd = new PerFacePdTexture()
                                                                            {
                                                                                material = lastTranspPunchTextureMaterial,
                                                                                colorTexture = lastTranspPunchTexture,
                                                                                pd = punchDisplay,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };

                                                                            renderingRuns.Clear();
                                                                            punchTextureBodyTransList.Add(ptdd);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor((Color)normalColorPreview, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);

                                                                        lastTranspPunchTextureMaterial = this.material;
                                                                        lastTranspPunchTextureColor = normalColorPreview;
                                                                        lastTranspPunchTexture = colorTexture;
                                                                        punchDisplay = pd;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    renderingRuns = punchTranspColoringRuns;
                                                                    // Colored punch batches also split on technique, so
                                                                    // a switch between tech and Flat closes the batch
                                                                    // even when the colors are equal.
                                                                    if (lastPunchTranspColor != normalColorPreview || renderingTech != lastPunchTextureTranspTech || punchDisplay != pd)
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var pdc = new PerFacePdColor()
                                                                            {
                                                                                tech = lastPunchTextureTranspTech,
                                                                                material = lastPuncSetTrGeneralMaterial,
                                                                                pd = punchDisplay,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            punchTranspColoringBuild.Add(pdc);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor(normalColorPreview.Color, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);
                                                                        lastPuncSetTrGeneralMaterial = this.material;
                                                                        lastPunchTranspColor = normalColorPreview;
                                                                        lastPunchTextureTranspTech = renderingTech;
                                                                        punchDisplay = pd;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (texture)
                                                                {
                                                                    renderingRuns = transpTextureRuns;
                                                                    // Transparent texture batches without a punch
                                                                    // display split on color and texture only.
                                                                    if (lastTransTextureColor != normalColorPreview || !lastTransTextureColorTexture.Equals(ref colorTexture))
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var ptd = new PerFaceTexture()
                                                                            {
                                                                                material = lastTransTextureMaterial,
                                                                                colorTexture = lastTransTextureColorTexture,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            textureBodyTransList.Add(ptd);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor((Color)normalColorPreview, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);

                                                                        lastTransTextureMaterial = material;
                                                                        lastTransTextureColor = normalColorPreview;
                                                                        lastTransTextureColorTexture = colorTexture;
                                                                    }

                                                                }
                                                                else
                                                                {
                                                                    renderingRuns = transpColoringRuns;
                                                                    // Transparent colored batches split on color and
                                                                    // technique. SetBodyMaterial writes the shared
                                                                    // material field, and that value is what gets
                                                                    // remembered for the new batch.
                                                                    if (lastTranscoloringColor != normalColorPreview || renderingTech != lastTransColoringTech)
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var pc = new PerFaceColor()
                                                                            {
                                                                                tech = lastTransColoringTech,
                                                                                material = lastTransColoringMaterial,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            transpColoringBuild.Add(pc);
                                                                        }
                                                                        Color forceColor = DrawOpaqueSetupColor(normalColorPreview.Color, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);

                                                                        lastTransColoringMaterial = material;
                                                                        lastTranscoloringColor = normalColorPreview;
                                                                        lastTransColoringTech = renderingTech;
                                                                    }
                                                                }
                                                            }

                                                        }
                                                        else
                                                        {
                                                            if (pd != null)
                                                            {
                                                                if (texture)
                                                                {
                                                                    renderingRuns = punchOpaqueTextureRuns;
                                                                    // Opaque punch texture batches split on color, punch
                                                                    // display and texture, like the transparent ones.
                                                                    if (lastOpaquePunchTextureColor != normalColorPreview || punchDisplay != pd ||
                                                                        !lastOpaquePunchTexture.Equals(ref colorTexture))
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var ptdd = new PerFacePdTexture()
                                                                            {
                                                                                material = lastOpaquePunchTextureMaterial,
                                                                                colorTexture = lastOpaquePunchTexture,
                                                                                pd = punchDisplay,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };

                                                                            renderingRuns.Clear();
                                                                            punchTextureBodyOpaqueList.Add(ptdd);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor((Color)normalColorPreview, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);

                                                                        lastOpaquePunchTextureMaterial = this.material;
                                                                        lastOpaquePunchTextureColor = normalColorPreview;
                                                                        lastOpaquePunchTexture = colorTexture;
                                                                        punchDisplay = pd;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    renderingRuns = punchOpaqueColoringRuns;
                                                                    if (lastPunchOpaqueColor != normalColorPreview || renderingTech != lastPunchTextureOpaqueTech || punchDisplay != pd)
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var pdc = new PerFacePdColor()
                                                                            {
                                                                                tech = lastPunchTextureOpaqueTech,
                                                                                material = lastPuncSetOpGeneralMaterial,
                                                                                pd = punchDisplay,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            punchOpaqueColoringBuild.Add(pdc);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor(normalColorPreview.Color, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);
                                                                        lastPuncSetOpGeneralMaterial = this.material;
                                                                        lastPunchTextureOpaqueTech = renderingTech;
                                                                        lastPunchOpaqueColor = normalColorPreview;
                                                                        punchDisplay = pd;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (texture)
                                                                {
                                                                    renderingRuns = opaqueTextureRuns;
                                                                    if (lastTextureColor != normalColorPreview || !lastTextureColorTexture.Equals(ref colorTexture))
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var ptd = new PerFaceTexture()
                                                                            {
                                                                                material = lastTextureMaterial,
                                                                                colorTexture = lastTextureColorTexture,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            textureBodyOpaqueList.Add(ptd);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor((Color)normalColorPreview, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);
                                                                        lastTextureMaterial = material;
                                                                        lastTextureColor = normalColorPreview;
                                                                        lastTextureColorTexture = colorTexture;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    renderingRuns = opaqueColoringRuns;
                                                                    // As an example, take three faces colored red, red
                                                                    // and blue with the same technique, and assume the
                                                                    // cached body color is not red. The first red face
                                                                    // differs from the initial key, but the run list is
                                                                    // empty, so only the red material is built. The
                                                                    // second red face matches and just adds runs. The
                                                                    // blue face closes a batch holding both red faces'
                                                                    // runs and builds the blue material. Its runs stay
                                                                    // open until the flush after the loop.
                                                                    if (lastOpaqueColoringColor != normalColorPreview || renderingTech != lastOpaqueColoringTech)
                                                                    {
                                                                        if (renderingRuns.Count > 0)
                                                                        {
                                                                            var pc = new PerFaceColor()
                                                                            {
                                                                                tech = lastOpaqueColoringTech,
                                                                                material = lastOpaqueColoringMaterial,
                                                                                rendering = renderingRuns.ToArray()
                                                                            };
                                                                            renderingRuns.Clear();
                                                                            opaqueColoringBuild.Add(pc);
                                                                        }

                                                                        Color forceColor = DrawOpaqueSetupColor(normalColorPreview.Color, trans, false);
                                                                        SetBodyMaterial(forceColor, bi.finishStyle, trans);

                                                                        lastOpaqueColoringMaterial = this.material;
                                                                        lastOpaqueColoringTech = renderingTech;
                                                                        lastOpaqueColoringColor = normalColorPreview;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Faces without an original face skip color
                                                        // resolution and go into one of the two clipping
                                                        // lists by the body-derived alpha. These runs are
                                                        // later drawn with bodyColorMaterial, not with a
                                                        // batch material.
                                                        renderingRuns = alpha < 255 ? transpClipping : opaqueClipping;
                                                    }

                                                    // Only faces with a perFaceInfo entry and a non-null
                                                    // FaceRendering contribute runs. A face that changes
                                                    // the key but has no runs still closes the previous
                                                    // batch and builds a new material, which then serves
                                                    // the next face with the same key.
                                                    if (bodyDisplay.perFaceInfo.TryGetValue(face, out var info))
                                                    {
                                                        var fi = (FaceInfoInternal)info;
                                                        if (fi.FaceRendering != null)
                                                            renderingRuns.AddRange(fi.FaceRendering);
                                                    }
                                                }

                                                // After the loop each open run list is flushed as a
                                                // final batch with its current key, because batches
                                                // are otherwise closed only when a later face
                                                // changes the key.
                                                if (opaqueColoringRuns.Count > 0)
                                                {
                                                    opaqueColoringBuild.Add(new PerFaceColor()
                                                    {
                                                        tech = lastOpaqueColoringTech,
                                                        material = lastOpaqueColoringMaterial,
                                                        rendering = opaqueColoringRuns.ToArray()
                                                    });
                                                }

                                                if (transpColoringRuns.Count > 0)
                                                {
                                                    transpColoringBuild.Add(new PerFaceColor()
                                                    {
                                                        tech = lastTransColoringTech,
                                                        material = lastTransColoringMaterial,
                                                        rendering = transpColoringRuns.ToArray()
                                                    });
                                                }

                                                if (opaqueTextureRuns.Count > 0)
                                                {
                                                    textureBodyOpaqueList.Add(new PerFaceTexture()
                                                    {
                                                        material = lastTextureMaterial,
                                                        colorTexture = lastTextureColorTexture,
                                                        rendering = opaqueTextureRuns.ToArray()
                                                    });
                                                }

                                                if (transpTextureRuns.Count > 0)
                                                {
                                                    textureBodyTransList.Add(new PerFaceTexture()
                                                    {
                                                        material = lastTransTextureMaterial,
                                                        colorTexture = lastTransTextureColorTexture,
                                                        rendering = transpTextureRuns.ToArray()
                                                    });
                                                }

                                                if (punchOpaqueColoringRuns.Count > 0)
                                                {
                                                    punchOpaqueColoringBuild.Add(new PerFacePdColor()
                                                    {
                                                        tech = lastPunchTextureOpaqueTech,
                                                        material = lastPuncSetOpGeneralMaterial,
                                                        pd = punchDisplay,
                                                        rendering = punchOpaqueColoringRuns.ToArray()
                                                    });
                                                }

                                                if (punchTranspColoringRuns.Count > 0)
                                                {
                                                    punchTranspColoringBuild.Add(new PerFacePdColor()
                                                    {
                                                        tech = lastPunchTextureTranspTech,
                                                        material = lastPuncSetTrGeneralMaterial,
                                                        pd = punchDisplay,
                                                        rendering = punchTranspColoringRuns.ToArray()
                                                    });
                                                }

                                                if (punchOpaqueTextureRuns.Count > 0)
                                                {
                                                    punchTextureBodyOpaqueList.Add(new PerFacePdTexture()
                                                    {
                                                        material = lastOpaquePunchTextureMaterial,
                                                        colorTexture = lastOpaquePunchTexture,
                                                        pd = punchDisplay,
                                                        rendering = punchOpaqueTextureRuns.ToArray()
                                                    });
                                                }

                                                if (punchTranspTextureRuns.Count > 0)
                                                {
                                                    punchTextureBodyTransList.Add(new PerFacePdTexture()
                                                    {
                                                        material = lastTranspPunchTextureMaterial,
                                                        colorTexture = lastTranspPunchTexture,
                                                        pd = punchDisplay,
                                                        rendering = punchTranspTextureRuns.ToArray()
                                                    });
                                                }

                                                // Arrays are assigned only when non-empty. A null
                                                // field on per therefore means that kind has nothing
                                                // to draw, and the replay below skips it.
                                                if (opaqueClipping.Count > 0)
                                                {
                                                    per.opaqueClipping = opaqueClipping.ToArray();
                                                }

                                                if (transpClipping.Count > 0)
                                                {
                                                    per.transpClipping = transpClipping.ToArray();
                                                }

                                                if (opaqueColoringBuild.Count > 0)
                                                {
                                                    per.opaqueColoring = opaqueColoringBuild.ToArray();
                                                }

                                                if (transpColoringBuild.Count > 0)
                                                {
                                                    per.transpColoring = transpColoringBuild.ToArray();
                                                }

                                                if (textureBodyOpaqueList.Count > 0)
                                                {
                                                    per.opaqueTexturing = textureBodyOpaqueList.ToArray();
                                                }

                                                if (textureBodyTransList.Count > 0)
                                                {
                                                    per.transpTexturing = textureBodyTransList.ToArray();
                                                }

                                                if (punchOpaqueColoringBuild.Count > 0)
                                                {
                                                    per.punchOpaqueColoring = punchOpaqueColoringBuild.ToArray();
                                                }

                                                if (punchTranspColoringBuild.Count > 0)
                                                {
                                                    per.punchTranspColoring = punchTranspColoringBuild.ToArray();
                                                }

                                                if (punchTextureBodyOpaqueList.Count > 0)
                                                {
                                                    per.punchOpaqueTexturing = punchTextureBodyOpaqueList.ToArray();
                                                }

                                                if (punchTextureBodyTransList.Count > 0)
                                                {
                                                    per.punchTranspTexturing = punchTextureBodyTransList.ToArray();
                                                }
                                            }

                                            // The replay draws runs from the part display's face
                                            // buffer fs, which is passed by reference to each draw
                                            // call.
                                            var fs = bodyDisplay.partDisplay.dxFaces;
                                            // Opaque batches are drawn before transparent ones.
                                            // Within each group the order is punch colors, punch
                                            // textures, plain colors, textures, then clipping
                                            // faces. Here skipOpaque and skipTransp select whole
                                            // groups rather than filtering single faces, since the
                                            // faces were sorted when the cache was built.
                                            if (!skipOpaque)
                                            {
                                                // DrawPunchFaces receives the tech parameter and its
                                                // batches whatever setColor is, while
                                                // DrawPunchTexturedFaces is passed setColor.
                                                if (per.punchOpaqueColoring != null)
                                                {
                                                    DrawPunchFaces(ref fs, tech, per.punchOpaqueColoring, bodyDisplay);
                                                }

                                                if (per.punchOpaqueTexturing != null)
                                                {
                                                    DrawPunchTexturedFaces(ref fs, per.punchOpaqueTexturing, bodyDisplay, setColor);
                                                }

                                                if (per.opaqueColoring != null)
                                                {
                                                    // With setColor, each colored batch sets its stored
                                                    // technique and material before its runs are drawn.
                                                    // Without it, only the geometry is drawn, using
                                                    // whatever technique and material are current.
                                                    if (setColor)
                                                    {
                                                        for (int i = 0; i < per.opaqueColoring.Length; ++i)
                                                        {
                                                            UpdateTechnique(per.opaqueColoring[i].tech);
                                                            Gx.Device.SetMaterial(per.opaqueColoring[i].material);
                                                            Gx.Device.DrawFacets(ref fs, per.opaqueColoring[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; i < per.opaqueColoring.Length; ++i)
                                                        {
                                                            Gx.Device.DrawFacets(ref fs, per.opaqueColoring[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                }

                                                if (per.opaqueTexturing != null)
                                                {
                                                    if (setColor)
                                                    {
                                                        // Textured batches go through DrawTexturedFaces when
                                                        // colors are set. Otherwise only their runs are
                                                        // drawn.
                                                        DrawTexturedFaces(ref fs, per.opaqueTexturing, bodyDisplay.strideSize);
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; i < per.opaqueTexturing.Length; ++i)
                                                        {
                                                            Gx.Device.DrawFacets(ref fs, per.opaqueTexturing[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                }

                                                // When setColor is true, clipping faces take
                                                // bodyColorMaterial with tech, or Flat under Xray.
                                                // All their runs are drawn in one call.
                                                if (per.opaqueClipping != null)
                                                {
                                                    if (setColor)
                                                    {
                                                        UpdateTechnique(forceTech ? tech : Technique.Flat);
                                                        Gx.Device.SetMaterial(bodyColorMaterial);
                                                    }
                                                    Gx.Device.DrawFacets(ref fs, per.opaqueClipping, bodyDisplay.strideSize);
                                                }
                                            }

                                            if (!skipTransp)
                                            {
                                                if (per.punchTranspColoring != null)
                                                {
                                                    DrawPunchFaces(ref fs, tech, per.punchTranspColoring, bodyDisplay);
                                                }

                                                if (per.punchTranspTexturing != null)
                                                {
                                                    DrawPunchTexturedFaces(ref fs, per.punchTranspTexturing, bodyDisplay, setColor);
                                                }

                                                if (per.transpColoring != null)
                                                {
                                                    if (setColor)
                                                    {
                                                        for (int i = 0; i < per.transpColoring.Length; ++i)
                                                        {
                                                            UpdateTechnique(per.transpColoring[i].tech);
                                                            Gx.Device.SetMaterial(per.transpColoring[i].material);
                                                            Gx.Device.DrawFacets(ref fs, per.transpColoring[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; i < per.transpColoring.Length; ++i)
                                                        {
                                                            Gx.Device.DrawFacets(ref fs, per.transpColoring[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                }

                                                if (per.transpTexturing != null)
                                                {
                                                    if (setColor)
                                                    {
                                                        DrawTexturedFaces(ref fs, per.transpTexturing, bodyDisplay.strideSize);
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; i < per.transpTexturing.Length; ++i)
                                                        {
                                                            Gx.Device.DrawFacets(ref fs, per.transpTexturing[i].rendering, bodyDisplay.strideSize);
                                                        }
                                                    }
                                                }

                                                if (per.transpClipping != null)
                                                {
                                                    if (setColor)
                                                    {
                                                        UpdateTechnique(forceTech ? tech : Technique.Flat);
                                                        Gx.Device.SetMaterial(bodyColorMaterial);
                                                    }
                                                    Gx.Device.DrawFacets(ref fs, per.transpClipping, bodyDisplay.strideSize);
                                                }
                                            }
                                        }

                                        // Per-face drawing changed the material many times, so the
                                        // shared cache is cleared and the next body has to set its
                                        // own material.
                                        lastBodyTexture = null;
                                        lastBodyColor = ColorValue.Empty;
                                        lastFinishStyle = default(FinishStyle);
                                    }
                                    else if (drawclippedans)
                                    {
                                        // Without per-face coloring, drawclippedans makes the
                                        // display's mesh draw with DrawMesh(true).
                                        bodyDisplay.DrawMesh(true);
                                    }
                                    else if (bodyDisplay.melmedexMesh != null)
                                    {
                                        // Otherwise the melmedex mesh is drawn. While it is
                                        // pending, the body's own facets are drawn first, and the
                                        // flush submits them before any shader change.
                                        if (bodyDisplay.melmedexMesh.pending && bodyDisplay.bodyRendering != null)
                                            Gx.Device.DrawFacets(ref bodyDisplay.partDisplay.dxFaces, bodyDisplay.bodyRendering, bodyDisplay.strideSize);

                                        Gx.Device.FlushDrawPrimitives();

                                        int oldState = 0;
                                        EffectHandle oldHandle = null;

                                        // A non-zero coloringMode draws the mesh with a quality
                                        // shader, using the clip-view variant when the host window
                                        // has a clip view set. The shader samples
                                        // AmiQualityTexture2 when coloringMode is 6 and
                                        // AmiQualityTexture otherwise. oldHandle first holds the
                                        // shader to use and is then overwritten with the program
                                        // SetProgram returns, so it ends up holding the program to
                                        // restore.
                                        if (bodyDisplay.melmedexMesh.coloringMode != 0)
                                        {
                                            Gx.Device.EndProgram();
                                            oldHandle = HostWindow.IsClipViewSet
                                                            ? Device.ShaderAmiQualityClipView
                                                            : Device.ShaderAmiQuality;
                                            oldState = Gx.Device.SetSamplerState(0, Device.SamplerStateUcVcFlA1);
                                            oldHandle = Gx.Device.SetProgram(oldHandle);

                                            DxWrapper.Texture tex = ((bodyDisplay.melmedexMesh.coloringMode == 6) ?
                                                                    GraphicsSceneContext.AmiQualityTexture2 :
                                                                    GraphicsSceneContext.AmiQualityTexture);
                                            Gx.Device.SetTexture(0, tex);
                                            Gx.Device.BeginProgram();
                                        }

                                        bodyDisplay.DrawMeshMesh();

                                        // The same coloringMode test ends the quality shader and
                                        // restores the sampler state and the program. Texture slot
                                        // 0 was replaced, so when the item has a texture it is
                                        // bound again with its scale, its offset, a rotation from
                                        // the material's texture angle, and the material's texture
                                        // alpha.
                                        if (bodyDisplay.melmedexMesh.coloringMode != 0)
                                        {
                                            Gx.Device.EndProgram();
                                            Gx.Device.SetSamplerState(0, oldState);
                                            Gx.Device.SetProgram(oldHandle);
                                            if (!(bi.texture is null))
                                            {
                                                TexturedInfo texInfo = new TexturedInfo(bi.textureScale, bi.textureOffset,
                                                                                        GetImageRotationMtx(bi.material.TextureAngle), 1f);
                                                Gx.Device.SetTexture(0, bi.texture);
                                                Gx.Device.SetTexInfo(ref texInfo);
                                                Gx.Device.SetAlpha(bi.material.TextureAlpha);
                                            }
                                            Gx.Device.BeginProgram();
                                        }
                                    }

                                    // The punch wall is drawn with one of four instanced Phong
                                    // programs, chosen by isClipping and by whether the host
                                    // window has a clip view set. newHandle is reused to hold the
                                    // program SetProgram returns, which is set back after the
                                    // wall.
                                    if (bodyDisplay.punchWallDisplay != null)
                                    {
                                        Gx.Device.EndProgram();
                                        EffectHandle newHandle;
                                        if (isClipping)
                                        {
                                            newHandle = HostWindow.IsClipViewSet
                                                            ? Device.ShaderBodyPhongInstancedClipClipView
                                                            : Device.ShaderBodyPhongInstancedClip;
                                        }
                                        else
                                        {
                                            newHandle = HostWindow.IsClipViewSet
                                                            ? Device.ShaderBodyPhongInstancedClipView
                                                            : Device.ShaderBodyPhongInstanced;
                                        }
                                        newHandle = Gx.Device.SetProgram(newHandle);
                                        if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                                        {
                                            this.PushTransform();
                                            this.AddTransform(bodyDisplay.punchWallDisplay.transform);
                                        }
                                        // The wall material is rebuilt from the body color only
                                        // when the cache was cleared. Otherwise the wall is drawn
                                        // with whatever material is currently set.
                                        if (lastBodyColor == ColorValue.Empty)
                                        {
                                            int alpha = bi.bodyColor.A * bodyAlpha / 255;
                                            Color clr = UpdateBodyColor(bi.bodyColor.Color, alpha);
                                            SetBodyMaterial(clr, bi.finishStyle, alpha);
                                            Gx.Device.SetMaterial(material);
                                        }
                                        Gx.Device.BeginProgram();
                                        bodyDisplay.punchWallDisplay.Draw(bodyDisplay.strideSize);
                                        Gx.Device.EndProgram();

                                        if (!bodyDisplay.punchWallDisplay.transform.IsIdentity)
                                        {
                                            this.PopTransform();
                                        }
                                        Gx.Device.SetProgram(newHandle);
                                        Gx.Device.BeginProgram();
                                    }

                                    // Thread overlays are drawn only in the Normal technique, so
                                    // the Picking technique leaves them out. They are drawn with
                                    // blending and writes on, a separate sampler state, and the
                                    // thread texture in slot 0. The thread program is one of four,
                                    // chosen the same way as the wall's.
                                    if (bi.threadOverlay != null && Device.TechniqueInternal == Technique.Normal)
                                    {
                                        Gx.Device.EndProgram();
                                        int oldState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                                        int oldSampleState = Gx.Device.SetSamplerState(0, Device.SamplerStateUwVwFlA1);
                                        EffectHandle handle;
                                        EffectHandle tempHandle;
                                        if (isClipping)
                                        {
                                            if (HostWindow.IsClipViewSet)
                                                handle = Device.ShaderThreadClipClipView;
                                            else
                                                handle = Device.ShaderThreadClip;
                                        }
                                        else
                                        {
                                            if (HostWindow.IsClipViewSet)
                                                handle = Device.ShaderThreadClipView;
                                            else
                                                handle = Device.ShaderThread;
                                        }
                                        tempHandle = Gx.Device.SetProgram(handle);
                                        var oldTexture = Gx.Device.SetTexture(0, GraphicsDevice.threadTexture);
                                        Gx.Device.BeginProgram();

                                        // Each overlay sets its UV box, UV scale and color on the
                                        // device before its face is drawn with the thread program.
                                        foreach (ThreadOverlay overlay in bi.threadOverlay)
                                        {
                                            Gx.Device.SetThreadInfo(overlay.uvBox, overlay.uvScale, overlay.color);
                                            bodyDisplay.DrawFace(overlay.face);
                                        }

                                        // After the overlays, the program, texture, blend and
                                        // sampler states are restored, and the material cache is
                                        // cleared so the next body sets its material again.
                                        Gx.Device.EndProgram();
                                        Gx.Device.SetTexture(0, oldTexture);
                                        Gx.Device.SetBlendState(oldState);
                                        Gx.Device.SetSamplerState(0, oldSampleState);
                                        Gx.Device.SetProgram(tempHandle);
                                        Gx.Device.BeginProgram();
                                        lastBodyTexture = null;
                                        lastBodyColor = ColorValue.Empty;
                                        lastFinishStyle = default(FinishStyle);
                                    }
                                    #endregion
                                }
                            }
                        }
                        else if (Device.TechniqueInternal == Technique.Wireframe)
                        {
                            // In wireframe the line color follows bi.edgeColor and is cached in
                            // lastBodyColor, the same field the face paths use for the body color.
                            // SetLineColor is therefore called only when the edge color differs
                            // from that cached value. The line alpha is 50 for an opaque body and
                            // 30 otherwise, combined with the edge color.
                            if (lastBodyColor != bi.edgeColor)
                            {
                                lastBodyColor = bi.edgeColor;

                                ColorValue xrayColor = ColorValue.FromColorValue(
                                    bi.bodyColor.A == 255 ? 50 : 30,
                                    lastBodyColor);

                                Gx.Device.SetLineColor(xrayColor);
                            }

                            // After the line color, wireframe draws either the display's mesh or
                            // the melmedex mesh, making the same choice as the other mesh
                            // fallbacks.
                            if (drawclippedans)
                            {
                                bodyDisplay.DrawMesh(true);
                            }
                            else if (bodyDisplay.melmedexMesh != null)
                            {
                                bodyDisplay.DrawMeshMesh();
                            }
                        }
                        else if (drawclippedans)
                        {
                            bodyDisplay.DrawMesh(true);
                        }
                        else if (bodyDisplay.melmedexMesh != null)
                        {
                            bodyDisplay.DrawMeshMesh();
                        }

                        // For each body that passes SkipBody, the counters grow by one body and by
                        // the display's facet count, whatever technique or path drew it.
                        renderedBodyCnt++;
                        renderedFacetCnt += bodyDisplay.FacetCount;
                    }

                    // This single pop matches the push made for the pending or item transform.
                    if (updatedTransform)
                    {
                        this.PopTransform();
                    }
                }
            }
        }
    }
}
