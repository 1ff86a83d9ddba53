/*
 * Builds a mesh facet selection from a paint-select render target and draws the shared-topology
 * review overlays of faces, failed connectivity and edges. GetMeshPolySelection copies the render
 * target into system memory and treats pixel i as global facet i across the rows of
 * meshPaintSelectTable. It keeps facets whose three corners fall inside the given polygons and
 * groups them into at most one mesh point per table row. RenderSharedTopo sets optional cut
 * planes, calls DrawSharedFaces, DrawFailedConnectivity, DrawSharedEdges and DrawSharedTopo in
 * that order, and resets the cut planes last. The first three Draw methods save the device states
 * they change and restore them before returning. Each first draws everything at one alpha, and
 * when fadeUnselected is set it draws the window's selected parts again with a stronger alpha.
 */
using System;
using OblaLio;
using OblaLio.Geometry;
using System.Collections.Generic;
using DxWrapper;
using Geometry = OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        // ---------------------------
        // Paint Select for mesh
        // ---------------------------

        /// <summary>
        /// The selection described by a 2D poly
        /// </summary>
        /// <param name="poly">poly polygon defining the selection</param>
        /// <param name="transformToPolygonPlane">Transform taking selected points to the polygons location</param>
        /// <returns>A selection of mesh points</returns>
        public ICollection<IEvaluation> GetMeshPolySelection(ICollection<IList<Geometry.Point3D>> poly, OblaLio.Geometry.Matrix transformToPolygonPlane)
        {
            // Filled only when the readback surface is created and locked; otherwise the method
            // returns this list empty.
            List<IEvaluation> selection = new List<IEvaluation>();
            // The render target's width is used for both dimensions of the readback surface, and
            // facets map to pixels row-major with cellSize pixels per row. For cellSize 256, facet
            // 600 sits at row 2, column 88.
            int cellSize = paintSelectData.Texture.Width;

            // The using block disposes the system-memory copy whether or not the lock succeeds.
            // R16F gives one 16-bit value per pixel, which matches the GraphicsBufferR16 read
            // below.
            using (Surface sysMemTex = Gx.Device.CreateOffscreenPlainSurface(cellSize, cellSize, Format.R16F))
            {
                if (sysMemTex != null)
                {
                    // GetRenderTargetData copies the GPU render target into the system-memory
                    // surface, and this has to happen before Lock so the scan reads the painted
                    // values.
                    Gx.Device.GetRenderTargetData(paintSelectData.Surface, sysMemTex);
                    GraphicsBufferR16 data;
                    // A failed lock skips the whole scan and the Unlock call, leaving the
                    // selection empty.
                    if (sysMemTex.Lock(null, LockFlags.ReadOnly, out data))
                    {
                        // Holds the mesh point for the current table row. It stays null until the
                        // row's first accepted facet and is reset when the walk moves to another
                        // row, so each row yields at most one point.
                        IMeshPoint mesh_point = null;

                        // Facet indices are global: row 0 owns indices 0 up to its FacetCount, and
                        // each following row owns the next FacetCount indices. The walk starts on
                        // row 0 and only moves forward, which works because i only rises.
                        IMesh mesh = meshPaintSelectTable[0].First;
                        MeshDisplay mesh_display = meshPaintSelectTable[0].Second;

                        // tableIndex is the first global index of the current row, and
                        // tableNextIndex is the first index past it.
                        int tableNextIndex = mesh_display.FacetCount;
                        int tableIndex = 0;
                        int tableRow = 0;

                        // Transform from the mesh's master space into the scene. Points are
                        // multiplied on the left, so MasterTransform applies first and, for
                        // ITransformOcc meshes, TransformFromMaster applies after it.
                        OblaLio.Geometry.Matrix transformFromMaster = mesh.MasterTransform;
                        ITransformOcc transform_occ_ref = mesh as ITransformOcc;
                        if (transform_occ_ref != null)
                            transformFromMaster = transform_occ_ref.TransformFromMaster * transformFromMaster;

                        // since we're accessing the buffer as 16 bit pixels, divide by 2 to get the right value
                        int pitch = data.Pitch / 2;

                        // Pixel rows are addressed with the pitch in pixels rather than cellSize,
                        // because a locked row can be wider than the texture. A value above zero
                        // marks the facet as painted.
                        for (int i = 0; i < meshPaintSelectFacetCount; i++)
                        {
                            if (data[(i / cellSize) * pitch + (i % cellSize)] > 0)
                            {
                                // Only painted facets cause row changes, so one painted index past
                                // the current row can skip several rows at once.
                                if (i >= tableNextIndex)
                                {
                                    // Advances row by row, reloading mesh, transform and display,
                                    // until it reaches the row that contains i; rows with zero
                                    // facets are passed over. Example: with FacetCounts 100, 0, 50
                                    // and i = 120, row 1 leaves the end at 100, then row 2 moves
                                    // it to 150 and breaks with tableIndex 100.
                                    for (; ; )
                                    {
                                        tableRow++;

                                        mesh = meshPaintSelectTable[tableRow].First;
                                        transformFromMaster = mesh.MasterTransform;
                                        transform_occ_ref = mesh as ITransformOcc;
                                        if (transform_occ_ref != null)
                                            transformFromMaster = transform_occ_ref.TransformFromMaster * transformFromMaster;

                                        mesh_display = meshPaintSelectTable[tableRow].Second;
                                        tableIndex = tableNextIndex;
                                        tableNextIndex += mesh_display.FacetCount;
                                        if (i < tableNextIndex)
                                            break;
                                    }
                                    // A new mesh needs its own point, so the previous row's point
                                    // is not reused.
                                    mesh_point = null;
                                }

                                // Index within the current row's display; in the example above
                                // this is 120 - 100 = 20.
                                int local_facet_num = i - tableIndex;

                                Geometry.Point3D corner0, corner1, corner2;

                                // Each corner is moved into scene space and tested on its own, and
                                // the first corner outside every polygon rejects the facet without
                                // transforming the rest. The three corners may lie in different
                                // loops. When TryGetMeshFacet returns false, no test runs and the
                                // facet is kept.
                                if (mesh_display.TryGetMeshFacet(local_facet_num, out corner0, out corner1, out corner2))
                                {
                                    corner0 = transformFromMaster * corner0;
                                    if (!InsidePolyPolygon(corner0, transformToPolygonPlane, poly)) continue;
                                    corner1 = transformFromMaster * corner1;
                                    if (!InsidePolyPolygon(corner1, transformToPolygonPlane, poly)) continue;
                                    corner2 = transformFromMaster * corner2;
                                    if (!InsidePolyPolygon(corner2, transformToPolygonPlane, poly)) continue;
                                }

                                // The first accepted facet of a row creates the point at that
                                // facet's center, with a point curve at the same spot. Later
                                // facets of the same row are only added to it.
                                if (mesh_point == null)
                                {
                                    Geometry.Point3D center = mesh_display.GetMeshFacetCenter(local_facet_num);
                                    MeshHitInfoInternal mesh_info = MeshHitInfoInternal.CreateAreaHitInfo(center, 0, local_facet_num);
                                    Geometry.ITrimmedCurve curve = Geometry.TrimmedCurve.Create(new Geometry.PointGeometryCurve(center));

                                    mesh_point = MeshPoint.Create(mesh, mesh_info, curve);
                                    // The point that is added to the selection and given facets is
                                    // the one Occurrence.GetEquivalentOccurrence returns for the
                                    // mesh, not the one just created.
                                    mesh_point = Occurrence.GetEquivalentOccurrence(mesh, mesh_point);
                                    selection.Add(mesh_point);
                                }
                                mesh_point.AddFacet(local_facet_num);
                            }
                        }
                        // Reached only after a successful lock, which it pairs with.
                        sysMemTex.Unlock();
                    }
                }
            }

            // Empty when no painted facet passed the polygon test, the surface could not be
            // created or the lock failed.
            return selection;
        }

        /// <summary>
        /// Maps the point into the polygon plane with the given matrix, then tests it in 2D against
        /// each loop in turn. It returns true at the first loop that contains the point, and an
        /// empty collection gives false.
        /// </summary>
        private static bool InsidePolyPolygon(Geometry.Point3D point, Geometry.Matrix transformToPolygonPlane, ICollection<IList<Geometry.Point3D>> poly)
        {
            point = transformToPolygonPlane * point;
            foreach (IList<Geometry.Point3D> p in poly)
            {
                if (PointHelper.PointInPoly2D(point, p)) return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the current mesh paint selection. The current selection is now lost.
        /// </summary>
        public void ClearMeshPaintSelection()
        {
            // GetMeshPolySelection reads meshPaintSelectTable directly, so the table has to be
            // filled again before that method is used.
            meshPaintSelectTable = null;
        }

        /// <summary>
        /// Overwrites only the HSV saturation with 0.1 and keeps hue and value as the ColorHsv
        /// conversion gives them, which yields a washed-out version of the input.
        /// </summary>
        public static Color ShareSelectedGlowLight(Color color)
        {
            ColorHsv colorHsv = (ColorHsv)color;
            colorHsv.Saturation = 0.1f;
            return colorHsv.Color;
        }

        protected void RenderSharedTopo()
        {
            IList<ClipDatumPlane> cutPlanes;
            // GetCutPlanes is asked for clipping only when the host shows a section and the scene
            // is not in full-body mode. Its return value decides both SetCutPlanes here and
            // ResetCutPlane at the end, so every draw below is clipped the same way.
            bool useClipping = hostWindow.GetCutPlanes(((IHasSectionSiteReadOnly)hostWindow).ShowSection && !ShowFullBody, out cutPlanes);
            if (useClipping)
                SetCutPlanes(SceneBox, cutPlanes, false);

            // showUnsharedParts becomes each Draw method's fadeUnselected flag. It is true only
            // during a shared-topology review with a non-null window selection, and those methods
            // read stWindowInfo only when the flag is true, so the null stWindowInfo outside a
            // review is never dereferenced by them.
            bool showUnsharedParts = false;
            SharedTopoWindowInfo stWindowInfo = null;
            if (hostWindow.IsDiscoSharedTopoReviewOperation)
            {
                stWindowInfo = hostWindow.SharedTopoWindowInfo;
                showUnsharedParts = stWindowInfo.Selection != null;
            }

            SharedTopoContextInfo sharedTopo;
            // sharedTopo may stay null. In that case faces, edges and DrawSharedTopo are skipped,
            // but failed connectivity can still be drawn.
            GraphicsSceneContext.TryGetSharedTopo(hostWindow, out sharedTopo);
            if (sharedTopo != null)
            {
                // isSceneDimmed keeps the scene from being dimmed twice. Dimming happens only when
                // there is some shared beam, vertex, face or edge to show.
                if (hostWindow.ShareTopoDimShaded && !isSceneDimmed && (sharedTopo.sharedBeams != null || sharedTopo.sharedVertices != null || sharedTopo.sharedFaces != null || sharedTopo.hasEdges))
                    DimScene(217);
                if (sharedTopo.sharedFaces != null && hostWindow.ShareTopoFaceDisplay)
                    DrawSharedFaces(sharedTopo, stWindowInfo, showUnsharedParts);
            }
            // Failed objects come from the active physics operation only when it is a
            // shared-topology review operation that has reported them.
            if (hostWindow.ShareTopoShowFailedShareFaceConnectivity)
            {
                IPhysicsSharedTopologyReviewOperation operation = hostWindow.ActivePhysicsOperation as IPhysicsSharedTopologyReviewOperation;
                if (operation != null && operation.FailedObjects != null)
                    DrawFailedConnectivity(operation.FailedObjects, stWindowInfo, showUnsharedParts);
            }
            // Edges are drawn after faces and failed connectivity, and DrawSharedTopo last, so
            // later overlays are drawn over earlier ones.
            if (sharedTopo != null)
            {
                if (sharedTopo.hasEdges)
                    DrawSharedEdges(sharedTopo, stWindowInfo, showUnsharedParts);
                DrawSharedTopo(sharedTopo);
            }
            if (useClipping)
                ResetCutPlane();
        }

        private void DrawSharedFaces(SharedTopoContextInfo sharedTopo, SharedTopoWindowInfo stWindowInfo, bool fadeUnselected)
        {
            // Rebuilds the shared-face buffers when they are flagged for update, and builds the
            // window's selected face runs when fading is wanted and they are not ready yet.
            if (sharedTopo.updateFacesGx)
                UpdateSharedFacesGraphics(sharedTopo);
            if (fadeUnselected && !stWindowInfo.facesReady)
                UpdateSharedFacesGraphics(sharedTopo, stWindowInfo);

            // Each Set call returns the state it replaced, and these states are put back at the
            // end so the caller's device state is unchanged.
            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);

            // Picks one of four flat shaders from two switches: scene clipping and the host's clip
            // view.
            EffectHandle oldProgram = Gx.Device.SetProgram((IsClipping ?
                hostWindow.IsClipViewSet ? Device.ShaderBodyFlatClipClipView : Device.ShaderBodyFlatClip :
                hostWindow.IsClipViewSet ? Device.ShaderBodyFlatClipView : Device.ShaderBodyFlat));

            // All shared faces are first drawn at this alpha. When fading, the selected faces are
            // drawn a second time at ShareSelectedFaceAlpha below.
            int alpha = fadeUnselected ? ShareUnselectedFaceAlpha : 60;

            // Diffuse and ambient share the face color at the chosen alpha, while specular is a
            // fixed color.
            Material material = default(Material);
            ColorValue colorValue = ColorValue.FromColor(alpha, UserSettings.Default.SharedFaceColor);
            material.Diffuse = colorValue;
            material.Ambient = colorValue;
            material.Specular = new ColorValue(15, 51, 51, 51);
            Gx.Device.SetMaterial(material);

            Gx.Device.BeginProgram();
            Gx.Device.DrawFacets(ref sharedTopo.sharedFacesSet, ref sharedTopo.sharedFacesRun, DxWrapper.CustomVertex.PositionOnly.StrideSize);

            // The second pass draws from each selected part's own face buffer rather than from the
            // combined shared-face set.
            if (fadeUnselected && stWindowInfo.faceRuns != null)
            {
                colorValue = ColorValue.FromColor(ShareSelectedFaceAlpha, UserSettings.Default.SharedFaceColor);
                material.Diffuse = colorValue;
                material.Ambient = colorValue;
                Gx.Device.SetMaterial(material);
                Gx.Device.BeginDrawTriangleList();
                // restoreTransform records that a run transform is set on the device. A following
                // run without one resets the device to identity, and identity is restored after
                // the last run so later drawing is not left transformed.
                bool restoreTransform = false;
                for (int i = 0; i < stWindowInfo.faceRuns.Length; ++i)
                {
                    ref SharedTopoWindowInfo.FaceRun run = ref stWindowInfo.faceRuns[i];
                    if (run.trans != null)
                    {
                        restoreTransform = true;
                        SetTransform(run.trans);
                    }
                    else if (restoreTransform)
                    {
                        restoreTransform = false;
                        SetTransform(OblaLio.Geometry.Matrix.Identity);
                    }

                    // Draws run.count consecutive entries of faceAllRuns starting at run.start;
                    // for example, start 3 and count 2 draw entries 3 and 4. The test comes after
                    // the draw, so a count of zero or less still draws the start entry once.
                    int allRun_index = run.start;
                    int allRun_total_count = run.count;
                    while (true)
                    {
                        MeshRenderingRun[] allRun = stWindowInfo.faceAllRuns[allRun_index];
                        Gx.Device.DrawFacets(ref run.display.partDisplay.dxFaces, allRun, run.display.strideSize);
                        if (--allRun_total_count <= 0)
                            break;
                        ++allRun_index;
                    }
                }
                // Closes the triangle-list batch opened before the loop.
                Gx.Device.EndDrawPrimitives();
                if (restoreTransform)
                    SetTransform(OblaLio.Geometry.Matrix.Identity);

            }
            // Ends the program begun before both passes, then restores the saved program, depth
            // and blend states.
            Gx.Device.EndProgram();

            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        private void DrawFailedConnectivity(IList<IEvaluation> failedObjects, SharedTopoWindowInfo stWindowInfo, bool fadeUnselected)
        {
            // Failed objects use an overlay fill in the failed-face color. When fading, everything
            // first gets the unselected alpha; otherwise everything gets the selected alpha and
            // there is no second pass.
            Color basicColor = Color.FromArgb(fadeUnselected ? ShareUnselectedFaceAlpha : ShareSelectedFaceAlpha, UserSettings.Default.FailedSharedFaceColor);
            SelectionStyle style = new SelectionStyle(SelectionType.OverlayFill, basicColor);

            int depthState = Gx.Device.SetDepthState(Device.DepthState0);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // Face visibility is checked against the host window's visual overrides, so faces
            // whose parent is hidden are not drawn.
            IHasVisualOverride visualOverrides = ((IHasVisualOverrideProvider)this.hostWindow).VisualOverrides;
            foreach (IEvaluation objectToDraw in failedObjects)
            {
                // Objects that are not design faces are drawn without a visibility check.
                IDesignFace face = objectToDraw as IDesignFace;
                if (face == null)
                {
                    DrawObject(objectToDraw, style);
                }
                else
                {
                    if (!AppearanceHelper.IsVisible(face.Parent, visualOverrides))
                        continue;

                    DrawDesignFace(face, style, true, false);
                }
            }

            // Second pass at the selected alpha. Every non-face object is drawn again, but a
            // design face only when its parent is visible and in the window selection.
            if (fadeUnselected)
            {
                basicColor = Color.FromArgb(ShareSelectedFaceAlpha, UserSettings.Default.FailedSharedFaceColor);
                style = new SelectionStyle(SelectionType.OverlayFill, basicColor);
                foreach (IEvaluation objectToDraw in failedObjects)
                {
                    IDesignFace face = objectToDraw as IDesignFace;
                    if (face == null)
                        DrawObject(objectToDraw, style);
                    else if ((AppearanceHelper.IsVisible(face.Parent, visualOverrides) && stWindowInfo.Selection.Contains(face.Parent)))
                        DrawDesignFace(face, style, true, false);
                }
            }

            // Restores the depth and blend states replaced above; this method does not change the
            // shader program.
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }

        private void DrawSharedEdges(SharedTopoContextInfo sharedTopo, SharedTopoWindowInfo stWindowInfo, bool fadeUnselected)
        {
            // Same rebuild rule as for faces: the shared edge buffers when flagged, and the
            // window's selected edge runs when fading and not ready.
            if (sharedTopo.updateEdgesGx)
                UpdateSharedEdgesGraphics(sharedTopo);
            if (fadeUnselected && !stWindowInfo.edgesReady)
                UpdateSharedEdgesGraphics(sharedTopo, stWindowInfo);

            // Fading lowers both edge alphas to the class constants. Otherwise visible edges use
            // 255 and hidden ones use 50. The selected-run passes below set their own alphas.
            int visibleEdgeAlpha, hiddenEdgeAlpha;
            if (fadeUnselected)
            {
                visibleEdgeAlpha = GraphicsScene.ShareUnselectedVisibleEdgeAlpha;
                hiddenEdgeAlpha = GraphicsScene.ShareUnselectedHiddenEdgeAlpha;
            }
            else
            {
                visibleEdgeAlpha = 255;
                hiddenEdgeAlpha = 50;
            }

            // Reads the depth state instead of setting it, because the first depth change happens
            // only when obscured edges are shown. The saved value is restored at the end.
            int depthState = Gx.Device.DepthState;
            int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // Clip line shaders are chosen only when clipping is on and the scene is an
            // IDesignScene. In each case the clip-view switch picks between two variants.
            EffectHandle oldProgram = Gx.Device.SetProgram(IsClipping && this is IDesignScene ? (
                hostWindow.IsClipViewSet ?
                Device.ShaderLineClipClipView2 : Device.ShaderLineClip2) :
                (hostWindow.IsClipViewSet ? Device.ShaderLineClipView2 : Device.ShaderLine2));

            Gx.Device.SetLineColorLSA(new Vector4(1f, 1f, 0f, 1f)); //yellow
            Gx.Device.BeginDrawCurves(false, true);
            Gx.Device.BeginProgram();

            // This pass runs only when the host shows obscured edges, and it uses DepthState0 with
            // hiddenEdgeAlpha. The pass after it always runs and uses DepthState2 with
            // visibleEdgeAlpha.
            if (hostWindow.ShareTopoObscuredEdgeDisplay)
            {
                Gx.Device.SetDepthState(Device.DepthState0);
                float thickness;
                // Each of the five categories is drawn only when its host switch is on and its run
                // has entries. Its width is one of two fixed values, picked by whether its
                // thickness setting is Normal, and its color comes from its own user setting.
                if (hostWindow.ShareTopoShowDoubleFreeEdgeConnectivity && sharedTopo.nSharedEdgeRun.entryCount > 0)
                {
                    thickness = UserSettings.Default.NotSharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                    Gx.Device.SetLineWidth(thickness);
                    Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.NotSharedEdgeColor));
                    Gx.Device.DrawCurves(sharedTopo.nSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                }
                if (hostWindow.ShareTopoShowSingleFreeEdgeConnectivity && sharedTopo.sSharedEdgeRun.entryCount > 0)
                {
                    thickness = UserSettings.Default.NotSharedSingleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                    Gx.Device.SetLineWidth(thickness);
                    Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.LaminarEdgeColor));
                    Gx.Device.DrawCurves(sharedTopo.sSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                }
                if (hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity && sharedTopo.dSharedEdgeRun.entryCount > 0)
                {
                    thickness = UserSettings.Default.SharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                    Gx.Device.SetLineWidth(thickness);
                    Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.DoubleSharedEdgeColor));
                    Gx.Device.DrawCurves(sharedTopo.dSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                }
                if (hostWindow.ShareTopoShowTripleSharedEdgeConnectivity && sharedTopo.tSharedEdgeRun.entryCount > 0)
                {
                    thickness = UserSettings.Default.SharedTripleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                    Gx.Device.SetLineWidth(thickness);
                    Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.TripleSharedEdgeColor));
                    Gx.Device.DrawCurves(sharedTopo.tSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                }
                if (hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity && sharedTopo.mSharedEdgeRun.entryCount > 0)
                {
                    thickness = UserSettings.Default.SharedMultipleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                    Gx.Device.SetLineWidth(thickness);
                    Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.MultiSharedEdgeColor));
                    Gx.Device.DrawCurves(sharedTopo.mSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                }

                // Selected runs are drawn again from each part's own edge buffer at hidden alpha
                // 50, whatever alpha the faded pass used. Run transforms are applied and cleared
                // as for the face runs.
                if (fadeUnselected && stWindowInfo.edgeRuns != null)
                {
                    hiddenEdgeAlpha = 50;
                    bool restoreTransform = false;
                    foreach (SharedTopoWindowInfo.EdgeRun run in stWindowInfo.edgeRuns)
                    {
                        if (run.trans != null)
                        {
                            restoreTransform = true;
                            SetTransform(run.trans);
                        }
                        else if (restoreTransform)
                        {
                            restoreTransform = false;
                            SetTransform(OblaLio.Geometry.Matrix.Identity);
                        }
                        // Per-run categories are skipped when their run array is null, instead of
                        // checking an entry count.
                        if (hostWindow.ShareTopoShowDoubleFreeEdgeConnectivity && run.nRuns != null)
                        {
                            thickness = UserSettings.Default.NotSharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                            Gx.Device.SetLineWidth(thickness);
                            Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.NotSharedEdgeColor));
                            Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.nRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                        }
                        if (hostWindow.ShareTopoShowSingleFreeEdgeConnectivity && run.sRuns != null)
                        {
                            thickness = UserSettings.Default.NotSharedSingleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                            Gx.Device.SetLineWidth(thickness);
                            Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.LaminarEdgeColor));
                            Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.sRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                        }
                        if (hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity && run.dRuns != null)
                        {
                            thickness = UserSettings.Default.SharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                            Gx.Device.SetLineWidth(thickness);
                            Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.DoubleSharedEdgeColor));
                            Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.dRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                        }
                        if (hostWindow.ShareTopoShowTripleSharedEdgeConnectivity && run.tRuns != null)
                        {
                            thickness = UserSettings.Default.SharedTripleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                            Gx.Device.SetLineWidth(thickness);
                            Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.TripleSharedEdgeColor));
                            Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.tRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                        }
                        if (hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity && run.mRuns != null)
                        {
                            thickness = UserSettings.Default.SharedMultipleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                            Gx.Device.SetLineWidth(thickness);
                            Gx.Device.SetLineColor(ColorValue.FromColor(hiddenEdgeAlpha, UserSettings.Default.MultiSharedEdgeColor));
                            Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.mRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                        }
                    }
                    if (restoreTransform)
                        SetTransform(OblaLio.Geometry.Matrix.Identity);
                }
            }

            // Visible-edge pass, drawn whether or not obscured edges were shown, with the same
            // five categories in the same order.
            Gx.Device.SetDepthState(Device.DepthState2);
            float thickness2;
            if (hostWindow.ShareTopoShowDoubleFreeEdgeConnectivity && sharedTopo.nSharedEdgeRun.entryCount > 0)
            {
                thickness2 = UserSettings.Default.NotSharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                Gx.Device.SetLineWidth(thickness2);
                Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.NotSharedEdgeColor));
                Gx.Device.DrawCurves(sharedTopo.nSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
            }
            if (hostWindow.ShareTopoShowSingleFreeEdgeConnectivity && sharedTopo.sSharedEdgeRun.entryCount > 0)
            {
                thickness2 = UserSettings.Default.NotSharedSingleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                Gx.Device.SetLineWidth(thickness2);
                Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.LaminarEdgeColor));
                Gx.Device.DrawCurves(sharedTopo.sSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
            }
            if (hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity && sharedTopo.dSharedEdgeRun.entryCount > 0)
            {
                thickness2 = UserSettings.Default.SharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                Gx.Device.SetLineWidth(thickness2);
                Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.DoubleSharedEdgeColor));
                Gx.Device.DrawCurves(sharedTopo.dSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
            }
            if (hostWindow.ShareTopoShowTripleSharedEdgeConnectivity && sharedTopo.tSharedEdgeRun.entryCount > 0)
            {
                thickness2 = UserSettings.Default.SharedTripleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                Gx.Device.SetLineWidth(thickness2);
                Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.TripleSharedEdgeColor));
                Gx.Device.DrawCurves(sharedTopo.tSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
            }
            if (hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity && sharedTopo.mSharedEdgeRun.entryCount > 0)
            {
                thickness2 = UserSettings.Default.SharedMultipleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                Gx.Device.SetLineWidth(thickness2);
                Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.MultiSharedEdgeColor));
                Gx.Device.DrawCurves(sharedTopo.mSharedEdgeRun, sharedTopo.edgesVb, DxWrapper.CustomVertex.PositionOnly.StrideSize);
            }

            // Selected runs are drawn again at alpha 255 over the faded visible pass, applying and
            // clearing run transforms as in the obscured pass.
            if (fadeUnselected && stWindowInfo.edgeRuns != null)
            {
                visibleEdgeAlpha = 255;
                bool restoreTransform = false;
                foreach (SharedTopoWindowInfo.EdgeRun run in stWindowInfo.edgeRuns)
                {
                    if (run.trans != null)
                    {
                        restoreTransform = true;
                        SetTransform(run.trans);
                    }
                    else if (restoreTransform)
                    {
                        restoreTransform = false;
                        SetTransform(OblaLio.Geometry.Matrix.Identity);
                    }
                    if (hostWindow.ShareTopoShowDoubleFreeEdgeConnectivity && run.nRuns != null)
                    {
                        thickness2 = UserSettings.Default.NotSharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                        Gx.Device.SetLineWidth(thickness2);
                        Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.NotSharedEdgeColor));
                        Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.nRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                    }
                    if (hostWindow.ShareTopoShowSingleFreeEdgeConnectivity && run.sRuns != null)
                    {
                        thickness2 = UserSettings.Default.NotSharedSingleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                        Gx.Device.SetLineWidth(thickness2);
                        Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.LaminarEdgeColor));
                        Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.sRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                    }
                    if (hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity && run.dRuns != null)
                    {
                        thickness2 = UserSettings.Default.SharedDoubleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                        Gx.Device.SetLineWidth(thickness2);
                        Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.DoubleSharedEdgeColor));
                        Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.dRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                    }
                    if (hostWindow.ShareTopoShowTripleSharedEdgeConnectivity && run.tRuns != null)
                    {
                        thickness2 = UserSettings.Default.SharedTripleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                        Gx.Device.SetLineWidth(thickness2);
                        Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.TripleSharedEdgeColor));
                        Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.tRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                    }
                    if (hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity && run.mRuns != null)
                    {
                        thickness2 = UserSettings.Default.SharedMultipleEdgeThickness == SharedEdgeThickenss.Normal ? -0.5f : -1.75f;
                        Gx.Device.SetLineWidth(thickness2);
                        Gx.Device.SetLineColor(ColorValue.FromColor(visibleEdgeAlpha, UserSettings.Default.MultiSharedEdgeColor));
                        Gx.Device.DrawLines(ref run.display.partDisplay.dxEdges, run.mRuns, DxWrapper.CustomVertex.PositionOnly.StrideSize);
                    }
                }
                if (restoreTransform)
                    SetTransform(OblaLio.Geometry.Matrix.Identity);
            }
            // Ends the program begun before the obscured pass, then restores the saved program,
            // depth and blend states.
            Gx.Device.EndProgram();

            Gx.Device.SetProgram(oldProgram);
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }
    }
}
