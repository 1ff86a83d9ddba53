/*
 * Draws the selection pick box and pick polygon overlays, and turns a cursor ray into the list of
 * objects under the cursor. GetSelectionHitList first hit-tests on-screen widgets and returns an
 * empty list when one of them is under the cursor; otherwise it hands off to
 * GetSelectionHitListCore. SelectPart collects hits from each object category of a render list
 * into one list whose first entry is SelectionHit.Empty. Helpers add derived hits such as edge
 * loops, tangent chains, sketch curve routes, face control points and sweep sketch hits. The sweep
 * sketch helper also removes section curve hits whose face belongs to a sweep display. GridExtent
 * caches sectionExtent behind sectionPlaneUpdateStatus and recomputes it only while that status is
 * NotUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Color = System.Drawing.Color;
using Vector2 = DxWrapper.Vector2;
using Matrix = OblaLio.Geometry.Matrix;
using Vector = OblaLio.Geometry.Vector;
using EdgeType = OblaLio.Modeler.EdgeType;
using ISketchCurve = OblaLio.Sketch.ISketchCurve;

namespace OblaLio.UserInterface {
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable {

        #region SelectionBox drawing
        /// <summary>
        /// Draws the box in three passes over the same corners. The first fill uses the
        /// DepthState16/no-write blend pair with its flag set to true, so it marks the box area in
        /// the depth buffer. The second pass is a faint blended fill. The last pass is a two-layer
        /// outline: a wide highlight line with a narrow select line on top.
        /// </summary>
        public void DrawPickBox(Vector2[] corners, bool partial) {
            Color highlight, select, fill;

            // Holding Alt switches to the secondary face colors. In both branches the fill color
            // starts out as the select color.
            if (ModifierKeyHelper.IsPressed(Keys.Alt)) {
                highlight = OblaLio.UserSettings.Default.FaceSecondaryHighlightColor;
                select = OblaLio.UserSettings.Default.FaceSecondarySelectColor;
                fill = select;
            } else {
                highlight = OblaLio.UserSettings.Default.FacePrimaryHighlightColor;
                select = OblaLio.UserSettings.Default.FacePrimarySelectColor;
                fill = select;
            }

            // Each color is rebuilt in HLS with a fixed lightness, so only its hue and saturation
            // come from user settings. Highlight gets lightness 0.9 and select gets 0.3, both at
            // alpha 220. Fill gets 0.75, and its alpha is replaced later, in the fill pass.
            ColorHls hls = (ColorHls)highlight;
            hls.Light = 0.9f;
            highlight = Color.FromArgb(220, (Color)hls);

            hls = (ColorHls)select;
            hls.Light = 0.3f;
            select = Color.FromArgb(220, (Color)hls);

            hls = (ColorHls)fill;
            hls.Light = 0.75f;
            fill = (Color)hls;
            float dc1, dc2;
            float dpiScale = DpiScale;
            // dc1 is the width of the main line and dc2 the width of the wider backup line drawn
            // beneath it. At scale 1 they are 1.25 and 3.125; at scale 1.5 the else branch gives
            // 1.875 and 4.6875.
            if (dpiScale == 1) {
                dc1 = 1.25f;
                dc2 = 3.125f;
            } else {
                dc1 = 1.25f * dpiScale;
                dc2 = 3.125f * dpiScale;
            }

            LineAppearance backup, main;
            // A partial selection uses GetSelectionPickBoxPartial, which also receives dpiScale. A
            // full selection uses GetSelectionPickBox with only a color and a width.
            if (partial) {
                backup = LineAppearance.GetSelectionPickBoxPartial(highlight, dc2, dpiScale);
                main = LineAppearance.GetSelectionPickBoxPartial(select, dc1, dpiScale);
            } else {
                backup = LineAppearance.GetSelectionPickBox(highlight, dc2);
                main = LineAppearance.GetSelectionPickBox(select, dc1);
            }

            // The previous depth buffer, depth state and blend state are captured before any pass
            // changes them, so the end of the method can put them back.
            DepthBuffer depthBuffer = SetDepthBuffer(DepthBuffer.Both);
            int depthState = Gx.Device.SetDepthState(Device.DepthState16);
            int blendState = Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);

            // This fill passes true and the no-write blend state, so it only stamps depth for the
            // box area. The red color does not reach the blended output.
            FillScreenRectangle(corners, Color.Red, true, Device.DepthState16, Device.BlendStateNoBlendNoWrite);

            Gx.Device.SetDepthState(Device.DepthState20);
            Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
            // The fill is fainter on bright backgrounds: brightness 0.5 gives alpha 20, and
            // brightness 0.3 gives alpha 30.
            int a = backgroundFillColorBrightness >= 0.45f ? 20 : 30;
            FillScreenRectangle(corners, Color.FromArgb(a, fill), false, Device.DepthState20, Device.BlendStateDoBlendDoWrite);

            // The backup outline is flushed before the depth state switches to DepthState0. This
            // submits the wide line under the old state, and the narrower main line is then drawn
            // over it. Begin and End bracket both layers, and SetStyle changes the width and
            // pattern between them.
            customLine.Begin(backup.Width, 1, backup.Pattern, backup.PatternScale, true);
            customLine.Draw(corners, backup.Color);
            customLine.Flush();
            Gx.Device.SetDepthState(Device.DepthState0);
            customLine.SetStyle(main.Width, 1, main.Pattern, main.PatternScale);
            customLine.Draw(corners, main.Color);
            customLine.End();

            // The device states read back at the start are restored, so later drawing is not
            // affected by the pick box states.
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);

            // The depth buffer is cleared before the saved buffer selection is restored, so depth
            // values written by the box passes do not linger for later drawing.
            ClearDepthBuffer();
            SetDepthBuffer(depthBuffer);
        }

        /// <summary>
        /// Follows the same pass scheme as DrawPickBox, with three differences. It always uses the
        /// primary colors, because Alt is not checked. It uses alpha 200 instead of 220. With fewer
        /// than three corners it draws only an outline, because no area is enclosed.
        /// </summary>
        public void DrawPickPolygon(Vector2[] corners, bool partial) {
            Color highlight = OblaLio.UserSettings.Default.FacePrimaryHighlightColor;
            Color select = OblaLio.UserSettings.Default.FacePrimarySelectColor;
            Color fill = select;

            ColorHls hls = (ColorHls)highlight;
            hls.Light = 0.9f;
            highlight = Color.FromArgb(200, (Color)hls);
            hls = (ColorHls)select;
            hls.Light = 0.3f;
            select = Color.FromArgb(200, (Color)hls);
            hls = (ColorHls)fill;
            hls.Light = 0.75f;
            fill = (Color)hls;

            // Widths depend on both the corner count and the scale. With fewer than three corners
            // at scale 1 they are 1.5 and 3, and at scale 2 they are 2.5 and 6. With three or more
            // corners at scale 1 they are 1.5 and 3.25, and at scale 2 they are 2.5 and 6.25.
            float dc1, dc2;
            float dpiScale = DpiScale;
            if (corners.Length < 3) {
                if (dpiScale == 1) {
                    dc1 = 1.5f;
                    dc2 = 3f;
                } else {
                    dc1 = 1.25f * dpiScale;
                    dc2 = 3f * dpiScale;
                }
            } else {
                if (dpiScale == 1) {
                    dc1 = 1.5f;
                    dc2 = 3.25f;
                } else {
                    dc1 = 1.25f * dpiScale;
                    dc2 = 3.125f * dpiScale;
                }
            }

            LineAppearance backup, main;
            if (partial) {
                backup = LineAppearance.GetSelectionPickBoxPartial(highlight, dc2, dpiScale);
                main = LineAppearance.GetSelectionPickBoxPartial(select, dc1, dpiScale);
            } else {
                backup = LineAppearance.GetSelectionPickBox(highlight, dc2);
                main = LineAppearance.GetSelectionPickBox(select, dc1);
            }

            // Unlike DrawPickBox, the current states are read from properties here, because the
            // two branches change them in different orders.
            int blendState = Gx.Device.BlendState;
            int depthState = Gx.Device.DepthState;

            // With one or two corners the code draws a line or point outline only. It uses depth
            // state 0 and blending, and it neither switches nor clears the depth buffer.
            if (corners.Length < 3) {
                Gx.Device.SetDepthState(Device.DepthState0);
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                customLine.Begin(backup.Width, 1, backup.Pattern, backup.PatternScale, true);
                customLine.Draw(corners, backup.Color);
                customLine.Flush();
                customLine.SetStyle(main.Width, 1, main.Pattern, main.PatternScale);
                customLine.Draw(corners, main.Color);
                customLine.End();
            } else {
                // For a real polygon the code repeats DrawPickBox's sequence: a depth-only stamp,
                // a faint fill, and a two-layer outline. It then clears the depth buffer and
                // restores the saved buffer selection.
                DepthBuffer depthBuffer = SetDepthBuffer(DepthBuffer.Both);

                Gx.Device.SetBlendState(Device.BlendStateNoBlendNoWrite);
                Gx.Device.SetDepthState(Device.DepthState16);
                FillScreenPolygon(corners, Color.Red, true, Device.DepthState16, Device.BlendStateNoBlendNoWrite);

                Gx.Device.SetDepthState(Device.DepthState20);
                Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
                // The polygon fill uses alpha 25 on bright backgrounds (brightness at least 0.45)
                // and 30 on darker ones. This is slightly stronger than the box's 20.
                int a = backgroundFillColorBrightness >= 0.45f ? 25 : 30;
                FillScreenPolygon(corners, Color.FromArgb(a, fill), false, Device.DepthState20, Device.BlendStateDoBlendDoWrite);

                customLine.Begin(backup.Width, 1, backup.Pattern, backup.PatternScale, true);
                customLine.Draw(corners, backup.Color);
                customLine.Flush();
                Gx.Device.SetDepthState(Device.DepthState0);
                customLine.SetStyle(main.Width, 1, main.Pattern, main.PatternScale);
                customLine.Draw(corners, main.Color);
                customLine.End();

                ClearDepthBuffer();
                SetDepthBuffer(depthBuffer);
            }


            // Restoration happens after both branches, so the line-only path also leaves the
            // device states as it found them.
            Gx.Device.SetDepthState(depthState);
            Gx.Device.SetBlendState(blendState);
        }
        #endregion

        /// <summary>
        /// True if cross sections are shown and the section is not deferred.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool ActuallyShowBodyCrossSections {
            get {
                return HostWindow.ShowCrossSections && !HostWindow.DeferSection;
            }
        }

        #region Section Plane && Coordinate system
        /// <summary>
        /// Invalidate the section extents.
        /// </summary>
        public void UpdateDueToShowSectionChanged() {
            // Section extents and sketch displays are invalidated only when the scene is complete,
            // no undo roll is in progress and the scene is visible. The redraw below runs in every
            // case.
            if (IsComplete && !UndoManagerBase.Instance.IsRolling && Visible) {
                InvalidateSectionExtent();
                RenderSketchItem.InvalidateSketchDisplays();
            }
            UpdateScene(UpdateSceneType.RedrawAll, false, false);
        }

        /// <summary>
        /// Invalidate the section extents.
        /// </summary>
        public void UpdateDueToSectionplaneChanged(bool stillCoincident) {
            // When the section is hidden there is no section plane to rebuild, so nothing is
            // invalidated or redrawn.
            bool showSection = HostWindow.ShowSection;
            if (showSection) {
                InvalidateSectionExtent();
                UpdateScene(UpdateSceneType.RedrawAll, false, false);
            }
        }

        /// <summary>
        /// The grid extents.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BoxUV GridExtent {
            get {
                // The extent is computed lazily, once per invalidation. While the status is
                // NotUpdated, a read with a complete scene, no undo roll and a host window
                // recomputes the extent; otherwise the previous sectionExtent is returned and the
                // next read tries again.
                if (sectionPlaneUpdateStatus == UpdateStatus.NotUpdated) {
                    if (IsComplete && !OblaLio.UndoManagerBase.Instance.IsRolling) {
                        IHostWindow hw = HostWindow;
                        if (hw != null) {
                            // Create grid geometry
                            sectionPlaneUpdateStatus = UpdateStatus.Updating;
                            try {
                                var ss = hw.GetSectionSite();
                                sectionExtent = GetGridSceneExtents(ss.Parent, ss.Plane);
                            }
                            finally {
                                sectionPlaneUpdateStatus = UpdateStatus.Updated;
                            }
                        }
                    }
                }

                // A read made while the extent is still being computed would reach this assert
                // with status Updating and get the old extent.
                System.Diagnostics.Debug.Assert(sectionPlaneUpdateStatus != UpdateStatus.Updating);
                return sectionExtent;
            }
        }
        #endregion
        #region CurrentHit(s)
        /// <summary>
        /// Convenience method for HostWindow.CurrentHit.
        /// </summary>
        internal SelectionHit CurrentHit {
            get {
                return HostWindow.CurrentHit;
            }
        }

        /// <summary>
        /// Convenience method for HostWindow.CurrentHitList.
        /// </summary>
        internal IList<SelectionHit> CurrentHitList {
            get {
                return HostWindow.CurrentHitList;
            }
        }
        #endregion

        #region CalculateHitRadius
        /// <summary>
        /// Calculate the radius of the cursor picking circle on the given ray.
        /// </summary>
        /// <param name="cursorRay">The ray corresponding to the cursor.</param>
        /// <returns>The radius of a circle in the plane of the ray, with center at the
        /// ray origin, whose projection is consistent with that of Session.HitRadius.</returns>
        /// <remarks>This method is much more expensive than CalculateHitRadiusSquared since it
        /// performs a square root operation, which typically is not as well optimized as multiplication.  To
        /// work with hit radii, you should use a radius-squared whenever possible.</remarks>
        public double CalculateHitRadius(ILine cursorRay) {
            // Takes the square root of the squared radius, so the floor applied there also applies
            // here.
            return Math.Sqrt(GetHitRadiusSquared(cursorRay));
        }

        /// <summary>
        /// Calculate the squared radius of the cursor picking circle on the given ray.
        /// </summary>
        /// <param name="ray">The ray corresponding to the cursor.</param>
        /// <returns>The squared radius of a circle in the plane of the ray, with center at the
        /// ray origin, whose projection is consistent with that of Session.HitRadius.</returns>
        public double GetHitRadiusSquared(ILine ray) {
            // The hit radius in screen units is turned into a world distance at the ray origin.
            // The origin is projected to screen space and moved right by HitRadius on the screen
            // plane. The moved point is then unprojected, and the cross product of the ray
            // direction with the offset from the origin is taken.
            double radius = Session.HitRadius;
            Point3D perpV = ray.Origin;
            Project(ref perpV);
            Point3D other = new Point3D(perpV.X + radius, perpV.Y, screenPlaneZ);
            Unproject(ref other);
            // For a unit direction, the magnitude of this cross product is the perpendicular
            // distance of the unprojected point from the ray line. Squaring it gives the returned
            // value without taking a square root.
            double radiusSquared = (Vector.Cross(ray.Direction, other - ray.Origin)).MagnitudeSquared;

            // The result is clamped to the length accuracy, so it is never zero or below
            // tolerance. This matters when the unprojected point falls on the ray line.
            if (radiusSquared < Accuracy.LengthAccuracySquared) {
                radiusSquared = Accuracy.LengthAccuracySquared;
            }

            return radiusSquared;
        }

        #endregion

        #region GetSelectionHitList
        /// <summary>
        /// Return the list of objects hit by the given cursor ray, sorted from top to bottom.
        /// </summary>
        /// <param name="cursorRay">The cursor ray.</param>
        /// <returns>The hit list for objects under the cursor.</returns>
        public SelectionHitList GetSelectionHitList(ICursorRay cursorRay, SelectionHitListParams param) {
            // The whole lookup runs inside a SaveModifierKeyHelperState scope, which is disposed
            // on every return path below.
            using (new SaveModifierKeyHelperState()) {
                // Overlay widgets are tested before any scene object. A hit on any of them returns
                // an empty list, so objects beneath the widget are not picked.
                if (HostWindow.ShowConnectedButton(this)) {
                    ConnectedButtonDialogHitTest cbd;
                    if (HitTestConnectedButton(cursorRay.CursorPoint, out cbd)) {
                        return new SelectionHitList();
                    }
                }
                if (HostWindow.GetMesherState(this) != MesherState.Off) {
                    MesherButtonDialogHitTest mdBtn;
                    if (HitTestMesherButton(cursorRay.CursorPoint, out mdBtn)) {
                        return new SelectionHitList();
                    }
                }

                // Camera keyboard navigation for navigation mode?
                if (cameraScene != null && cameraScene.FlyThrough) {
                    SelectionHitList cameraHitList;
                    if (GetCameraHitList(cursorRay, out cameraHitList)) {
                        return cameraHitList;
                    }
                }

                // coordinate system & zoom legend
                if (!IsAnyMouseButtonDown) {
                    if (UserSettings.Default.ShowViewOrientation) {
                        // Only design scenes test the orientation dialog. Unlike the other
                        // widgets, that dialog must also report a region greater than None before
                        // the empty list is returned.
                        if (((object)this) is IDesignScene) {
                            CoordSysDlgHitTest coordSysDlgHit;
                            if (HitTestCoordSysDlg(cursorRay.CursorPoint, out coordSysDlgHit)) {
                                if (coordSysDlgHit > CoordSysDlgHitTest.None) {
                                    return new SelectionHitList();
                                }
                            }
                        }
                    }
                    if (hostWindow.ShowZoomLegend && !IsPerspectiveView) {
                        ZoomLegendDlgHitTest zoomLegendHit;
                        if (HitTestZoomLegendDlg(cursorRay.CursorPoint, out zoomLegendHit)) {
                            return new SelectionHitList();
                        }
                    }
                    if (!IsPerspectiveView && GraphicsSceneContext.SpecialResultsActive && UserSettings.Default.ShowApolloMinimumFeatureSize) {
                        SizeLegendDlgHitTest sizeLegendHit;
                        if (HitTestSizeLegendDlg(cursorRay.CursorPoint, out sizeLegendHit)) {
                            return new SelectionHitList();
                        }
                    }
                }

                // When no widget is hit, scene objects are picked by the core implementation.
                return GetSelectionHitListCore(cursorRay, param);
            }
        }

        /// <summary>
        /// Adds to the given list in place and returns the same instance. Sweep sketch hits come
        /// first because SelectSweepSketches also filters the list. Face control points are added
        /// after that filter, so they are never removed by it. Curve control points are added only
        /// when IsSelectionAllowed yields true.
        /// </summary>
        protected SelectionHitList SelectSweepSketchesAndControlPoints(SelectionHitList hitList, ICursorRay cursorRay) {
            SelectSweepSketches(cursorRay, hitList);
            hitList.AddRange(SelectFaceControlPoints(cursorRay));

            if (IsSelectionAllowed(CustomSelectionType.CurveControlPoints) == true)
                ControlPointDrawMethods.SelectCurveControlPoints(hitList, cursorRay, HostWindow.RootContext);

            return hitList;
        }

        /// <summary>
        /// Remove filtered results found when using a  window selection. No other hit types currently need filtering.
        /// </summary>
        protected void ApplyWindowSelectionFilter(SelectionHitList hitList) {

            // Rejected hits are gathered first and removed after the loop, because removing from
            // hitList while enumerating it would break the enumeration.
            var toRemove = new Collections.Set<SelectionHit>();
            foreach (SelectionHit hit in hitList) {
                if (!HostWindow.IsValidSelection(hit.TargetEvaluation)) {
                    // Save, we clean after the ForEach
                    toRemove.Add(hit);
                }
            }

            // Remove any from the toRemove set.
            if (toRemove.Count > 0) {
                hitList.RemoveRange(toRemove);
            }
        }

        protected SelectionHitList GetUnloadedPartsHitList(IAbstractView view, ICursorRay cursorRay) {

            // Builds the view's render list and prepends SelectionHit.Empty. The hits from the
            // overload taking that render list follow it.
            RenderList renderList = view.GetRenderList(new RenderListBuildData(view, HostWindow));

            SelectionHitList hitList = new SelectionHitList() { SelectionHit.Empty };
            SelectionHitList loweredHitList = GetUnloadedPartsHitList(renderList, cursorRay);
            hitList.AddRange(loweredHitList);
            return hitList;
        }

        protected SelectionHitList SelectPart(RenderList renderList, Matrix transRootPartToWindow, ICursorRay cursorRay, SelectionHitListParams param, IPlane sectionalViewPlane, IPlane windowSketchPlane, bool selectSymbolInserts) {
            // When the mesh tab is not visible, HideAll is used, so every mesh control block below
            // is skipped.
            MelmedexMeshControlVisibility melmedexMeshControlVisibility = ApplicationHelper.Instance.IMainForm.IsMelmedexMeshTabVisible ? hostWindow.MelmedexMeshControlVisibility : MelmedexMeshControlVisibility.HideAll;
            SelectionHitList hitList = new SelectionHitList();
            // Every result starts with SelectionHit.Empty. In the exception or visual debug state
            // that entry is returned alone.
            hitList.Add(SelectionHit.Empty);

            if (GraphicsSceneContext.IsException || GraphicsSceneContext.InVisualDebug) {
                return hitList;
            }

            // Cross sections
            if (param.ShouldSelectSectionEdges) {
                hitList.AddRange(SelectSectionEdges(renderList, cursorRay));
                hitList.AddRange(SectionSketchDisplays.GetDisplays(HostWindow).SelectSectionCurves(this, cursorRay));
            }

            // Body hits
            if (param.CanSelect3DGeometry) {
                hitList.AddRange(SelectBodies(renderList, cursorRay));
            }

            // Transient geometry
            hitList.AddRange(SelectTransientGeometry(cursorRay));

            // Sketches
            hitList.AddRange(SelectSketches(renderList, cursorRay, sectionalViewPlane, windowSketchPlane));

            // Datums
            hitList.AddRange(SelectDatums(renderList, cursorRay, sectionalViewPlane, windowSketchPlane, param.SelectAnnotationsOnDatums, selectSymbolInserts));

            // SelectSketchCurveGroups returns a list that replaces hitList. It therefore sees the
            // section, body, transient, sketch and datum hits added above; the categories added
            // after this line do not pass through it.
            hitList = SelectSketchCurveGroups(hitList);

            // Attachment markers (eg, mass points, spot welds, etc)
            hitList.AddRange(SelectSpotWelds(renderList, cursorRay));

            hitList.AddRange(SelectFilletWelds(renderList, cursorRay));

            // Datum targets
            hitList.AddRange(SelectDatumTargets(renderList, cursorRay));

            // Sheet Metal Markers
            hitList.AddRange(SelectSheetMetalMarkers(renderList, cursorRay));

            // Sheet metal cross-breaks
            hitList.AddRange(SelectSheetMetalCrossBreaks(renderList, cursorRay));

            // Datum axes
            hitList.AddRange(SelectDatumAxes(transRootPartToWindow, cursorRay));

            // Misc
            if (renderList.miscCnt > 0) {
                hitList.AddRange(SelectMiscs(renderList, cursorRay));
            }

            // Coordinate systems
            if (renderList.coordSysCnt > 0) {
                hitList.AddRange(SelectCoordSys(renderList, cursorRay));
            }

            // Custom objects
            hitList.AddRange(SelectCustomObjects(renderList, cursorRay));

            // Extension objects
            hitList.AddRange(SelectExtensionObjects(renderList, cursorRay));

            // Implicit custom objects
            hitList.AddRange(SelectImplicitCustomObjects(cursorRay));

            // Blocking objects
            hitList.AddRange(SelectBlockingObjects(renderList, cursorRay));

            // Ref images
            hitList.AddRange(SelectRefImages(renderList, cursorRay));

            // Beams
            hitList.AddRange(SelectBeams(renderList, cursorRay));

            // Bolts
            hitList.AddRange(SelectBolts(renderList, cursorRay));

            // MELMEDEX mesh control
            if (melmedexMeshControlVisibility.ShowEdgeControls) {
                hitList.AddRange(SelectAnalysisMeshEdgeControls(renderList, cursorRay));
            }
            if (melmedexMeshControlVisibility.ShowFaceControls) {
                hitList.AddRange(SelectAnalysisMeshFaceControls(renderList, cursorRay));
            }
            if (melmedexMeshControlVisibility.ShowBoundaryLayersControls) {
                hitList.AddRange(SelectAnalysisMeshBoundaryLayersControls(renderList, cursorRay));
            }
            if (melmedexMeshControlVisibility.ShowFaceStyleControls) {
                hitList.AddRange(SelectAnalysisMeshMapMeshControls(renderList, cursorRay));
            }

            // Match contol regions
            if (melmedexMeshControlVisibility.ShowMatchControls) {
                hitList.AddRange(SelectAnalysisMatchControls(renderList, cursorRay));
            }

            // Boundary conditions.
            if (renderList.boundaryConditionCnt > 0) {
                hitList.AddRange(SelectBoundaryConditions(renderList, cursorRay));
            }

            if (renderList.specialResultsCalculationCnt > 0) {
                hitList.AddRange(SelectSpecialResultsCalculation(renderList, cursorRay));
            }
            if (renderList.srVisualizationToolDataCnt > 0) {
                hitList.AddRange(SelectSrVisualizationProxy(renderList, cursorRay));
            }

            if (hostWindow.ActivePhysicsRoot != null) {
                hitList.AddRange(SelectPhysicsConditions(renderList, cursorRay));
            }

            // Meshes
            SelectedByEvalType selectedMeshPoints;
            // TryGetValue leaves selectedMeshPoints null when no mesh points are selected. The
            // same value is passed to both mesh selectors.
            HostWindow.Selected.TryGetValue(typeof(MeshPoint), out selectedMeshPoints);

            if (param.ShouldSelectSectionEdges) hitList.AddRange(SelectMeshSections(renderList, cursorRay, selectedMeshPoints));
            if (param.CanSelect3DGeometry && param.CanSelectMeshes) hitList.AddRange(SelectMeshes(renderList, cursorRay, selectedMeshPoints));

            // Sheet metal text
            hitList.AddRange(SelectSheetMetalText(renderList, cursorRay));

            // Reference frames
            hitList.AddRange(SelectDatumReferenceFrames(renderList, cursorRay));

            // Feature
            hitList.AddRange(SelectFeatures(renderList, cursorRay));

            // Tracelines
            hitList.AddRange(SelectTracelines(renderList, cursorRay));

            // Sketch constraint
            if (renderList.allSketchConstraints != null && hostWindow.ShowSketchConstraintTips) {
                hitList.AddRange(SelectSketchConstraints(renderList, cursorRay));
            }


            return hitList;
        }

        #region ADD LOOPS
        /// <summary>
        /// Builds up to three candidate groups for the master edge: its tangent chain and the loops
        /// on sides 0 and 1. Each group with more than one edge becomes a LoopEdgesProxy hit at the
        /// same point and distance. The proxy is mapped to the matching occurrence when the picked
        /// edge is an occurrence.
        /// </summary>
        static void AddLoops(SelectionHitList hits, INominalEdge edge, Point3D point, double distanceAlong) {
            INominalEdge master = edge.GetMaster();
            var tangentChain = ConnectivityHelper.GetTangentChain(master);
            bool isLoop0;
            var loop0 = ConnectivityHelper.GetLoopEdges(master, 0, out isLoop0);
            bool isLoop1;
            var loop1 = ConnectivityHelper.GetLoopEdges(master, 1, out isLoop1);
            // When both sides form closed loops, side 1 is emptied so only one loop is offered.
            if (isLoop1 && isLoop0) {
                loop1.Clear();
            }
            // allLines stays true only when side 0 forms a loop and every edge of the tangent
            // chain is a line.
            bool allLines = isLoop0;
            if (allLines) {
                foreach (var neighbor in tangentChain) {
                    if (((IDesignEdge)neighbor).ModelerEdge.Type != EdgeType.Line) {
                        allLines = false;
                        break;
                    }
                }
            }
            // Since && binds tighter than ||, the swap runs when side 0 is a loop and either the
            // legacy check passes or the incubator option is on and the chain is not all lines.
            // The swap puts loop0 first in the output.
            if (isLoop0 && (LegacyBehavior.IsLegacy(1.314) || IncubatorOptions.SelectLaminarEdgeLoopsFirst && !allLines)) {
                var temp = tangentChain;
                tangentChain = loop0;
                loop0 = temp;
            }
            var occurrence = edge as INominalEdgeOcc;
            int i = 0;
            foreach (var collection in new ICollection<INominalEdge>[] { tangentChain, loop0, loop1 }) {
                // Groups of zero or one edge are skipped without advancing i, so proxy indices
                // stay contiguous. For example, a one-edge chain, a four-edge loop0 and a cleared
                // loop1 yield a single hit with index 0.
                if (collection.Count > 1) {
                    var loop = LoopEdgesProxy.Create(master, collection, i);
                    if (occurrence != null) {
                        loop = occurrence.GetEquivalentOccurrence(loop);
                    }
                    var hit = new SelectionHit(loop, point, distanceAlong);
                    hits.Add(hit);
                    i++;
                }
            }
        }
        #endregion ADD LOOPS

        #region ADD SKETCH CURVE RANGES
        void AddSketchCurveRanges(SelectionHitList hits, ISketchCurve seedSketchCurve, ISketchCurve refSketchCurve, Point3D point, double distanceAlong) {
            // Both curves are needed to form a route, so a null on either side adds nothing.
            if (seedSketchCurve == null)
                return;
            if (refSketchCurve == null)
                return;
            // Each route found from the seed curve to the reference curve, among curves in active
            // sketches, becomes one group hit around the reference curve. Route indices run 0, 1,
            // 2 in enumeration order.
            ICollection<ICollection<ISketchCurve>> result = SketchConnectivityHelper.GetAllRoutes(seedSketchCurve, refSketchCurve, HostWindow.RootContext.CurvesInActiveSketches);
            if (!result.Any())
                return;
            int routeIndex = 0;
            foreach (ICollection<ISketchCurve> segments in result) {
                SelectionHit selectionHit = new SelectionHit(SketchCurveGroupProxy.Create((ISegment)refSketchCurve, segments.Cast<ISegment>().ToList(), routeIndex++), point, distanceAlong);
                hits.Add(selectionHit);
            }
        }
        #endregion ADD SKETCH CURVE RANGES

        /// <summary>
        /// This is a lazy iterator, so no selection runs until the caller enumerates it. Each
        /// display's hits receive that display's parent evaluations before they are yielded.
        /// </summary>
        protected IEnumerable<SelectionHit> SelectFaceControlPoints(ICursorRay cursorRay) {
            foreach (var mapping in hostWindow.DemandFaceControlPointDisplays()) {
                foreach (var hit in mapping.Key.Select(cursorRay, true, true, this, GetCrossSize())) {
                    hit.AddParents(mapping.Value);
                    yield return hit;
                }
            }
        }

        protected void SelectSweepSketches(ICursorRay cursorRay, SelectionHitList listToFilter) {
            // evaluations gathers every evaluation tied to any sweep display, visible or not. It
            // drives the removal pass below. The plane is passed only while the section is shown.
            Set<IEvaluation> evaluations = new Set<IEvaluation>();
            var plane = HostWindow.ShowSection ? HostWindow.SectionPlane : null;

            foreach (var kvp in HostWindow.DemandSweepSketchDisplays()) {
                evaluations.AddRange(kvp.Value);
                // Each display is selected at most once: the first visible evaluation triggers
                // Select, and break stops the scan of that display's evaluations.
                foreach (var eval in kvp.Value) {
                    var transOcc = eval as ITransformOcc;

                    var nominalBody = eval.GetParentOrSelf<INominalBody>();
                    if (!AppearanceHelper.IsVisible(nominalBody, HostWindow.VisualOverrides))
                        continue;

                    // Evaluations whose root instance is a view on a hidden layer are skipped in
                    // the same way as hidden bodies.
                    if (transOcc != null && (transOcc.RootInstance is IAbstractView) && transOcc.RootInstance is IHasLayer &&
                        !AppearanceHelper.IsVisible((IHasLayer)transOcc.RootInstance, HostWindow.VisualOverrides)) {
                        continue;
                    }
                    listToFilter.AddRange(kvp.Key.Select(cursorRay, true, true, this, plane, false, GetCrossSize()));
                    break;
                }
            }
            // Hits on section curves whose section face is one of the sweep display evaluations
            // are removed. Removals go through the collection modifier because listToFilter is
            // being enumerated. Hits without an evaluation, a section curve or a face are kept.
            if (evaluations.Count > 0) {
                using (var modifier = CollectionHelper.GetModifier<SelectionHit>(listToFilter)) {
                    foreach (var item in listToFilter) {
                        var evaluation = item.TargetEvaluation;
                        if (evaluation == null)
                            continue;

                        var sectionCurve = evaluation.GetParentOrSelf<ISectionCurve>();
                        if (sectionCurve == null)
                            continue;

                        var sectionFace = sectionCurve.Face;
                        if (sectionFace == null)
                            continue;
                        if (evaluations.Contains(sectionFace)) {
                            modifier.Remove(item);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Whether cross sections should be selected from.
        /// </summary>
        public bool ShouldSelectSectionEdges {
            // Mirrors ActuallyShowBodyCrossSections, so section edges are selectable only while
            // sections are shown and not deferred.
            get {
                return ActuallyShowBodyCrossSections;
            }
        }

        protected SelectionHitList SelectSectionEdges(RenderList renderList, ICursorRay cursorRay) {
            SelectionHitList hits = new SelectionHitList();

            // Without a design section, or with no visible body sections in the cross-section
            // pass, the result is an empty list.
            IDesignSection designSection = HostWindow.DesignSection;
            if (designSection == null) {
                return hits;
            }

            Pair<RenderBodyItem, IBodySection>[] sectionData = renderList.GetVisibleBodySectionItems(designSection, RenderPasses.WindowCrossSection);
            if (sectionData == null || sectionData.Length < 1) {
                return hits;
            }
            for (int i = 0; i < sectionData.Length; i++) {
                RenderBodyItem item = sectionData[i].First;
                IDesignBody designBody = item.Body as IDesignBody;

                // Only design bodies that are not deleted and not excluded from hatching
                // contribute hits. Each of them is hit-tested through its own body section and
                // display.
                if (designBody == null) {
                    continue;
                }

                IBodySection bodySection = sectionData[i].Second;
                if (bodySection.ExcludeBodyFromHatching || designBody.IsDeleted) {
                    continue;
                }
                SelectionHitList bodyHits = bodySection.GetHitListOrNull(this, cursorRay, item.BodyDisplay);
                hits.AddRange(bodyHits);
            }

            return hits;
        }
        #endregion
    }
}
