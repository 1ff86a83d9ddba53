/*
 * Hit-tests the cursor ray against the objects in a render list and returns a SelectionHitList per
 * kind of object: analysis mesh controls, boundary and physics conditions, special results,
 * visualization proxies, sketches, beams, bolts and annotations. Most of these methods walk the
 * render list's part items, move the root cursor ray into each item's master space with
 * ComputeMasterRay or ComputeMasterTransform, test the master geometry there, and turn hits back
 * into occurrence or root space where needed. The transform locals in each method are passed by
 * reference to every item in turn, so what one item's computation leaves in them carries into the
 * next. VisitVisibleSketchDisplays is the shared walker for sketch displays, and UpdateHit
 * re-tests one earlier hit against a rebuilt master.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, System.IDisposable
    {
        /// <summary>
        /// Tests the faces and then the edges of every mesh boundary layers control against the
        /// cursor ray. Each face or edge hit records the control, the hit point and how far along
        /// the ray the point lies. When the owning part item has a non-empty path, both the
        /// visibility check and the hit are moved onto the matching occurrence.
        /// </summary>
        protected static SelectionHitList SelectAnalysisMeshBoundaryLayersControls(RenderList renderList, ICursorRay cursorRay)
        {
            // These transforms and the match view start as identity or null once per call and are
            // passed by reference to each item's ComputeMasterRay, so whatever one item leaves in
            // them is the starting value for the next item.
            var masterSketchOwnerParentTransform = Matrix.Identity;
            var masterSketchOwnerAbsoluteTransform = Matrix.Identity;

            IAbstractView masterMatchView = null;
            var masterMatchViewAbsoluteTransform = Matrix.Identity;
            var masterMatchViewLocalTransform = Matrix.Identity;

            CursorRay rootMeshRay = (CursorRay)cursorRay;
            IHasVisualOverride overrides = renderList.BuildData.overrides;
            SelectionHit hit;
            SelectionHitList hits = new SelectionHitList();

            foreach (RenderPartItem item in renderList.meshBoundaryLayersControlItems)
            {
                // An empty path means the controls belong directly to the root part; a non-empty
                // path means they sit inside an occurrence and need converting.
                bool hasPath = item.path.Length > 0;
                // The master ray is reset for each part item and computed lazily on its first
                // render item, so an item with no controls never pays for ComputeMasterRay, and
                // every control of one item shares a single ray.
                CursorRay masterMeshRay = null;
                foreach (MeshBoundaryLayersControlRenderItem renderItem in item.meshBoundaryLayersControls)
                {
                    if (masterMeshRay == null)
                    {
                        masterMeshRay = item.ComputeMasterRay(rootMeshRay, ref masterMatchViewAbsoluteTransform, ref masterMatchViewLocalTransform, ref masterSketchOwnerAbsoluteTransform, ref masterMatchView, ref masterSketchOwnerParentTransform);
                    }

                    // Visibility is cached per parent body and recomputed only when the parent
                    // changes between consecutive faces. Example: faces of bodies A, A, B, A give
                    // three IsVisible calls, not four.
                    bool visible = false;
                    INominalBody parentBody = null;

                    var control = renderItem.Control;

                    foreach (INominalFace face in control.Faces)
                    {
                        if (!ReferenceEquals(parentBody, face.Parent))
                        {
                            parentBody = face.Parent;
                            if (hasPath)
                            {
                                visible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(item.path, parentBody), overrides);
                            }
                            else
                            {
                                visible = AppearanceHelper.IsVisible(parentBody, overrides);
                            }
                        }

                        // A face is only hit-tested while its body is visible; the hit radius
                        // comes from the master ray so that the tolerance matches the ray it is
                        // tested with.
                        if (visible && NominalHelper.HitTest(face, masterMeshRay.Ray, masterMeshRay.HitRadius, out Point3D hitPoint))
                        {
                            // The projection parameter along the ray gives the hit's distance, so
                            // points further along the ray get larger values.
                            double distance = masterMeshRay.Ray.ProjectPoint(hitPoint).Param;
                            hit = new SelectionHit(control, hitPoint, distance);
                            if (hasPath)
                            {
                                // The hit was found in master space; converting it with the item's
                                // path and transform gives a hit on the occurrence the user sees.
                                hit = hit.ConvertToOccurrenceHit(item.path, item.Transform);
                            }

                            hits.Add(hit);
                        }
                    }

                    // Resetting the cached parent forces the first edge to compute visibility
                    // afresh instead of reusing the value left by the last face.
                    parentBody = null;

                    foreach (INominalEdge edge in control.Edges)
                    {
                        if (!ReferenceEquals(parentBody, edge.Parent))
                        {
                            parentBody = edge.Parent;
                            if (hasPath)
                            {
                                visible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(item.path, parentBody), overrides);
                            }
                            else
                            {
                                visible = AppearanceHelper.IsVisible(parentBody, overrides);
                            }
                        }

                        if (visible && NominalHelper.HitTest(edge, masterMeshRay.Ray, masterMeshRay.HitRadius, out Point3D hitPoint))
                        {
                            double distance = masterMeshRay.Ray.ProjectPoint(hitPoint).Param;
                            hit = new SelectionHit(control, hitPoint, distance);
                            if (hasPath)
                            {
                                hit = hit.ConvertToOccurrenceHit(item.path, item.Transform);
                            }

                            hits.Add(hit);
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Same pattern as the boundary layers method, but for mesh match controls, testing their
        /// Faces and then their LowFaces; no edges are tested.
        /// </summary>
        protected static SelectionHitList SelectAnalysisMatchControls(RenderList renderList, ICursorRay cursorRay)
        {
            var masterSketchOwnerParentTransform = Matrix.Identity;
            var masterSketchOwnerAbsoluteTransform = Matrix.Identity;

            IAbstractView masterMatchView = null;
            var masterMatchViewAbsoluteTransform = Matrix.Identity;
            var masterMatchViewLocalTransform = Matrix.Identity;

            CursorRay rootMeshRay = (CursorRay)cursorRay;
            IHasVisualOverride overrides = renderList.BuildData.overrides;
            SelectionHit hit;
            SelectionHitList hits = new SelectionHitList();

            foreach (RenderPartItem item in renderList.meshMatchControlItems)
            {
                bool hasPath = item.path.Length > 0;
                CursorRay masterMeshRay = null;
                foreach (MeshMatchControlRenderItem renderItem in item.meshMatchControls)
                {
                    if (masterMeshRay == null)
                    {
                        masterMeshRay = item.ComputeMasterRay(rootMeshRay, ref masterMatchViewAbsoluteTransform, ref masterMatchViewLocalTransform, ref masterSketchOwnerAbsoluteTransform, ref masterMatchView, ref masterSketchOwnerParentTransform);
                    }

                    bool visible = false;
                    INominalBody parentBody = null;

                    var control = renderItem.Control;

                    foreach (INominalFace face in control.Faces)
                    {
                        if (!ReferenceEquals(parentBody, face.Parent))
                        {
                            parentBody = face.Parent;
                            if (hasPath)
                            {
                                visible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(item.path, parentBody), overrides);
                            }
                            else
                            {
                                visible = AppearanceHelper.IsVisible(parentBody, overrides);
                            }
                        }

                        if (visible && NominalHelper.HitTest(face, masterMeshRay.Ray, masterMeshRay.HitRadius, out Point3D hitPoint))
                        {
                            double distance = masterMeshRay.Ray.ProjectPoint(hitPoint).Param;
                            hit = new SelectionHit(control, hitPoint, distance);
                            if (hasPath)
                            {
                                hit = hit.ConvertToOccurrenceHit(item.path, item.Transform);
                            }

                            hits.Add(hit);
                        }
                    }

                    // parentBody is not cleared before this loop, so if the first low face has the
                    // same parent as the last face tested above, that face's visibility result is
                    // reused without another IsVisible call.
                    foreach (INominalFace face in control.LowFaces)
                    {
                        if (!ReferenceEquals(parentBody, face.Parent))
                        {
                            parentBody = face.Parent;
                            if (hasPath)
                            {
                                visible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(item.path, parentBody), overrides);
                            }
                            else
                            {
                                visible = AppearanceHelper.IsVisible(parentBody, overrides);
                            }
                        }

                        if (visible && NominalHelper.HitTest(face, masterMeshRay.Ray, masterMeshRay.HitRadius, out Point3D hitPoint))
                        {
                            double distance = masterMeshRay.Ray.ProjectPoint(hitPoint).Param;
                            hit = new SelectionHit(control, hitPoint, distance);
                            if (hasPath)
                            {
                                hit = hit.ConvertToOccurrenceHit(item.path, item.Transform);
                            }

                            hits.Add(hit);
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Same pattern again for mesh face style controls, testing only their Faces. The hit list
        /// is empty when the render list holds no such items.
        /// </summary>
        protected static SelectionHitList SelectAnalysisMeshMapMeshControls(RenderList renderList, ICursorRay cursorRay)
        {
            var masterSketchOwnerParentTransform = Matrix.Identity;
            var masterSketchOwnerAbsoluteTransform = Matrix.Identity;

            IAbstractView masterMatchView = null;
            var masterMatchViewAbsoluteTransform = Matrix.Identity;
            var masterMatchViewLocalTransform = Matrix.Identity;

            CursorRay rootMeshRay = (CursorRay)cursorRay;
            IHasVisualOverride overrides = renderList.BuildData.overrides;
            SelectionHit hit;
            SelectionHitList hits = new SelectionHitList();

            foreach (RenderPartItem item in renderList.meshFaceStyleControlItems)
            {
                bool hasPath = item.path.Length > 0;
                CursorRay masterMeshRay = null;
                foreach (MeshFaceStyleControlRenderItem renderItem in item.meshFaceStyleControls)
                {
                    if (masterMeshRay == null)
                    {
                        masterMeshRay = item.ComputeMasterRay(rootMeshRay, ref masterMatchViewAbsoluteTransform, ref masterMatchViewLocalTransform, ref masterSketchOwnerAbsoluteTransform, ref masterMatchView, ref masterSketchOwnerParentTransform);
                    }

                    bool visible = false;
                    INominalBody parentBody = null;

                    var control = renderItem.Control;

                    foreach (INominalFace face in control.Faces)
                    {
                        if (!ReferenceEquals(parentBody, face.Parent))
                        {
                            parentBody = face.Parent;
                            if (hasPath)
                            {
                                visible = AppearanceHelper.IsVisible(Occurrence.GetEquivalentOccurrence(item.path, parentBody), overrides);
                            }
                            else
                            {
                                visible = AppearanceHelper.IsVisible(parentBody, overrides);
                            }
                        }

                        if (visible && NominalHelper.HitTest(face, masterMeshRay.Ray, masterMeshRay.HitRadius, out Point3D hitPoint))
                        {
                            double distance = masterMeshRay.Ray.ProjectPoint(hitPoint).Param;
                            hit = new SelectionHit(control, hitPoint, distance);
                            if (hasPath)
                            {
                                hit = hit.ConvertToOccurrenceHit(item.path, item.Transform);
                            }

                            hits.Add(hit);
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Asks each boundary condition render item for its own selection hit and collects the
        /// non-null results.
        /// </summary>
        internal SelectionHitList SelectBoundaryConditions(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList hits = new SelectionHitList();

            // When the host window is not drawing boundary conditions nothing can be picked, so
            // the empty list is returned before any test.
            if (!this.HostWindow.DrawBoundaryConditions)
            {
                return hits;
            }

            foreach (RenderPartItem item in renderList.boundaryConditionItems)
            {
                foreach (BoundaryConditionRenderItem renderItem in item.boundaryConditions)
                {
                    // The static helper gets the scene itself as well as the ray; the hit is built
                    // from the boundary condition object rather than from the render item.
                    var currentHit = BoundaryConditionRenderItem.GetSelectionHit(renderItem.BoundaryCondition, this, cursorRay);
                    if (currentHit != null)
                    {
                        hits.Add(currentHit);
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Collects hits on visible special results calculation render items through the
        /// draw-methods extension registered for ISpecialResultsCalculation. The extension is
        /// looked up once per call and reused for every item; null hits are skipped.
        /// </summary>
        protected SelectionHitList SelectSpecialResultsCalculation(RenderList renderList, ICursorRay cursorRay)
        {
            IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(typeof(ISpecialResultsCalculation));
            SelectionHitList hits = new SelectionHitList();

            foreach (RenderPartItem item in renderList.specialResultsCalculationItems)
            {
                foreach (SpecialResultsCalculationRenderItem renderItem in item.specialResultsCalculation)
                {
                    // Only items whose IsVisible compares equal to true are tested; any other
                    // value skips the item.
                    if (renderItem.IsVisible == true)
                    {
                        var currentHit = drawMethods.GetSelectionHit(renderItem.SrCalculation, cursorRay);
                        if (currentHit != null)
                        {
                            hits.Add(currentHit);
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Collects hits on physics conditions in two passes: active contact markers first, then
        /// the anchor markers of screen-placed physics conditions. Nothing is tested when the host
        /// window's physics root item is empty.
        /// </summary>
        internal SelectionHitList SelectPhysicsConditions(RenderList renderList, ICursorRay cursorRay)
        {
            SelectionHitList hits = new SelectionHitList();

            PhysicsRootItem rootItem = this.hostWindow.PhysicsRootItem;
            if (!rootItem.IsEmpty)
            {
                // The automatic-contact flag decides both which contact groups are testable and
                // whether the anchor pass runs at all.
                bool automaticContact = this.hostWindow.IsDiscoSetupAutomaticContact;
                // Contact markers are only tested when the active contacts collection exists and
                // the host window shows the markers.
                if (rootItem.activeContacts != null && this.hostWindow.ShowActiveContactsMarkers)
                {
                    foreach (KeyValuePair<IPhysicsConditionDisplay, PhysicsContactRenderItem[]> extension in rootItem.activeContacts)
                    {
                        // A contact group is testable when its display is in DiscoPreview edit
                        // mode while automatic contact is on, or when IsContactParentSelected
                        // reports its parent as selected.
                        if ((extension.Key.EditMode == EditMode.DiscoPreview && automaticContact) || IsContactParentSelected(extension.Key))
                        {
                            foreach (PhysicsContactRenderItem renderItem in extension.Value)
                            {
                                if (renderItem.Visible)
                                {
                                    SelectionHit currentHit = GetPhysicsSelectionHit(renderItem.Display, cursorRay);
                                    // Misses come back as SelectionHit.Empty rather than null, so
                                    // that value is compared against before adding.
                                    if (currentHit != SelectionHit.Empty)
                                    {
                                        hits.Add(currentHit);
                                    }
                                }
                            }
                        }
                    }
                }

                // Anchor markers are only tested when automatic contact is off.
                if (!automaticContact)
                {
                    // The graphics layout is brought up to date first so that
                    // screenPhysicsConditions and the index stored for each entry match what is
                    // drawn.
                    CheckUpdatePhysicsGraphicsLayout();

                    // selection test for the anchor markers
                    if (this.screenPhysicsConditions?.Count > 0)
                    {
                        bool showArrows = this.hostWindow.ShowPhysicsConditionsArrows;
                        bool showAnchors = this.hostWindow.ShowPhysicsConditionsAnchors;

                        // The current selection of physics conditions is only looked up when
                        // arrows are hidden, because with arrows shown every condition is treated
                        // as mandatory anyway.
                        SelectedByEvalType selectedPhysicsConditions = null;
                        if (!showArrows)
                        {
                            this.hostWindow.Selected.TryGetValue(PhysicsConditionRenderItem.type, out selectedPhysicsConditions);
                        }

                        foreach (var keyValuePair in this.screenPhysicsConditions)
                        {
                            IPhysicsConditionDisplay display = (IPhysicsConditionDisplay)keyValuePair.Key;
                            // A condition is mandatory when arrows are shown or when it is already
                            // in the selection. Example: with arrows hidden and only display D
                            // selected, D is tested as mandatory and the others are not.
                            bool mandatory = showArrows || (selectedPhysicsConditions != null && selectedPhysicsConditions.ContainsKey(display));

                            // The stored index, the scene and the show-anchors and mandatory flags
                            // are passed so the helper can test the marker in its on-screen
                            // layout.
                            SelectionHit currentAnchorHit = PhysicsConditionRenderItem.GetSelectionHit(display, keyValuePair.Value.index, this, cursorRay, showAnchors, mandatory);
                            if (currentAnchorHit != SelectionHit.Empty)
                            {
                                hits.Add(currentAnchorHit);
                            }
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Same pattern as the special results method, using the draw-methods extension for
        /// ISrVisualizationToolData and each visible item's toolData.
        /// </summary>
        protected SelectionHitList SelectSrVisualizationProxy(RenderList renderList, ICursorRay cursorRay)
        {
            IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(typeof(ISrVisualizationToolData));
            SelectionHitList hits = new SelectionHitList();

            foreach (RenderPartItem item in renderList.srVisualizationToolDataItems)
            {
                foreach (SrVisualizationToolDataRenderItem renderItem in item.srVisualizationToolData)
                {
                    if (renderItem.IsVisible == true)
                    {
                        var currentHit = drawMethods.GetSelectionHit(renderItem.toolData, cursorRay);
                        if (currentHit != null)
                        {
                            hits.Add(currentHit);
                        }
                    }
                }
            }

            return hits;
        }

        /// <summary>
        /// Collects hits on visible part sketches, then, when Shift is held without Alt, adds range
        /// hits from the stored range-selection start to the first sketch curve hit.
        /// </summary>
        protected SelectionHitList SelectSketches(RenderList renderList, ICursorRay cursorRay, IPlane sectionalViewPlane, IPlane windowSketchPlane)
        {
            SelectionHitList hits = new SelectionHitList();

            CursorRay rootPartRay = (CursorRay)cursorRay;

            // The master ray is cached across callbacks and rebuilt only when a different
            // transform instance arrives. The walker passes one transform object to all sketches
            // of a part item, so those sketches share a single transformed ray.
            Matrix lastTransformToMaster = null;
            CursorRay masterRay = null;

            // The off-plane construction curve setting is read once from the window's detail
            // settings, not once per sketch.
            bool showConstructionCurvesOffPlane = ((IUserDetailSettings)DetailSettingsHelper.GetSettings(HostWindow.Object)).ShowConstructionCurvesOffPlane;

            // Only part sketches are visited: layout datum sketches are off, and forceAll is off,
            // so sketches with no visible curves are skipped.
            VisitVisibleSketchDisplays(HostWindow, renderList, true, false, false, sectionalViewPlane, windowSketchPlane,
                (item, sketchItem, transformToMaster, masterSectionalViewPlane, masterSketchPlane) =>
            {
                if (masterRay == null || lastTransformToMaster == null || !ReferenceEquals(transformToMaster, lastTransformToMaster))
                {
                    masterRay = transformToMaster * rootPartRay;
                    lastTransformToMaster = transformToMaster;
                }

                // The sketch plane passed on is the window plane already moved into master space
                // by the walker; item.path and item.transform let the sketch return hits on the
                // occurrence.
                hits.AddRange(sketchItem.Select(masterRay, item.path, item.transform, HostWindow.ShowLayoutCurves, showConstructionCurvesOffPlane, masterSketchPlane, false, this, GetCrossSize()));
            });

            if (ModifierKeyHelper.IsPressed(Keys.Shift) && !ModifierKeyHelper.IsPressed(Keys.Alt))
            {
                SelectionHitList loopSelections = new SelectionHitList();

                // isFirstHit only turns false at the first hit on a sketch curve, so earlier
                // non-curve hits are passed over and later curve hits are ignored; at most one
                // range is added.
                bool isFirstHit = true;

                if (!SelectionHitList.IsEmptyList(hits))
                {
                    foreach (SelectionHit hit in hits)
                    {
                        if (isFirstHit)
                        {
                            if (hit.TargetEvaluation is ISketchCurve nextCurve)
                            {
                                isFirstHit = false;
                                SelectionPoint startPoint = this.HostWindow.LoopSelectionState.RangeSelectionStart;

                                // A range is only built when the stored start exists, has not been
                                // deleted and is itself on a sketch curve.
                                if (!startPoint.IsEmpty && !startPoint.IsDeleted && startPoint.Target is ISketchCurve currentCurve)
                                {
                                    // The new hit's point and distance along the ray are passed as
                                    // the end of the range.
                                    AddSketchCurveRanges(loopSelections, currentCurve, nextCurve, hit.ApproximatePoint, hit.DistanceAlong);
                                }
                            }
                        }
                    }
                }

                if (!SelectionHitList.IsEmptyList(loopSelections))
                {
                    // The range hits are appended after the ordinary hits, so the direct hit keeps
                    // its place in the list.
                    hits.AddRange(loopSelections);
                }
            }

            return hits;
        }

        /// <summary>
        /// Replaces hits on curves that belong to a curve group with a single hit on the group.
        /// Example: hits on c1 and c2 of group G and on c3 with no group become a hit on G at c1's
        /// point and distance, followed by the hit on c3.
        /// </summary>
        private SelectionHitList SelectSketchCurveGroups(SelectionHitList hits)
        {
            while (true)
            {
                // With curve groups turned off, or an empty list, the same list instance is
                // returned unchanged; the loop body returns on its first pass either way.
                if (!OblaLio.IncubatorOptions.CurveGroups || SelectionHitList.IsEmptyList(hits))
                {
                    return hits;
                }

                SelectionHitList result = new SelectionHitList();
                // Tracks groups already added so that a later curve of the same group adds
                // nothing.
                Set<ISketchCurveGroup> overrideGroups = new Set<ISketchCurveGroup>();

                foreach (SelectionHit hit in hits)
                {
                    if (hit.TargetEvaluation is ISketchCurve curve)
                    {
                        if (SketchCurveGroup.GetSketchCurveGroup(curve) is ISketchCurveGroup g)
                        {
                            // don't put the same group in the hit list twice - we don't check equality of the hits because they could have different points
                            if (overrideGroups.Contains(g))
                            {
                                continue;
                            }
                            else
                            {
                                result.Add(new SelectionHit(g, hit.ApproximatePoint, hit.DistanceAlong));

                                overrideGroups.Add(g);
                                continue;
                            }
                        }
                    }
                    // Hits that are not on a curve, or on a curve with no group, are kept as they
                    // are and in their original order.
                    result.Add(hit);
                }

                return result;
            }
        }

        /// <summary>
        /// Walks part sketches and then layout datum sketches in the render list and calls the
        /// method for each one to be shown. For each part item it computes the master transform and
        /// gives the callback the section and sketch planes moved into that item's master space.
        /// </summary>
        public static void VisitVisibleSketchDisplays(IHostWindow window, RenderList renderList, bool visitPartSketches, bool visitLayoutDatumSketches, bool forceAll,
                                                        IPlane sectionalViewPlane, IPlane windowSketchPlane, VisibleSketchDisplayMethod method)
        {
            while (true)
            {
                // These transforms and the match view start as identity or null once per call and
                // are passed by reference to every item, so each item's ComputeMasterTransform
                // starts from what the previous one left.
                Matrix transformToMaster = Matrix.Identity;
                Matrix masterTransform = Matrix.Identity;
                Matrix masterTransformInverse = Matrix.Identity;
                IAbstractView masterMatchView = null;
                Matrix masterMatchViewTransform = Matrix.Identity;

                if (visitPartSketches)
                {
                    foreach (RenderPartItem partItem in renderList.sketchItems)
                    {
                        partItem.ComputeMasterTransform(ref masterTransform, ref masterTransformInverse, ref transformToMaster, ref masterMatchView, ref masterMatchViewTransform);

                        // A null plane stays null; otherwise a transformed copy is made, so the
                        // caller's plane is not passed on in root space.
                        var masterSectionalViewPlane = sectionalViewPlane == null ? null : sectionalViewPlane.CreateTransformedCopy(transformToMaster);
                        var masterSketchPlane = windowSketchPlane == null ? null : windowSketchPlane.CreateTransformedCopy(transformToMaster);

                        foreach (RenderSketchItem sketchItem in partItem.sketches)
                        {
                            // forceAll visits every sketch; otherwise only sketches that report
                            // visible curves under the window's layout curve setting are visited.
                            if (forceAll || sketchItem.AnyCurvesVisible(window.ShowLayoutCurves))
                            {
                                method(partItem, sketchItem, transformToMaster, masterSectionalViewPlane, masterSketchPlane);
                            }
                        }
                    }
                }

                if (visitLayoutDatumSketches)
                {
                    foreach (RenderPartItem datumItem in renderList.datumItems)
                    {
                        datumItem.ComputeMasterTransform(ref masterTransform, ref masterTransformInverse, ref transformToMaster, ref masterMatchView, ref masterMatchViewTransform);

                        var masterSectionalViewPlane = (sectionalViewPlane == null) ? null : sectionalViewPlane.CreateTransformedCopy(transformToMaster);
                        var masterSketchPlane = (windowSketchPlane == null) ? null : windowSketchPlane.CreateTransformedCopy(transformToMaster);

                        foreach (RenderDatumItem datum in datumItem.datums)
                        {
                            // For datums, forceAll only counts when the datum has a sketch item;
                            // without forceAll the datum's own visible-curve check decides.
                            if ((forceAll && datum.sketchItem != null) || datum.AnySketchCurvesVisible(window.ShowLayoutCurves))
                            {
                                method(datumItem, datum.sketchItem, transformToMaster, masterSectionalViewPlane, masterSketchPlane);
                            }
                        }
                    }
                }

                // The loop body returns on its first pass.
                return;
            }
        }

        /// <summary>
        /// Hit-tests annotations through the root part's annotation display, returning
        /// GetHitListOrNull's result as-is when a display exists and a new empty list when it does
        /// not.
        /// </summary>
        protected virtual SelectionHitList SelectAnnotation(IPart rootPart, IPart currentPart, ICursorRay cursorRay)
        {
            AnnotationDisplay annotationDisplay = GetAnnotationDisplay(rootPart);
            if (annotationDisplay != null)
            {
                return annotationDisplay.GetHitListOrNull(this, cursorRay);
            }

            return new SelectionHitList();
        }

        /// <summary>
        /// Tests visible beams that are not sketch curves: first each beam's beam points, then its
        /// wire polyline. Nothing is tested when the render list's visible beam count is zero.
        /// </summary>
        private SelectionHitList SelectBeams(RenderList renderList, ICursorRay cursorRay)
        {
            while (true)
            {
                SelectionHitList hits = new SelectionHitList();

                if (renderList.visibleBeamCnt > 0)
                {
                    var rootTransformToMaster = Matrix.Identity;
                    var masterSketchOwnerParentTransform = Matrix.Identity;

                    IAbstractView masterMatchView = null;
                    var masterMatchViewAbsoluteTransform = Matrix.Identity;
                    var masterMatchViewLocalTransform = Matrix.Identity;

                    CursorRay rootPartRay = (CursorRay)cursorRay;
                    CursorRay masterRay = null;

                    // The master ray is rebuilt only when the owning part item changes between
                    // consecutive beams, so runs of beams from one item share a single ray
                    // computation.
                    RenderPartItem lastItem = null;
                    Point3D apprPnt = Point3D.Origin;

                    foreach (RenderBeamItem ri_beam in renderList.visibleBeamItems)
                    {
                        // Beams flagged as sketch curves are skipped here.
                        if (!ri_beam.isSketchCurve)
                        {
                            if (!ReferenceEquals(lastItem, ri_beam.item))
                            {
                                lastItem = ri_beam.item;
                                masterRay = lastItem.ComputeMasterRay(rootPartRay, ref rootTransformToMaster, ref masterMatchViewLocalTransform, ref masterMatchViewAbsoluteTransform, ref masterMatchView, ref masterSketchOwnerParentTransform);
                            }

                            foreach (IBeamPoint bp in ri_beam.beam.GetChildren<IBeamPoint>())
                            {
                                if (bp != null)
                                {
                                    // Beam points are tested with the master ray moved by
                                    // rootTransformToMaster; null hits and empty hits are dropped.
                                    SelectionHit sel = BeamPointDrawMethods.Instance.GetSelectionHit(bp, rootTransformToMaster * masterRay);
                                    if (sel != null && !sel.IsEmpty)
                                    {
                                        hits.Add(sel);
                                    }
                                }
                            }

                            if (ri_beam.display.wire != null)
                            {
                                // The wire is tested against the master ray; on a hit both the
                                // approximate point and the ray are moved by rootTransformToMaster
                                // before the hit is built.
                                if (OblaLio.UserInterface.CursorRay.IsSelectPolyline(masterRay, ri_beam.display.wire, out apprPnt))
                                {
                                    SelectionHit hit = new SelectionHit(ri_beam.beam, rootTransformToMaster * apprPnt,
                                                                        masterRay.Ray.CreateTransformedCopy(rootTransformToMaster));
                                    hits.Add(hit);
                                }
                            }
                        }
                    }
                }

                return hits;
            }
        }


        /// <summary>
        /// Tests visible bolts against the polylines built for each bolt's current properties and
        /// bolt graphics settings, recording at most one hit per bolt.
        /// </summary>
        private SelectionHitList SelectBolts(RenderList renderList, ICursorRay cursorRay)
        {
            while (true)
            {
                SelectionHitList hits = new SelectionHitList();

                if (renderList.visibleBoltCnt > 0)
                {
                    var rootTransformToMaster = Matrix.Identity;
                    var masterSketchOwnerParentTransform = Matrix.Identity;
                    IAbstractView masterMatchView = null;

                    var masterMatchViewAbsoluteTransform = Matrix.Identity;
                    var masterMatchViewLocalTransform = Matrix.Identity;

                    CursorRay rootPartRay = (CursorRay)cursorRay;
                    CursorRay masterRay = null;

                    RenderPartItem lastItem = null;
                    Point3D apprPnt;

                    foreach (RenderBoltItem ri_bolt in renderList.visibleBoltItems)
                    {
                        // As with beams, the master ray is recomputed only when the owning part
                        // item changes between consecutive bolts.
                        if (!ReferenceEquals(lastItem, ri_bolt.item))
                        {
                            lastItem = ri_bolt.item;
                            masterRay = lastItem.ComputeMasterRay(rootPartRay, ref rootTransformToMaster, ref masterMatchViewLocalTransform, ref masterMatchViewAbsoluteTransform, ref masterMatchView, ref masterSketchOwnerParentTransform);
                        }

                        // The polylines are rebuilt on every call; a null result means the bolt
                        // has nothing to test.
                        IList<Point3D[]> polyLine = CreateBoltPolyLines(ri_bolt.bolt, ri_bolt.bolt.GetProperties(), this.HostWindow.BoltGraphics, false);
                        if (polyLine != null)
                        {
                            foreach (var line in polyLine)
                            {
                                // The tolerance is twice the cursor ray's hit radius.
                                if (OblaLio.UserInterface.CursorRay.IsSelectPolyline(masterRay, cursorRay.HitRadius * 2, line, out apprPnt))
                                {
                                    SelectionHit hit = new SelectionHit(ri_bolt.bolt, rootTransformToMaster * apprPnt,
                                                                        masterRay.Ray.CreateTransformedCopy(rootTransformToMaster));

                                    hits.Add(hit);
                                    // Stopping at the first polyline hit keeps each bolt to one
                                    // hit even when several of its lines lie under the cursor.
                                    break;
                                }
                            }
                        }
                    }
                }
                return hits;
            }
        }

        /// <summary>
        /// True when the ValdanoMark incubator option is set or no section is shown. With a section
        /// shown it depends on whether Face3d custom selection is allowed, and any result other
        /// than true counts as false.
        /// </summary>
        public bool CanSelect3DGeometry
        {
            get
            {
                if (OblaLio.IncubatorOptions.ValdanoMark)
                {
                    return true;
                }

                if (((IHasSectionSiteReadOnly)HostWindow).ShowSection)
                {
                    return this.IsSelectionAllowed(CustomSelectionType.Face3d) == true;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Reads and writes pass straight through to the host window, which holds the value.
        /// </summary>
        public bool CanHitTestDatumInterior
        {
            get
            {
                return this.HostWindow.CanHitTestDatumInterior;
            }
            set
            {
                this.HostWindow.CanHitTestDatumInterior = value;
            }
        }
        /// <summary>
        /// Called when a control is rebuilt.
        /// </summary>
        /// <param name="currentHit">The old hit.</param>
        /// <param name="cursorRay">The current ray.</param>
        /// <returns>The new hit, or <see cref="SelectionHit.Empty"/> if there is no valid hit.</returns>
        public SelectionHit UpdateHit(SelectionHit currentHit, ICursorRay cursorRay)
        {
            // For an occurrence target, TransformFromMaster maps master to local, so its inverse
            // moves the cursor ray into master space before testing. A target that is not an
            // occurrence uses identity both ways and is tested as given. The loop body returns on
            // its first pass.
            while (true)
            {
                // if we're working with an occurrence then transform appropriately and test against the master
                IEvaluation target = currentHit.TargetEvaluation;
                ITransformOcc transformOcc = target as ITransformOcc;

                var transformToLocal = transformOcc == null ? Matrix.Identity : transformOcc.TransformFromMaster;
                if (transformOcc != null)
                {
                    target = transformOcc.Master;
                }

                var transform = transformToLocal.Inverse;
                CursorRay ray = (CursorRay)cursorRay;
                CursorRay transformedRay = transform * ray;

                // The seed hit is the old hit moved into master space against the master target;
                // UpdateMasterHit receives it together with the transformed ray and returns the
                // target to use through its out parameter.
                SelectionHit masterHit = new SelectionHit(currentHit, transform, target);
                masterHit = UpdateMasterHit(currentHit, masterHit, transformedRay, transform, out target);
                // A null target or an empty hit means the rebuilt control no longer lies under the
                // cursor.
                if (masterHit.TargetEvaluation == null || masterHit.IsEmpty)
                {
                    return SelectionHit.Empty;
                }

                // convert back to local space
                return new SelectionHit(masterHit, transformToLocal, target);
            }
        }
    }
}
