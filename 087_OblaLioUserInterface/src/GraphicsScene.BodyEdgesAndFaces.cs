/*
 * Draws what the scene layers over its bodies: body edges, selection and preselection highlights,
 * sets of faces in chosen colours, body meshes in selection styles, and two-pass volume-extract
 * previews. Every drawing method except the edge pass stores the depth and blend states it
 * replaces and restores them at the end. The selection pass and the face-set methods also set cut
 * planes when the host window reports them and reset them afterwards. Changes of shader program
 * sit between EndProgram and BeginProgram calls, and each pushed transform is popped once after
 * drawing. The shared material, frontColor and backColor fields are written here before they are
 * passed to the device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using DxWrapper;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    /// <summary >
    /// Represents the object that can draw its content.
    /// </summary>
    public abstract partial class GraphicsScene : IHasVisualOverrideProvider, ISpinnable, IGraphics, IHasCursorRay, ICustomSelection
    {
        /// <summary>
        /// Draws one body's edges, choosing between the body graphics and the melmedexMesh of its
        /// BodyDisplay. Each edge kind is drawn only when its flag in edgeDisplayOptions is set.
        /// Flat bend edges are the exception: they follow bd.unfolded and the context's
        /// ShowFlatTangentEdges flag instead. Regular edges on the body path also redraw punch-wall
        /// intersection edges and metal text outlines. The caller's active program must already be
        /// running, because this method ends and restarts it around its own shader and thick-line
        /// work.
        /// </summary>
        private void DrawBodyEdges(RenderBodyItem bodyItem, ref EdgeDisplayOptions edgeDisplayOptions)
        {
            var nomBody = bodyItem.item;
            BodyDisplay bd = bodyItem.actualBodyDisplay;
            // A body item with no actualBodyDisplay draws nothing.
            if (bd != null)
            {
                // Body graphics are used unless the mesh is being shown and the context option to
                // keep body graphics is off. In that case edges come from melmedexMesh instead.
                var useBodyGraphicsForRendering = !bodyItem.showAmiMesh ||
                                                  GraphicsSceneContext.amiUseBodyGraphics;
                // bodyRendering is tested only after EnsureGraphics has run. If it is still null,
                // nothing is drawn and no transform is pushed.
                bd.EnsureGraphics();
                if (bd.bodyRendering != null)

                {
                    var isInternalTransform = false;
                    // The pending transform is pushed here and popped once at the end of the
                    // block, after every edge kind. This also happens when SkipBody makes the body
                    // draw nothing.
                    if (bd.IsTransformPending) // OFFSET
                    {
                        isInternalTransform = true;
                        PushTransform();
                        AddTransform(bd.PendingTransform);
                    }

                    // A skipped body still has its pending transform pushed and popped, but draws
                    // no edges on either path.
                    if (!SkipBody(bd))
                    {
                        if (useBodyGraphicsForRendering)
                        {
                            if (edgeDisplayOptions.ShowRegularEdges)
                            {
                                // Punch and metal-text extras are drawn only inside this branch,
                                // so turning off regular edges hides them too.
                                bd.DrawRegularEdges(true);
                                // this adds in re-drawn edges where the punches intersect a regular wall that are not included in the
                                // punch graphics above
                                if (bd.punchCapDisplays != null)
                                {
                                    // The primitives queued so far are flushed before the punch
                                    // wall transform and the instanced shader below take effect.
                                    Gx.Device.FlushDrawPrimitives();
                                    bool internalTransform = false;
                                    // The punch wall transform is pushed only when it is not the
                                    // identity. internalTransform records whether the matching pop
                                    // is needed.
                                    if (!bd.punchWallDisplay.transform.IsIdentity)
                                    {
                                        PushTransform();
                                        AddTransform(bd.punchWallDisplay.transform);
                                        internalTransform = true; // restore transform after drawing
                                    }

                                    DxWrapper.Gx.Device.EndProgram();
                                    // Four shader variants cover the combinations of scene
                                    // clipping and a set clip view. For example, clipping on with
                                    // no clip view selects ShaderEdgeInstancedClip. The previous
                                    // program is kept in savedEdgeShader so it can be put back
                                    // after the punches.
                                    var savedEdgeShader = Gx.Device.SetProgram(isClipping
                                        ? (HostWindow.IsClipViewSet ? Device.ShaderEdgeInstancedClipClipView : Device.ShaderEdgeInstancedClip)
                                        : (HostWindow.IsClipViewSet ? Device.ShaderEdgeInstancedClipView : Device.ShaderEdgeInstanced));
                                    DxWrapper.Gx.Device.BeginProgram();

                                    // Every punch cap draws its edges from the same punch wall
                                    // instance buffer, so the wall transform pushed above applies
                                    // to all of them.
                                    foreach (PunchCapDisplay pcd in bd.punchCapDisplays.Values)
                                    {
                                        pcd.DrawPunchesEdges(bd.punchWallDisplay.instanceVB);
                                    }

                                    DxWrapper.Gx.Device.EndProgram();
                                    // The program is ended, the saved edge shader is restored and
                                    // the program is begun again. This hands the caller back the
                                    // program it had before the punch edges.
                                    Gx.Device.SetProgram(savedEdgeShader);
                                    DxWrapper.Gx.Device.BeginProgram();

                                    if (internalTransform)
                                    {
                                        PopTransform();
                                    }
                                }

                                if (bd.metalTextDisplay != null)
                                {
                                    if (bd.metalTextDisplay.edges != null || bd.metalTextDisplay.creases != null)
                                    {
                                        // Thick lines are drawn with the program ended, and it is
                                        // begun again only after EndThickLine. The block is
                                        // entered only when there are outer edges or creases to
                                        // draw.
                                        DxWrapper.Gx.Device.EndProgram();
                                        DxWrapper.Gx.Device.BeginThickLine(false, false, false);
                                        if (bd.metalTextDisplay.edges != null)
                                        {
                                            foreach (Point3D[] polyline in bd.metalTextDisplay.edges)
                                            {
                                                // Outer edges of the metal text use the item's edge
                                                // colour unchanged.
                                                DxWrapper.Gx.Device.DrawThickPolyLine(polyline, 0, bodyItem.edgeColor.Color);
                                            }
                                        }

                                        if (bd.metalTextDisplay.creases != null)
                                        {
                                            // Creases use the edge colour at alpha 50 of 255,
                                            // about a fifth of full opacity, so they read fainter
                                            // than the outer edges.
                                            var visCol = Color.FromArgb(50, bodyItem.edgeColor.Color);
                                            foreach (Point3D[] polyline in bd.metalTextDisplay.creases)
                                            {
                                                DxWrapper.Gx.Device.DrawThickPolyLine(polyline, 0, visCol);
                                            }
                                        }

                                        DxWrapper.Gx.Device.EndThickLine();
                                        DxWrapper.Gx.Device.BeginProgram();
                                    }
                                }
                            }

                            if (edgeDisplayOptions.ShowTangentEdges)
                            {
                                bd.DrawBodyTangentEdges();
                            }

                            // This depends on the unfolded state and a context flag, not on
                            // edgeDisplayOptions, so flat bend edges can show while tangent edges
                            // are hidden.
                            if (bd.unfolded && GraphicsSceneContext.ShowFlatTangentEdges)
                            {
                                bd.DrawBodyFlatBendEdges();
                            }

                            if (edgeDisplayOptions.ShowLaminarEdges)
                            {
                                bd.DrawBodyLaminarEdges();
                            }

                            if (edgeDisplayOptions.ShowSoftEdges)
                            {
                                bd.DrawBodySoftEdges();
                            }
                        }
                        else
                        {
                            // On the mesh path nothing is drawn when the body has no melmedexMesh.
                            if (bd.melmedexMesh != null)
                            {
                                // The mesh path draws the same edge kinds as the body path in the
                                // same order, but has no punch or metal text extras.
                                if (edgeDisplayOptions.ShowRegularEdges)
                                {
                                    bd.DrawMeshRegularEdges();
                                }

                                if (edgeDisplayOptions.ShowTangentEdges)
                                {
                                    bd.DrawMeshTangentEdges();
                                }

                                if (bd.unfolded && GraphicsSceneContext.ShowFlatTangentEdges)
                                {
                                    bd.DrawMeshFlatBendEdges();
                                }

                                if (edgeDisplayOptions.ShowLaminarEdges)
                                {
                                    bd.DrawMeshLaminarEdges();
                                }

                                if (edgeDisplayOptions.ShowSoftEdges)
                                {
                                    bd.DrawMeshSoftEdges();
                                }
                            }
                        }
                    }

                    // Pops the pending transform pushed at the top of this block, after both
                    // paths.
                    if (isInternalTransform)
                    {
                        PopTransform();
                    }
                }
            }
        }
        // DRAW SELECTION, PRESELECTION, AND SECTION PLANES
        private void DrawSelection(int pass, ref IEvaluation preselectionToDraw)
        {
            // In meshing preview no selection is drawn, and drawSelectionPass is left as it was.
            if (GraphicsSceneContext.MelmedexMeshingPreview) return;
            // The pass number is held in drawSelectionPass while this call runs and is set to -1
            // at the end. That reset also runs when there is nothing to draw.
            this.drawSelectionPass = pass;
            // Work is done only if something is selected, a preselection exists, or transient
            // geometry is present. Otherwise the call only updates drawSelectionPass.
            if (this.SelectedInternal.Count > 0 || ((IHasSelection)this.HostWindow.RootContext).Preselection != null || this.HostWindow.TransientGeometryManager.TransientGeometry.Count > 0)
            {
                CutPlaneFlags? cutPlaneFlags = null;

                // Cut planes apply only when a section is shown and the full body is not. The
                // flags returned by SetCutPlaneFlags are kept so they can be reset after drawing.
                if (HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out var cutPlanes))
                {
                    cutPlaneFlags = this.SetCutPlaneFlags();
                    this.SetCutPlanes(this.SceneBox, cutPlanes, false);
                }

                // The refined hit point and its pixel size are sent to the device as one vector,
                // with the pixel size in W.
                if (!this.HostWindow.CurrentHit.IsEmpty)
                {
                    Point3D hitPoint = this.HostWindow.CurrentHit.RefinedPoint;
                    this.hitPointPixelSize = GetPixelSize(hitPoint);
                    var hitPointInfo = new DxWrapper.Vector4(hitPoint.X, hitPoint.Y, hitPoint.Z, this.hitPointPixelSize);
                    Gx.Device.SetHitPoint(hitPointInfo);
                }
                else
                {
                    // A pixel size of -1 marks that there is no current hit. The device's hit
                    // point is left unchanged in that case.
                    this.hitPointPixelSize = -1;
                }

                // We use Z-buffer testing to implement the visual contract of clipping, so that selection doesn't draw through
                // unseen portions of the model. However we want to turn this off for the selection prepass, since it's just marking
                // the stencil pass for the geometry itself, and will be occlude itself if the selection plane touches the geometry.
                var depthState = Gx.Device.SetDepthState(Device.DepthState0);
                // The previous depth and blend states are kept here and restored after both pass
                // branches.
                var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

                // The debug option dims the scene at most once. isSceneDimmed stops later passes
                // from dimming again.
                if (OblaLio.Options.Default.DebugDimUnselected)
                {
                    if (!this.isSceneDimmed)
                    {
                        DimScene(200);
                    }
                }

                // The preselection object is set by a pick analysis, which need not immediately follow a Draw() call
                // (since screen updates are throttled by the notification queue). So to guarantee that we draw what
                // is picked correctly, namely a tool overriding the preselection reported by pick analysis, we need
                // our own copy here.

                var preselection = (this.HostWindow.RootContext as IHasSelection).Preselection;
                var preselectionStyle = HostWindow.PreselectionSelectionType;
                // On pass 1 the ref preselectionToDraw takes the current preselection, or null
                // when the host window turns preselection drawing off. With no preselection it
                // keeps the caller's value. The caller is expected to pass the same variable back
                // for pass 2.
                if (preselection != null && pass == 1)
                {
                    preselectionToDraw = this.HostWindow.DrawPreselection ? preselection : null;
                }


                // Pass 1 draws the selection entries whose key type counts as a first-pass type.
                // Any other pass number takes the second branch.
                if (pass == 1)
                {
                    bool drawSel = true;
                    // An analysis tool acting as the custom renderer can stop selected items from
                    // being drawn in pass 1. When it does, the preselection is not cleared, so
                    // pass 2 draws it.
                    var analysisTool = this.customRenderer as IAnalysisTool;
                    if (analysisTool != null)
                    {
                        drawSel = analysisTool.DrawSelected;
                    }

                    // We draw surfaces in the first pass.
                    if (drawSel)
                    {
                        foreach (KeyValuePair<Type, SelectedByEvalType> entry in this.SelectedInternal)
                        {
                            if (IsDrawSelectionFirstPass(entry.Key))
                            {
                                // Each entry gets the preselection read above as well as this
                                // scene and the pass. These entries draw themselves.
                                entry.Value.Draw(preselection, this, pass);
                            }
                        }

                        if (preselectionToDraw != null)
                        {
                            // A preselection of a first-pass type is drawn here and cleared
                            // through the ref. Any other preselection stays set and is drawn in
                            // pass 2.
                            if (IsDrawSelectionFirstPass(preselectionToDraw.GetMaster().GetType()))
                            {
                                // A preselection style override from the host window wins.
                                // Otherwise a style is built from the window's preselection
                                // selection type.
                                var ps = HostWindow.PreSelectionStyleOverride ?? new SelectionStyle(preselectionStyle);
                                this.DrawObject(preselectionToDraw, ps);
                                // avoid drawing preselection again
                                preselectionToDraw = null;
                            }
                        }
                    }
                }
                else
                {
                    // We draw curves and others in the second pass.
                    foreach (KeyValuePair<Type, SelectedByEvalType> entry in this.SelectedInternal)
                    {
                        // Pass 2 takes exactly the entries that pass 1 skipped, so each type is
                        // drawn in one pass only.
                        if (!IsDrawSelectionFirstPass(entry.Key))
                        {
                            entry.Value.Draw(preselection, this, pass);
                        }
                    }

                    // Pass 2 does not check the preselection type. Whatever value the caller
                    // passes back, left over from pass 1, is drawn.
                    if (preselectionToDraw != null)
                    {
                        var ps = HostWindow.PreSelectionStyleOverride ?? new SelectionStyle(preselectionStyle);
                        this.DrawObject(preselectionToDraw, ps);
                    }

                    if (this.HostWindow.TransientGeometryManager.TransientGeometry.Count > 0)
                    {
                        // Transient geometry is drawn only in the second pass, all with one
                        // default-constructed selection style.
                        SelectionStyle selectionStyle = new SelectionStyle();
                        foreach (IEvaluation evaluation in this.HostWindow.TransientGeometryManager.TransientGeometry)
                        {
                            this.DrawObject(evaluation, selectionStyle);
                        }
                    }
                }

                // Depth and blend are restored before the cut plane flags and planes are reset.
                Gx.Device.SetDepthState(depthState);
                Gx.Device.SetBlendState(blendState);

                if (cutPlaneFlags != null)
                {
                    this.ResetCutPlaneFlags(cutPlaneFlags.Value);
                    this.ResetCutPlane();
                }
            }
            drawSelectionPass = -1;
        }

        /// <summary>
        /// Decides which selection pass draws items of a type. Faces, bodies, reference images and
        /// mating conditions go in pass 1, and every other type goes in pass 2. IsAssignableFrom
        /// makes derived types count too, so a subclass of NominalFace still goes in pass 1.
        /// </summary>
        private static bool IsDrawSelectionFirstPass(Type type)
        {
            if (typeof(NominalFace).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(NominalBody).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(RefImage).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(MatingCondition).IsAssignableFrom(type))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Draws the faces.
        /// </summary>
        public void DrawFaceSection(INominalFace nomFace, SelectionStyle selectionStyle)
        {
            // A deleted face is skipped before any device state is touched, so nothing needs
            // restoring.
            if (nomFace.IsDeleted) return;

            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Device.DepthState0);
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // The section drawing runs between the depth and blend changes, which are put back
            // afterwards.
            this.DrawDesignFaceSection(false, nomFace, selectionStyle);

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }
        /// <summary>
        /// Draws the faces.
        /// </summary>
        public void DrawFaces(IDictionary<INominalFace, System.Drawing.Color> facesAndColors, bool enableZ)
        {
            // Draws each face in its own colour. The body, transform, shader and fill style are
            // set up once from the first face's parent body and reused for every later face. These
            // locals hold that setup until the cleanup after the loop.
            IDesignBody body = null;
            bool isInternalTransform = false;
            EffectHandle savedEffect = null;
            IBodyDisplay bodyDisplay = null;

            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Gx.DepthState(enableZ, false/*writeEnable*/));
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // Cut planes use the same condition as the selection pass. They are reset at the end
            // only when they were set here.
            var hasCutPlanes = HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out var cutPlanes);
            if (hasCutPlanes)
            {
                this.SetCutPlanes(this.SceneBox, cutPlanes, false);
            }
            foreach (KeyValuePair<INominalFace, System.Drawing.Color> entry in facesAndColors)
            {
                // The setup runs only for the first entry, because body stays set after it.
                if (body == null)
                {
                    body = entry.Key.Parent;
                    bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
                    // If the first face's body has no display, the loop ends before any transform
                    // or program is set. With bodyDisplay still null, the cleanup below skips the
                    // program and render state restore.
                    if (bodyDisplay == null) break;
                    bodyDisplay.EnsureGraphics();

                    // An occurrence transform is pushed only when it is not the identity. A
                    // pending display transform then joins that push, or opens a push of its own,
                    // so one pop at the end undoes both.
                    if (body is ITransformOcc cOcc)
                    {
                        OblaLio.Geometry.Matrix useMatrix = cOcc.TransformFromMaster;
                        if (!useMatrix.IsIdentity)
                        {
                            isInternalTransform = true;
                            PushTransform();
                            AddTransform(useMatrix);
                        }
                    }
                    if (bodyDisplay.IsTransformPending) // OFFSET
                    {
                        if (!isInternalTransform)
                        {
                            PushTransform();
                            isInternalTransform = true;
                        }
                        AddTransform(bodyDisplay.PendingTransform);
                    }

                    // The Phong body shader has a clip variant, chosen when the scene is clipping.
                    // The replaced program is kept in savedEffect.
                    var effect = isClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong;
                    savedEffect = Gx.Device.SetProgram(effect);
                    Gx.Device.BeginProgram();
                    var occ = body;
                    // The fill style comes from the overlay appearance when it sets one, otherwise
                    // from the master body's appearance. The overlay is looked up on the
                    // occurrence before body is replaced by its master.
                    var overlay = this.HostWindow.GetOverlayAppearance(occ);
                    occ = occ.GetMaster<IDesignBody>();
                    FillStyle fillStyle;
                    if (overlay != null && overlay.FillStyle.HasValue)
                    {
                        fillStyle = overlay.FillStyle.Value;
                    }
                    else
                    {
                        fillStyle = AppearanceHelper.GetFillStyle(occ);
                    }
                    // Any fill style other than solid sets a render state with depth bias and no
                    // culling. The cleanup always resets to the zero-bias state, whichever state
                    // was set.
                    if (fillStyle != FillStyle.Solid)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                    }
                }
                // The material is rebuilt for every face from that entry's colour and alpha,
                // always with a matte finish.
                var alpha = entry.Value.A;
                Color colorToRender = UpdateBodyColor(entry.Value, alpha);
                SetBodyMaterial(colorToRender, FinishStyle.Matte, alpha);
                Gx.Device.SetMaterial(material);
                var face = entry.Key.GetMaster().ModelerFace;
                // Faces are drawn through their master's modeler face, with the occurrence
                // transform pushed above placing them.
                bodyDisplay.DrawFace(face);
            }
            // Program and render state are restored only if the setup ran, which needs at least
            // one entry and a body display.
            if (bodyDisplay != null)
            {
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(savedEffect);
                Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
            }


            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
            // One pop matches the single push made for the occurrence and pending transforms
            // together.
            if (isInternalTransform)
            {
                PopTransform();
            }
            if (hasCutPlanes)
            {
                this.ResetCutPlane();
            }
        }

        /// <summary>
        /// Same setup and cleanup as the dictionary overload, but every face shares one colour. The
        /// material is therefore set once, inside the first-face setup.
        /// </summary>
        public void DrawFaces(ICollection<INominalFace> nomFaces, System.Drawing.Color color, bool enableZ)
        {
            IDesignBody body = null;
            bool isInternalTransform = false;
            EffectHandle savedEffect = null;
            IBodyDisplay bodyDisplay = null;

            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Gx.DepthState(enableZ, false/*writeEnable*/));
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            var hasCutPlanes = HostWindow.GetCutPlanes(HostWindow.ShowSection && !ShowFullBody, out var cutPlanes);
            if (hasCutPlanes)
            {
                this.SetCutPlanes(this.SceneBox, cutPlanes, false);
            }
            foreach (INominalFace nomFace in nomFaces)
            {
                if (body == null)
                {
                    body = nomFace.Parent;
                    bodyDisplay = GraphicsSceneContext.GetBodyDisplay(body);
                    if (bodyDisplay == null) break;
                    bodyDisplay.EnsureGraphics();

                    if (body is ITransformOcc cOcc)
                    {
                        OblaLio.Geometry.Matrix useMatrix = cOcc.TransformFromMaster;
                        if (!useMatrix.IsIdentity)
                        {
                            isInternalTransform = true;
                            PushTransform();
                            AddTransform(useMatrix);
                        }
                    }
                    if (bodyDisplay.IsTransformPending) // OFFSET
                    {
                        if (!isInternalTransform)
                        {
                            PushTransform();
                            isInternalTransform = true;
                        }
                        AddTransform(bodyDisplay.PendingTransform);
                    }

                    var effect = isClipping ? Device.ShaderBodyPhongClip : Device.ShaderBodyPhong;
                    savedEffect = Gx.Device.SetProgram(effect);
                    Gx.Device.BeginProgram();
                    var occ = body;
                    var overlay = this.HostWindow.GetOverlayAppearance(occ);
                    occ = occ.GetMaster<IDesignBody>();
                    FillStyle fillStyle;
                    if (overlay != null && overlay.FillStyle.HasValue)
                    {
                        fillStyle = overlay.FillStyle.Value;
                    }
                    else
                    {
                        fillStyle = AppearanceHelper.GetFillStyle(occ);
                    }
                    if (fillStyle != FillStyle.Solid)
                    {
                        Gx.Device.SetRenderState(Device.RenderStateBias64Slope5Cullnone);
                    }
                    // The colour's own alpha is used both to adjust the colour and as the material
                    // alpha.
                    var alpha = color.A;
                    Color colorToRender = UpdateBodyColor(color, alpha);
                    SetBodyMaterial(colorToRender, FinishStyle.Matte, alpha);
                    Gx.Device.SetMaterial(material);
                }
                var face = nomFace.GetMaster().ModelerFace;
                bodyDisplay.DrawFace(face);
            }
            if (bodyDisplay != null)
            {
                Gx.Device.EndProgram();
                Gx.Device.SetProgram(savedEffect);
                Gx.Device.SetRenderState(Device.RenderStateBias0Slope0Cullnone);
            }
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
            if (isInternalTransform)
            {
                PopTransform();
            }
            if (hasCutPlanes)
            {
                this.ResetCutPlane();
            }
        }

        /// <summary>
        /// Draws the first count faces of the display's solid body twice with the same colour. The
        /// first pass uses alpha 10 and depth state 0, the second the colour's own alpha and depth
        /// state 2. The body shader program stays active across both passes.
        /// </summary>
        public void DrawFaces(BodyDisplay bodyDisplay, int count, Color color)
        {
            var zEnable = Gx.Device.SetDepthState(Device.DepthState0);
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            var savedEffect = Gx.Device.SetProgram(Device.ShaderBodyPhong);

            // The first pass always uses alpha 10 as the material alpha, whatever the colour's
            // alpha is.
            SetBodyMaterial(color, FinishStyle.Matte, 10);
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();

            int i = 0;
            foreach (Modeler.IFace face in ((Modeler.IBodyWithFacesInternal)bodyDisplay.SolidBody).Faces)
            {
                bodyDisplay.DrawFace(face);
                // The count is checked after a face is drawn, so a count of zero or less still
                // draws one face per pass. With count 3 and five faces, faces one to three are
                // drawn and the loop stops when i reaches 3.
                if (++i >= count)
                    break;
            }

            // Only the material and depth state change between passes. The program is not
            // restarted.
            SetBodyMaterial(color, FinishStyle.Matte, color.A);
            Gx.Device.SetMaterial(material);
            Gx.Device.SetDepthState(Device.DepthState2);

            i = 0;
            foreach (Modeler.IFace face in ((Modeler.IBodyWithFacesInternal)bodyDisplay.SolidBody).Faces)
            {
                bodyDisplay.DrawFace(face);
                if (++i >= count)
                    break;
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(savedEffect);
            Gx.Device.SetDepthState(zEnable);
            Gx.Device.SetBlendState(blendState);
        }
        /// <summary>
        /// Draws the first count runs of the extract graphics twice, first with color1 under depth
        /// state 0 and then with color2 under depth state 2.
        /// </summary>
        public void DrawVolumeExtractPreview(VolumeExtractBodyGraphics graphics, int count, Color color1, Color color2)
        {
            // Count is clamped to the number of runs, so run[i] is never read past its end. With
            // five runs and a count of 8, all five are drawn.
            if (count > graphics.run.Length) count = graphics.run.Length;
            var zEnable = Gx.Device.SetDepthState(Device.DepthState0);
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            var savedEffect = Gx.Device.SetProgram(Device.ShaderBodyPhong);

            SetBodyMaterial(color1, FinishStyle.Matte, color1.A);
            Gx.Device.SetMaterial(material);
            Gx.Device.BeginProgram();

            var device = Gx.Device;
            for (int i = 0; i < count; i++)
            {
                // A null run slot is skipped and still counts toward count.
                if (graphics.run[i] == null) continue;
                var set = graphics.set;
                foreach (var run in graphics.run[i])
                {
                    // Each run names the buffer pair it draws from, its start index and its
                    // triangle count.
                    int j = run.bufferIndex;
                    device.SetVertexBuffer(0, set.Vertices[j], 0, CustomVertex.PositionNormal.StrideSize);
                    device.SetIndexBuffer(set.Indices[j]);
                    // The vertex count is the buffer's byte size divided by the vertex stride. For
                    // example, a 2400-byte buffer with a 24-byte stride gives 100 vertices.
                    device.DrawIndexedTriangleList(set.Vertices[j].Size / CustomVertex.PositionNormal.StrideSize, (int)run.startIndex, (int)run.primitiveCount);
                }
            }

            // The second pass draws the same runs as the first, changing only the material and the
            // depth state.
            SetBodyMaterial(color2, FinishStyle.Matte, color2.A);
            Gx.Device.SetMaterial(material);
            Gx.Device.SetDepthState(Device.DepthState2);

            for (int i = 0; i < count; i++)
            {
                if (graphics.run[i] == null) continue;
                var set = graphics.set;
                foreach (var run in graphics.run[i])
                {
                    int j = run.bufferIndex;
                    device.SetVertexBuffer(0, set.Vertices[j], 0, CustomVertex.PositionNormal.StrideSize);
                    device.SetIndexBuffer(set.Indices[j]);
                    device.DrawIndexedTriangleList(set.Vertices[j].Size / CustomVertex.PositionNormal.StrideSize, (int)run.startIndex, (int)run.primitiveCount);
                }
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(savedEffect);
            Gx.Device.SetDepthState(zEnable);
            Gx.Device.SetBlendState(blendState);
        }


        /// <summary>
        /// Mesh version of the extract preview. The triangle limit goes both to the loops below
        /// and, through SetMeshVolumeExtractInfo, to the ShaderMeshVolumeExtract program.
        /// </summary>
        public void DrawVolumeExtractPreview(VolumeExtractMeshGraphics graphics, int count, Color color1, Color color2)
        {
            var zEnable = Gx.Device.SetDepthState(Device.DepthState0);
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            var device = Gx.Device;
            var savedEffect = Gx.Device.SetProgram(Device.ShaderMeshVolumeExtract);

            SetBodyMaterial(color1, FinishStyle.Matte, color1.A);
            Gx.Device.SetMaterial(material);
            // The count is turned into a ColorValue and its A, R, G and B components are placed,
            // in that order, into the vector sent to the shader.
            ColorValue extractInfo = new ColorValue(count);
            var extractVec = new DxWrapper.Vector4(extractInfo.A, extractInfo.R, extractInfo.G, extractInfo.B);
            Gx.Device.SetMeshVolumeExtractInfo(extractVec);
            Gx.Device.BeginProgram();

            int idx = 0;
            foreach (var vb in graphics.graphics)
            {
                // The triangle count of a buffer is its byte size over the vertex stride, divided
                // by 3 vertices per triangle.
                var primCount = vb.Size / CustomVertex.PositionNormalColored.StrideSize / 3;
                device.SetVertexBuffer(0, vb, 0, CustomVertex.PositionNormalColored.StrideSize);
                device.DrawPrimitives(PrimitiveType.TriangleList, 0, primCount * 3);
                idx += primCount;
                // Whole buffers are drawn until the running triangle total reaches count, so the
                // last buffer can go past it. With three buffers of 40 triangles and a count of
                // 50, two buffers and 80 triangles are drawn.
                if (idx >= count) break;
            }

            SetBodyMaterial(color2, FinishStyle.Matte, color2.A);
            Gx.Device.SetMaterial(material);
            Gx.Device.SetDepthState(Device.DepthState2);

            idx = 0;
            foreach (var vb in graphics.graphics)
            {
                var primCount = vb.Size / CustomVertex.PositionNormalColored.StrideSize / 3;
                device.SetVertexBuffer(0, vb, 0, CustomVertex.PositionNormalColored.StrideSize);
                device.DrawPrimitives(PrimitiveType.TriangleList, 0, primCount * 3);
                idx += primCount;
                if (idx >= count) break;
            }

            Gx.Device.EndProgram();
            Gx.Device.SetProgram(savedEffect);
            Gx.Device.SetDepthState(zEnable);
            Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Draws a body in a selection style, with depth testing as requested and depth writes off.
        /// Deleted bodies are skipped before any state is changed.
        /// </summary>
        public void DrawBody(INominalBody nomBody, SelectionStyle selectionStyle, bool zBufferEnable)
        {
            if (nomBody.IsDeleted) return;

            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Gx.DepthState(zBufferEnable, false/*writeEnable*/));
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // Any ITransformOcc body gets its TransformFromMaster pushed, even an identity one,
            // and popped after drawing.
            ITransformOcc cOcc = nomBody as ITransformOcc;
            bool isInternalTransform = false;
            if (cOcc != null)
            {
                PushTransform();
                AddTransform(cOcc.TransformFromMaster);
                isInternalTransform = true;
            }
            DrawBodyInternal(nomBody, null, selectionStyle);
            if (isInternalTransform)
            {
                PopTransform();
            }

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        /// <summary>
        /// Draws a body display.
        /// </summary>
        public void DrawBodyDisplay(IBodyDisplayBase display, Technique technique, Color color, SelectionStyle selectionStyle, bool useZBuffer, bool drawEdges, Color edgeColor)
        {
            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Gx.DepthState(useZBuffer, false/*writeEnable*/));
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // Style None draws the mesh with plain shading, and optionally its regular edges.
            // Every other style draws it with one of three highlight or select shaders and
            // textures.
            if (selectionStyle == SelectionStyle.None)
            {
                EffectHandle effect;
                if (technique == Technique.Phong)
                {
                    effect = Device.ShaderBodyPhong;
                }
                else
                {
                    effect = Device.ShaderBodyFlat;
                }
                var savedEffect = Gx.Device.SetProgram(effect);

                // Diffuse, ambient and specular all take the same colour, so the material shows a
                // single flat tint.
                material.Diffuse = material.Ambient = material.Specular = ColorValue.FromColor(color);
                Gx.Device.SetMaterial(material);
                Gx.Device.BeginProgram();

                display.DrawMesh();

                Gx.Device.EndProgram();
                // The edges are drawn after the mesh program has ended, with the edge shader and
                // the given line colour. The saved effect is then restored.
                if (drawEdges)
                {
                    Gx.Device.SetProgram(Device.ShaderEdge);
                    Gx.Device.SetLineColor(ColorValue.FromColor(edgeColor));
                    Gx.Device.BeginProgram();
                    (display as BodyDisplay).DrawRegularEdges();
                    Gx.Device.EndProgram();
                }

                Gx.Device.SetProgram(savedEffect);
            }
            else
            {
                Color highLightColor1;
                Color highLightColor2;

                // The VisualStudio scheme uses the primary face highlight colour for both tones.
                // Other schemes build a light and a dark tone from the body colour.
                if (HighlightColorScheme == HighlightColorScheme.VisualStudio)
                {
                    highLightColor1 = highLightColor2 = facePrimaryHighlightColor;
                }
                else
                {
                    // The colour is converted to HLS. Saturation is pushed to full and only the
                    // lightness changes between the two tones, so the hue is kept.
                    ColorHls hlsColor = (ColorHls)color;

                    // Grey colours have no usable hue, so they are given hue 120 instead of being
                    // saturated. With no saturation the hue has no effect, so a grey input stays
                    // grey.
                    if (hlsColor.Saturation < 0.0001)
                        hlsColor.Hue = 120.0f;
                    else
                        hlsColor.Saturation = 1.0f;

                    // For example, a blue with saturation 0.4 becomes saturation 1, giving the
                    // first tone at lightness 0.85 and the second at 0.2.
                    hlsColor.Light = .85f;
                    highLightColor1 = (Color)hlsColor;

                    hlsColor.Light = .2f;
                    highLightColor2 = (Color)hlsColor;
                }

                // A highlight style that is primary or secondary uses the highlight-select shader
                // and texture. A highlight style that is neither uses the plain highlight pair.
                // Any other style uses the select pair.
                if (selectionStyle.IsHighlight && selectionStyle.IsPrimaryOrSecondary)
                {
                    // highlight primary selection
                    var savedEffect = SetHighLightShader(graphicsDevice.ShaderHighLightSelect, highLightColor1, highLightColor2);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightSelectTexture);
                    Gx.Device.SetSpotSize(0.0f);
                    // The W components of the shared frontColor and backColor fields are set to
                    // 0.6 before being passed. These writes stay on the fields after the call.
                    frontColor.W = 0.6f;
                    backColor.W = 0.6f;
                    Gx.Device.SetHighlightParams(frontColor, backColor);
                    Gx.Device.BeginProgram();

                    display.DrawMesh();

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedEffect);
                }
                else if (selectionStyle.IsHighlight && !selectionStyle.IsPrimaryOrSecondary)
                {
                    // highlight secondary selection
                    var savedEffect = SetHighLightShader(graphicsDevice.ShaderHighLight, highLightColor1, highLightColor2);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.HighLightTexture);
                    Gx.Device.SetSpotSize(0.0f);
                    backColor.W = 0.6f;
                    frontColor.W = 0.6f;
                    Gx.Device.SetHighlightParams(frontColor, backColor);
                    Gx.Device.BeginProgram();

                    display.DrawMesh();

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedEffect);
                }
                else
                {
                    // In each of the three branches the previous program and texture slot 0 are
                    // saved and restored around the mesh draw, and spot size is set to 0 before
                    // drawing.
                    var savedEffect = SetHighLightShader(graphicsDevice.ShaderSelect, highLightColor1, highLightColor2);
                    var savedTexture = Gx.Device.SetTexture(0, GraphicsDevice.SelectTexture);
                    Gx.Device.SetSpotSize(0.0f);
                    frontColor.W = 0.6f;
                    backColor.W = 0.6f;
                    Gx.Device.SetHighlightParams(frontColor, backColor);
                    Gx.Device.BeginProgram();

                    display.DrawMesh();

                    Gx.Device.EndProgram();
                    Gx.Device.SetTexture(0, savedTexture);
                    Gx.Device.SetProgram(savedEffect);
                }
            }

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        /// <summary >
        ///   Draws a surface.
        /// </summary >
        public void DrawFace(INominalFace nomFace, SelectionStyle selectionStyle, bool zBufferEnable, bool suppressFaceColorOverride = true)
        {
            // A null or deleted face returns before any device state is changed.
            if (nomFace == null || nomFace.IsDeleted) return;

            // Make sure Z-buffer options are reasonable.
            var depthState = Gx.Device.SetDepthState(Gx.DepthState(zBufferEnable, false/*writeEnable*/));
            var blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // The face is drawn with depth testing as requested and depth writes off. Both states
            // are restored afterwards.
            this.DrawDesignFace(nomFace, selectionStyle, suppressFaceColorOverride, true);

            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }        
    }
}
