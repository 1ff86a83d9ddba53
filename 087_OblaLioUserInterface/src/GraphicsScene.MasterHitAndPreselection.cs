/*
 * Hit-testing for the graphics scene: re-evaluating a selection hit against a cursor ray, stepping
 * the preselection through the ordered hit list, finding the model face under a note, and testing
 * the coordinate-system gizmo and the zoom and size legend overlays. UpdateMasterHit picks a
 * handler by the kind of the master hit's target. Most handlers return a new SelectionHit that
 * keeps the master hit's target but takes the point and distance the handler recomputed.
 * StepThroughPreselection reads CurrentHitList and the root context's preselection, then writes
 * the chosen hit back through HostWindow.SetPreselection. HitTestCoordSysDlg swaps the scene's
 * camera and projection fields for a fixed normalized setup, runs its tests and restores them; the
 * legend tests first refresh their layout when flagged, then compare the point with stored bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Frame = OblaLio.Geometry.Frame;
using Interval = OblaLio.Geometry.Interval;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;
using Point3D = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider,
      ICustomSelection
    {

        /// <summary>
        /// Target kinds are tried in a fixed order, and the first branch that produces a result
        /// decides it: datums and sketch items first, then anything owned by a design body, then
        /// generic selectables and special kinds, then components, and finally the draw-method
        /// extension. A returned SelectionHit.Empty means the master item is no longer hit along
        /// masterRay. Datum and reference-image handlers get the inverse of transToMaster, while
        /// UpdateSketchHit gets it unchanged. targetEval always leaves holding currentHit's
        /// evaluation, except in the mesh-point branch, which replaces it.
        /// </summary>
        SelectionHit UpdateMasterHit(SelectionHit currentHit, SelectionHit masterHit, CursorRay masterRay, Matrix transToMaster, out IEvaluation targetEval)
        {
            // update for next selection in floating item.
            while (true)
            {
                // Assigned before any branch so that every return path leaves the out parameter
                // defined.
                targetEval = currentHit.TargetEvaluation;

                // The cast below requires every IDatum that reaches this point to also be an
                // IDatumPlanarBase; any other datum makes it throw an InvalidCastException.
                if (masterHit.TargetEvaluation is IDatum)
                {
                    // For the moment we only do this for layers, but it could be done more generally.
                    IDatumPlanarBase datum = (IDatumPlanarBase)masterHit.TargetEvaluation;
                    // DemandDatumDisplay supplies the display object for the datum, and that
                    // display recomputes the hit in its own terms.
                    DatumDisplay layerDisplay = DemandDatumDisplay(datum);
                    return layerDisplay.UpdateHit(this, currentHit, masterHit, masterRay, transToMaster.Inverse);
                } else if (LegacyBehavior.IsCurrent(1.189) && masterHit.TargetEvaluation is IDatumLine)
                {
                    var dl = (IDatumLine)masterHit.TargetEvaluation;
                    var dd = DemandDatumDisplay(dl);
                    return dd.UpdateHit(this, currentHit, masterHit, masterRay, transToMaster.Inverse);
                } else if (LegacyBehavior.IsCurrent(1.189) && masterHit.TargetEvaluation is IDatumPoint)
                {
                    var dp = (IDatumPoint)masterHit.TargetEvaluation;
                    var dd = DemandDatumDisplay(dp);
                    return dd.UpdateHit(this, currentHit, masterHit, masterRay, transToMaster.Inverse);
                }

                else if (currentHit.TargetEvaluation is ISketchCurve)
                {
                    return UpdateSketchHit((ISketchCurve)currentHit.TargetEvaluation, masterHit, masterRay, transToMaster);
                } else if (masterHit.TargetEvaluation is ISketchCurveGroupProxy)
                {
                    var pciProxy = (ISketchCurveGroupProxy)masterHit.TargetEvaluation;
                    if (pciProxy.Parent is ISketchCurve)
                    {
                        var sc = (ISketchCurve)pciProxy.Parent;
                        var child = new SelectionHit(sc, masterHit.ApproximatePoint, masterHit.DistanceAlong);
                        child = UpdateSketchHit(sc, child, masterRay, transToMaster);
                        if (!child.IsEmpty)
                            return new SelectionHit(masterHit, child.ApproximatePoint, child.DistanceAlong);
                    }
                }


                // GetParentOrSelf finds the owning design body, so faces, edges and other items
                // inside a body are all handled by that body's display object.
                IDesignBody body = masterHit.TargetEvaluation.GetParentOrSelf<IDesignBody>();

                if (body != null)
                {
                    ISelectable selectable = GraphicsSceneContext.GetBodyDisplay(body);

                    // A loop-edges proxy is tested through its parent: the proxy's parent is
                    // hit-tested, and if that succeeds the resulting point is put into a hit that
                    // still names the proxy.
                    var loopEdgesProxy = masterHit.TargetEvaluation as ILoopEdgesProxy;
                    if (loopEdgesProxy != null)
                    {
                        // take the equivalent of the hit on the edges proxy, and put that instead of the proxy 
                        // in the selection hit
                        var cHit = new SelectionHit(loopEdgesProxy.Parent, masterHit.ApproximatePoint, masterHit.DistanceAlong);
                        cHit = selectable.UpdateHit(this, cHit, masterRay);
                        if (!cHit.IsEmpty)
                            return new SelectionHit(masterHit, cHit.ApproximatePoint, cHit.DistanceAlong);
                    }
                    // Reached for targets inside a body that are not loop-edges proxies, and for
                    // proxies whose parent hit came back empty.
                    return selectable.UpdateHit(this, masterHit, masterRay);
                }

                else if (masterHit.TargetEvaluation is ISelectable)
                {
                    // A target that is itself selectable recomputes its own hit.
                    ISelectable selectable = (ISelectable)masterHit.TargetEvaluation;
                    return selectable.UpdateHit(this, masterHit, masterRay);
                } else if (masterHit.TargetEvaluation is IRefImage2DTransformHelper)
                {
                    var helper = (IRefImage2DTransformHelper)masterHit.TargetEvaluation;
                    // The helper's parent is re-tested with the same helper type. The first hit in
                    // the returned list supplies the new point and distance, and a failed test
                    // gives an empty hit.
                    if (TryGetRefImage2DTransformHelper(helper.Parent, masterRay, transToMaster.Inverse, helper.Type, out var hitList))
                    {
                        var newHit = hitList.GetFirstHit();
                        return new SelectionHit(masterHit, newHit.ApproximatePoint, newHit.DistanceAlong);
                    }
                    return SelectionHit.Empty;
                } else if (masterHit.TargetEvaluation is IMeshPoint)
                {
                    // The facets come from the master hit and the mesh from the current hit, and
                    // the cast of currentHit's target requires it to be an IMeshPoint. The loop
                    // searches CurrentHitList for a mesh point on the same mesh whose facets
                    // compare equal with ==. That entry is rebuilt around the found point, takes
                    // masterHit's IsFirstHit flag, and becomes targetEval. If no entry matches,
                    // the result is empty.
                    var facets = ((IMeshPoint)masterHit.TargetEvaluation).MeshHitInfoInternal.Facets;
                    var mesh = ((IMeshPoint)currentHit.TargetEvaluation).Parent;

                    var hitList = this.CurrentHitList;
                    for (int i = 0; i < hitList.Count; i++)
                    {
                        var child = hitList[i];
                        var ipct = child.TargetEvaluation as IMeshPoint;
                        if (ipct != null && ipct.Parent == mesh && ipct.MeshHitInfoInternal.Facets == facets)
                        {
                            child = new SelectionHit(ipct, child.ApproximatePoint, child.DistanceAlong);
                            child.IsFirstHit = masterHit.IsFirstHit;
                            targetEval = ipct;
                            return child;
                        }
                    }
                    return SelectionHit.Empty;
                } else if (masterHit.TargetEvaluation is TransientGeometryBase)
                {
                    // The extension for transient geometry must be a
                    // TransientGeometryDrawMethodsBase, because its GetSelectionHit overload takes
                    // the section plane and the cross size. A null or empty hit from it gives
                    // SelectionHit.Empty without trying the later branches.
                    var dm = ((TransientGeometryDrawMethodsBase)DrawMethods.Manager.GetExtension(masterHit.TargetEvaluation));
                    var hit = dm.GetSelectionHit(masterHit.TargetEvaluation, masterRay, this.HostWindow.SectionPlane, GetCrossSize());
                    if (hit != null && !hit.IsEmpty)
                    {
                        return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
                    }

                    return SelectionHit.Empty;
                }

                else if (masterHit.TargetEvaluation is ICameraProxy && GetCameraHitPoint(masterRay, out var point, out var distanceAlong))
                {
                    return new SelectionHit(masterHit, point, distanceAlong);
                } 
                else if (masterHit.TargetEvaluation is INominalBoundaryCondition)
                {
                    // The boundary-condition hit is returned as produced, not rewrapped around
                    // masterHit.
                    return BoundaryConditionRenderItem.GetSelectionHit((INominalBoundaryCondition)masterHit.TargetEvaluation, this, masterRay);
                }
                else if (ApplicationHelper.Instance.IsDisco && masterHit.TargetEvaluation is IPhysicsConditionMarker)
                {
                    // Physics markers are tested in one of two modes. In the automatic-contact
                    // setup, the target's runtime type selects a condition or contact render item,
                    // followed by a marker-collection test. Otherwise the target's on-screen entry
                    // decides which instance is tested.
                    if (hostWindow.IsDiscoSetupAutomaticContact)
                    {
                        if (masterHit.TargetEvaluation is IPhysicsConditionDisplay pc)
                        {
                            var pcType = pc.GetType();

                            // This is Physics Condition or Load.
                            if (pcType == PhysicsConditionRenderItem.type)
                            {
                                // The true argument turns on anchor testing, while arrow testing
                                // follows the host window's global arrow setting.
                                var hit = PhysicsConditionRenderItem.GetSelectionHit(pc, -1, this, masterRay, true, hostWindow.ShowPhysicsConditionsArrows); // -1 Automatically latest physics condition.
                                if (hit != SelectionHit.Empty)
                                    return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
                            }
                            
                            else if (pcType == PhysicsContactRenderItem.type)
                            {
                                // Contacts go through GetPhysicsSelectionHit rather than a
                                // render-item static method.
                                var hit = GetPhysicsSelectionHit(pc, masterRay);
                                if (hit != SelectionHit.Empty)
                                    return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
                            }
                        }

                        // Try detecting for Marker (LABEL).
                        if (masterHit.TargetEvaluation is IMarkerCollectionDisplay markerCollection)
                        {
                            // Marker labels are tried when the condition or contact test misses,
                            // and also when the target is not a physics-condition display at all.
                            var hitMarker = PhysicsMarkerRenderItem.GetSelectionHit(markerCollection, this, masterRay);
                            if (hitMarker != SelectionHit.Empty)
                                return new SelectionHit(masterHit, hitMarker.ApproximatePoint, hitMarker.DistanceAlong);
                        }
                    } 
                    else 
                    {
                        // Get index for screenPhysicsConditions.
                        if (screenPhysicsConditions != null && screenPhysicsConditions.TryGetValue(masterHit.TargetEvaluation, out var dpi))
                        {

                            // Only targets that have an entry in screenPhysicsConditions are
                            // tested here. The entry's index tells PhysicsConditionRenderItem
                            // which drawn instance to test; a target without an entry produces no
                            // hit in this branch.
                            var discoPhysics = (IPhysicsConditionDisplay)masterHit.TargetEvaluation;

                            // Are we showing anchors.
                            var anchors = hostWindow.ShowPhysicsConditionsAnchors;

                            // Are we showing arrows.
                            var arrows = hostWindow.ShowPhysicsConditionsArrows;
                            // With arrows off globally, arrows are still tested for this condition
                            // if it is listed in hostWindow.Selected under
                            // PhysicsConditionRenderItem.type, which matches it being shown with
                            // arrows while selected.
                            if (!arrows)
                            {
                                if (hostWindow.Selected.TryGetValue(PhysicsConditionRenderItem.type, out var d))
                                {
                                    arrows = d.ContainsKey(discoPhysics);
                                }
                            }

                            var hit = PhysicsConditionRenderItem.GetSelectionHit(discoPhysics, dpi.index, this, masterRay,
                                    anchors, arrows);

                            if (hit != SelectionHit.Empty)
                                return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
                        }
                    }
                }

                // Components require the target to also implement ITransformInstance. The hit and
                // the ray are moved into the component source's space with the inverse instance
                // transform, and each source body is then tested in turn. As soon as one body is
                // hit, the result names the component but keeps masterHit's original point and
                // distance rather than the body's recomputed ones.
                if (masterHit.TargetEvaluation is IComponent)
                {
                    SelectionHit xf = ((ITransformInstance)masterHit.TargetEvaluation).Transform.Inverse * masterHit;
                    CursorRay xfRay = ((ITransformInstance)masterHit.TargetEvaluation).Transform.Inverse * masterRay;
                    foreach (IDesignBody componentBody in ((IComponent)masterHit.TargetEvaluation).Source.WalkAllBodies)
                    {
                        ISelectable selectable = GraphicsSceneContext.GetBodyDisplay(componentBody);
                        SelectionHit hit = new SelectionHit(componentBody, xf.ApproximatePoint, xf.DistanceAlong);
                        hit = selectable.UpdateHit(this, hit, xfRay);
                        if (!hit.IsEmpty)
                        {
                            var returnHit = new SelectionHit(masterHit, masterHit.ApproximatePoint, masterHit.DistanceAlong);
                            return returnHit;
                        }
                    }
                }

                // Fallback for any target with a draw-method extension, including ones that
                // earlier branches matched but could not hit.
                IDrawMethods dm1 = DrawMethods.Manager.GetExtension(masterHit.TargetEvaluation);

                if (dm1 != null)
                {
                    var hit = dm1.GetSelectionHit(masterHit.TargetEvaluation, masterRay);
                    if (hit != null && !hit.IsEmpty)
                    {
                        return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
                    }
                }

                // No handler produced a hit, so the master item is treated as no longer under the
                // ray.
                return SelectionHit.Empty;
            }
        }


        /// <summary>
        /// Moves the preselection one step through the current hit list: forward when next is true,
        /// backward otherwise. If the current preselection is not in the list, the first non-empty
        /// hit in the chosen direction is used.
        /// </summary>
        internal void StepThroughPreselection(bool next)
        {
            // When hit testing on mouse move is turned off, the cursor ray is rebuilt from the
            // live cursor position and the host window forces a fresh preselection hit; no
            // stepping happens in this mode.
            if (hostWindow.NoHitTestOnMouseMoveTryPreselect)
            {
                // Cursor.Position is in screen coordinates, and PointToClient converts it to the
                // scene's client coordinates that GetCursorRay expects.
                var cursor = this.PointToClient(Cursor.Position);
                GetCursorRay(cursor.X, cursor.Y);
                hostWindow.ForcePreselectionHit(this);
                return;
            }
            // The current hit is captured before the special-results refresh below. That refresh
            // sets a preselection which the final SetPreselection can then replace.
            var hit = CurrentHit;
            // During special-results animation the preselection is recomputed from the current
            // cursor ray first.
            if (GraphicsSceneContext.SpecialResultsActive && ApplicationHelper.Instance.SrAnimationOn)
            {
                var srHit = HostWindow.GetPreselectionHit(this, this.CursorRay);
                HostWindow.SetPreselection(srHit);
            }

            // An empty current hit ends the method and leaves the preselection as it was, apart
            // from the special-results refresh above.
            if (hit.IsEmpty)
                return;

            // if preselection isn't current, and is earlier in chain, use the preselection instead
            if (hit.TargetEvaluation != null && !hit.TargetEvaluation.Equals(HostWindow.RootContext.Preselection))
            {
                // The list is searched by reference for the current preselection. If it is found,
                // stepping starts from that entry. If it is not, hit becomes null and the
                // first-available rule below applies.
                int index = -1;
                for (int i = 0; i < CurrentHitList.Count; i++)
                {
                    if (CurrentHitList[i].TargetEvaluation == HostWindow.RootContext.Preselection)
                    {
                        index = i;
                        break;
                    }
                }

                hit = index >= 0 ? CurrentHitList[index] : null;
            }

            // A null hit means the current hit is not the preselection and the preselection is not
            // in the list either.
            if (hit == null)
            {
                // if no preselection, just take the first
                IEnumerable<SelectionHit> squeezedEnumerable;
                if (next)
                {
                    // Going backward walks the same list from its last entry, so the first
                    // non-empty hit found is the last one in the list.
                    squeezedEnumerable = CurrentHitList;
                } else
                {
                    squeezedEnumerable = CurrentHitList.InReverse();
                }

                // Because hit can hold null, SelectionHit is a reference type, so clearing
                // IsFirstHit changes the entry stored in CurrentHitList itself.
                foreach (var possible in squeezedEnumerable)
                {
                    if (!possible.IsEmpty)
                    {
                        hit = possible;
                        hit.IsFirstHit = false;
                        break;
                    }
                }

                // no non-empty possibilities
                if (hit == null)
                    hit = SelectionHit.Empty;
            } else
            {
                // try to step to next in chain
                SelectionHit newHit;
                if (next)
                {
                    // The host window decides which hit follows or precedes the given one in the
                    // chain.
                    newHit = HostWindow.GetNextHit(hit);
                } else
                {
                    newHit = HostWindow.GetPreviousHit(hit);
                }
                // An empty neighbour, for example at either end of the chain, leaves hit
                // unchanged, so the preselection stays where it is.
                if (!newHit.IsEmpty)
                {
                    hit = newHit;
                    hit.IsFirstHit = false;
                }
            }

            // set preselection
            HostWindow.SetPreselection(hit);
        }

        /// <summary>
        /// <para>If the <see cref="IsComplete"/> state is true, this method will reset the selection
        /// to visible items, without temporarily hidden, or limited items.</para>
        /// </summary>
        public void ResetSelection()
        {
            if (IsComplete)
            {
                HostWindow.ResetSelection();
            }
        }

        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // The host window's custom-selection object answers the question, and a null result
            // from it is passed on unchanged.
            return HostWindow.CustomSelection.IsSelectionAllowed(customSelectionType);
        }

        /// <summary>
        /// Shoots a ray through the note's text from just in front of the text plane, back along
        /// the note frame's negative Z direction. If no face is found through the text origin, it
        /// tries once more through the midpoint of the text's bounding corners.
        /// </summary>
        public INominalFace FindFace(IPart rootPart, INote note)
        {
            // projected - could increase speed using existing dirZ (z-buffer)
            var noteFrame = note.Frame;
            // The text origin is in note coordinates, so TransformToModel brings it into model
            // space, where the ray is built.
            var testPoint = note.TransformToModel * note.NoteText.Origin; // on plane of text
            var dirZ = noteFrame.DirZ;
            // The start is offset one PixelSize along dirZ so the ray begins in front of the text.
            // With a PixelSize of 0.1, the ray starts 0.1 above the test point and points back
            // through it.
            ILine ray = new Line(testPoint + dirZ * PixelSize, -dirZ);
            INominalFace face1 = FindFace(rootPart, testPoint, ray);
            if (face1 != null)
                return face1;
            // we weren't able to shoot the ray through the center, let's try the bounding box.
            var testPoint1 = note.TransformToModel * note.NoteText.LeftBottomPoint; // on plane of text
            var testPoint2 = note.TransformToModel * note.NoteText.RightTopPoint;
            // Midpoint of the bottom-left and top-right corners, both taken into model space,
            // which is the centre of the text's bounding box.
            testPoint = Point3D.GetMidPoint(testPoint1, testPoint2);
            ray = new Line(testPoint + dirZ * PixelSize, -dirZ);
            return FindFace(rootPart, testPoint, ray);
        }

        /// <summary>
        /// Returns the face of a visible body that the ray touches exactly at testPoint, found by
        /// walking the render list part by part. A face the ray merely crosses elsewhere does not
        /// count. The result is null when there is no suitable view, no render list or no match.
        /// </summary>
        public INominalFace FindFace(IPart rootPart, Point3D testPoint, ILine ray)
        {
            IAbstractView view = GetAppropriateView(rootPart);
            if (view == null)
                return null;

            // Building the render list can be costly, and a null list ends the search.
            RenderList renderList = view.GetRenderList(new RenderListBuildData(view, HostWindow)); if (renderList == null)
                return null;

            ILine xfRay = null;
            IPart visitedPart = null;
            // The part transform and transformed ray are recomputed only when part.part differs
            // from the part visited last.
            Matrix partTransform = Matrix.Identity;
            foreach (RenderPartItem part in renderList.parts)
                for (int i = 0; i < part.bodies.Length; ++i)
                    if (part.bodies[i].IsVisible)
                        // NOTE: We only test bodies for now. This same basic mechanism
                        //      could be extended to testing tangible curves, too.
                        if (part.bodies[i].master.nominalBody is INominalBody)
                        {
                            INominalBody body = (INominalBody)part.bodies[i].master.nominalBody;

                            // get xforms from occurrence to body to avoid test for #curves > 0
                            if (visitedPart != part.part)
                            {
                                partTransform = part.transform;
                                // we grab the transform from the first path item
                                // (which can only be a occurrence node) to allow for much more
                                // complex and general transforms over render path.
                                if (part.path.Length > 0 && part.path[0] is IAbstractView)
                                    partTransform = ((IAbstractView)part.path[0]).Transform.Inverse * part.transform;

                                // An identity transform reuses the original ray instead of
                                // building a transformed copy.
                                if (!partTransform.IsIdentity)
                                    xfRay = ray.CreateTransformedCopy(partTransform.Inverse);
                                else
                                    xfRay = ray;

                                visitedPart = part.part;
                            }

                            INominalForm form = body.Form;

                            // Geometry is selected along the ray in the body's own space with a
                            // tolerance of 1.5 times the length accuracy. Each hit point is then
                            // mapped back to model space with partTransform before being compared.
                            foreach (ISelectedGeometry geom in ((IBodyWithFacesInternal)form.Body).SelectGeometry(xfRay, null, 1.5 * Accuracy.LengthAccuracy, false))
                            {
                                Point3D pt = geom.Point;
                                if (!partTransform.IsIdentity)
                                    pt = partTransform * pt;

                                Vector offset = pt - testPoint;
                                // Only a hit point that coincides with testPoint, within length
                                // accuracy, qualifies, and the first qualifying face wins.
                                if (Accuracy.LengthIsZero(offset.Magnitude))
                                {
                                    if (geom.Target is IFace face)
                                        return Occurrence.GetEquivalentOccurrence<INominalFace>(part.bodies[i].eval.nominalBody, form.GetDesignFace(face));
                                }
                            }
                        }
            return null;
        }

        /// <summary>
        /// Tests if a point in the 3D window hits the CoordSys dialog and returns some hit test codes.
        /// This method may trigger expensive render list creation if the render list has not been built yet.
        /// </summary>
        /// <param name="pt">Cursor position in window coordinates</param>
        /// <param name="test">The hit test code</param>
        /// <returns>True if a hit test code was found</returns>
        public bool HitTestCoordSysDlg(Point pt, out CoordSysDlgHitTest test)
        {
            // Set the temporary test result to 'empty'. Further hit test code may overwrite it.
            hitTestXYZGizmo = CoordSysDlgHitTest.Empty;

            // Both early returns happen before any camera field is overwritten, so there is
            // nothing to restore on those paths.
            if (hostWindow.IsViewProjectionLocked)
            {
                test = hitTestXYZGizmo;
                return false;
            }

            // make sure we're initialized
            if (graphicsDevice.IsShut || graphicsDevice.IsDeviceLost)
            {
                test = hitTestXYZGizmo;
                return false;
            }
            // use special normalized orthographic projection

            double savedNormalizedWidth = normalizedWidth;
            // Every camera and projection field the test overwrites is saved here and assigned
            // back after the test, because other scene code reads these fields. A field newly
            // changed inside the test must be added to both the save and the restore lists.
            double savedNormalizedHeight = normalizedHeight;
            normalizedWidth = 1.0;
            normalizedHeight = 1.0;
            double savedCanvasWidth = canvasWidth;
            double savedCanvasHeight = canvasHeight;
            // The temporary canvas is the gizmo's square, twice its radius on each side, so the
            // gizmo centre sits at (radius, radius).
            canvasWidth = coordSysDlgRadius * 2;
            canvasHeight = coordSysDlgRadius * 2;
            Point3D savedCameraPosition = cameraPosition;
            Point3D savedCameraTarget = cameraTarget;
            Direction savedCameraDirection = cameraDirection;
            float savedNear = nearPlane;
            float savedFar = farPlane;
            Transform4 savedTransWorld = transWorld;
            Transform4 savedTransWorldInv = transWorldInv;
            Matrix savedProjection = projection;
            Matrix savedWorldProjection = worldProjection;
            Transform4 savedTransCam = transCam;
            Transform4 savedTransView = transView;
            Transform4 savedTransProj = transProj;
            Transform4 savedTransViewProj = transViewProj;
            Transform4 savedTransViewProjInv = transViewProjInv;
            Transform4 savedtransViewProjScreen = transViewProjScreen;
            double savedPixelSize = pixelSize;
            double savedZoom = zoom;
            double savedWorldScale = worldScale;
            zoom = worldScale = 1.0;

            // Reducing the projection to its rotation element keeps only the view orientation,
            // without translation or scale.
            worldProjection = projection = projection.RotationElement;
            // Camera at distance 2 looking at the origin, with near and far planes at 0.9 and 4,
            // so geometry of about unit size around the origin lies between them.
            cameraPosition = new Point3D(0, 0, 2);
            cameraTarget = Point3D.Origin;
            cameraDirection = new Direction(cameraPosition, cameraTarget);
            nearPlane = 0.9f;
            farPlane = 4f;
            transWorld = Transform4.Identity;
            transWorldInv = Transform4.Identity;
            Transform4 worldProjectionT = new Transform4(worldProjection);
            transCam = Transform4.LookAtRH(cameraPosition, Point3D.Origin, cameraUp);
            transView = worldProjectionT * transCam;
            transProj = Transform4.PerspectiveRH(normalizedWidth * zoom, normalizedHeight * zoom, nearPlane, farPlane);
            TransformViewProj = transView * transProj;
            // Recomputed under this projection, so every PixelSize used below converts gizmo pixel
            // sizes into this temporary space.
            pixelSize = GetPixelSizeAtOrigin();

            // do the hit test
            Point centerPoint = GetCoordSysDlgCenter();
            // Distances are compared squared to avoid a square root. With a radius of 50 and a
            // test radius of 40, a point 45 pixels from the centre is Rotate, one 30 pixels away
            // is Inside, and one 50.5 pixels away lands in the rim band between 49 and 51, which
            // counts as Inside.
            double diffX = pt.X - centerPoint.X;
            double diffY = pt.Y - centerPoint.Y;
            double distSquared = diffX * diffX + diffY * diffY;

            double radiusOut = coordSysDlgRadius + 1;
            if (distSquared < radiusOut * radiusOut)
            {
                double diamTest = coordSysDlgTestRadius; // This is the test radius
                double radiusIn = coordSysDlgRadius - 1;
                if (distSquared > diamTest * diamTest && distSquared < radiusIn * radiusIn)
                {
                    hitTestXYZGizmo = CoordSysDlgHitTest.Rotate;
                } else
                {
                    // Inside can be refined below into a box, axis or label hit by the shape
                    // tests.
                    hitTestXYZGizmo = CoordSysDlgHitTest.Inside;
                    // here is what we want:
                    //      - given a screen point, figure out a ray
                    //      - intersect a ray with the location of the renderables
                    //      - because they're not in the same coordinate spaces, I'm going to
                    //          project/unproject to get a matched point
                    //      - now we have two points, pipe them into the ray intersecter and go

                    // figure out some lengths
                    double diam = coordSysDlgAxisDiam + 2;
                    // The cube size is given in pixels and scaled here into the temporary space.
                    double cubeSize = PixelSize * coordSysDlgCubeSize;

                    // viewing direction
                    Direction viewDir = projection.Inverse.DirZ;

                    // cursor point
                    var ray = new CursorRay(this, pt.X - centerPoint.X + coordSysDlgRadius, pt.Y - centerPoint.Y + coordSysDlgRadius, true);
                    // The cursor is shifted so the gizmo centre on screen lands at the centre of
                    // the temporary canvas before the ray is built.
                    var cursor = ray.Ray;

                    // plane point: take center of screen, this is the plane we use
                    Point3D cursorPlanePoint;
                    {
                        var dlgCenter = new System.Drawing.Point(coordSysDlgRadius, coordSysDlgRadius);
                        // The ray through the canvas centre meets a plane through the origin,
                        // normal to the view direction, at cursorPlanePoint. Every shape below is
                        // placed relative to that point.
                        ray = new CursorRay(this, dlgCenter.X, dlgCenter.Y, true);
                    }
                    
                    Plane plane = new Plane(Point3D.Origin, viewDir);
                    plane.TryGetPointInPlane(ray.Ray, out cursorPlanePoint);

                    // cube first
                    double param;

                    // minParam holds the nearest intersection so far along the cursor ray. Each
                    // later shape replaces the result only if it is nearer, so the front-most
                    // shape decides it.
                    double minParam = double.MaxValue;
                    if (GetBoxIntersection(cursorPlanePoint, cubeSize, cubeSize, cubeSize,
                           cursor, out param))
                    {
                        minParam = param;
                        hitTestXYZGizmo = CoordSysDlgHitTest.Box;
                    }

                    // axis can only be good if it's closer than sphere
                    Point3D pnt = cursorPlanePoint - Direction.DirX * (cubeSize / 2);
                    // Spheres at the centres of the cube's faces report the negative and positive
                    // axis directions.
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.NegativeAxisX;
                        minParam = param;
                    }

                    pnt = cursorPlanePoint + Direction.DirX * (cubeSize / 2);
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisX;
                        minParam = param;
                    }

                    Point3D point2 = cursorPlanePoint + Direction.DirX * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);
                    // The cone runs from the axis length minus the cone offset out to the full
                    // axis length. The cylinder below covers the part of the axis from the
                    // cylinder offset up to the cone, and both report the positive axis.
                    Point3D point1 = cursorPlanePoint + Direction.DirX * PixelSize * coordSysDlgAxisSize;

                    // first check the tip
                    if (GetConeIntersection(point1, point2, PixelSize * 2, PixelSize * ((coordSysDlgConeHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisX; // same as cylinders
                        minParam = param;
                    }

                    // then the cylinder
                    point2 = cursorPlanePoint + Direction.DirX * PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset);
                    point1 = cursorPlanePoint + Direction.DirX * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);

                    if (GetCylinderIntersection(point1, point2, PixelSize * ((coordSysDlgCylHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisX;
                        minParam = param;
                    }


                    // The Y axis repeats the X pattern: face spheres, then cone tip, then
                    // cylinder.
                    pnt = cursorPlanePoint - Direction.DirY * (cubeSize / 2);
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.NegativeAxisY;
                        minParam = param;
                    }

                    pnt = cursorPlanePoint + Direction.DirY * (cubeSize / 2);
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisY;
                        minParam = param;
                    }

                    point2 = cursorPlanePoint + Direction.DirY * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);
                    point1 = cursorPlanePoint + Direction.DirY * PixelSize * coordSysDlgAxisSize;

                    // first check the tip
                    if (GetConeIntersection(point1, point2, PixelSize * 2, PixelSize * ((coordSysDlgConeHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisY; // same as cylinders
                        minParam = param;
                    }

                    // then the cylinder
                    point2 = cursorPlanePoint + Direction.DirY * PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset);
                    point1 = cursorPlanePoint + Direction.DirY * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);

                    if (GetCylinderIntersection(point1, point2, PixelSize * ((coordSysDlgCylHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisY;
                        minParam = param;
                    }

                    // The Z axis repeats the same pattern.
                    pnt = cursorPlanePoint - Direction.DirZ * (cubeSize / 2);
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.NegativeAxisZ;
                        minParam = param;
                    }

                    pnt = cursorPlanePoint + Direction.DirZ * (cubeSize / 2);
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisZ;
                        minParam = param;
                    }

                    point2 = cursorPlanePoint + Direction.DirZ * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);
                    point1 = cursorPlanePoint + Direction.DirZ * PixelSize * coordSysDlgAxisSize;

                    // first check the tip
                    if (GetConeIntersection(point1, point2, PixelSize * 2, PixelSize * ((coordSysDlgConeHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisZ; // same as cylinders
                        minParam = param;
                    }

                    // then the cylinder
                    point2 = cursorPlanePoint + Direction.DirZ * PixelSize * (coordSysDlgAxisSize - coordSysDlgCylOffset);
                    point1 = cursorPlanePoint + Direction.DirZ * PixelSize * (coordSysDlgAxisSize - coordSysDlgConeOffset);

                    if (GetCylinderIntersection(point1, point2, PixelSize * ((coordSysDlgCylHotDiam + 2)),
                        cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisZ;
                        minParam = param;
                    }

                    // Spheres at the label offset along each axis are label hot spots, and each
                    // maps to that axis's positive direction.
                    pnt = cursorPlanePoint + coordSysDlgLabelOffset * PixelSize * Direction.DirX;
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisX;
                        minParam = param;
                    }

                    pnt = cursorPlanePoint + coordSysDlgLabelOffset * PixelSize * Direction.DirY;
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisY;
                        minParam = param;
                    }

                    pnt = cursorPlanePoint + coordSysDlgLabelOffset * PixelSize * Direction.DirZ;
                    if (GetSphereIntersection(pnt, PixelSize * diam, cursor, out param) && (minParam > param))
                    {
                        hitTestXYZGizmo = CoordSysDlgHitTest.PositiveAxisZ;
                        minParam = param;
                    }
                }
            }

            // restore camera
            normalizedWidth = savedNormalizedWidth;
            // Restores every field saved above, including the two this test did not change, before
            // the result is reported.
            normalizedHeight = savedNormalizedHeight;
            canvasWidth = savedCanvasWidth;
            canvasHeight = savedCanvasHeight;
            cameraPosition = savedCameraPosition;
            cameraTarget = savedCameraTarget;
            cameraDirection = savedCameraDirection;
            nearPlane = savedNear;
            farPlane = savedFar;
            projection = savedProjection;
            transWorld = savedTransWorld;
            transWorldInv = savedTransWorldInv;
            worldProjection = savedWorldProjection;
            transCam = savedTransCam;
            transView = savedTransView;
            transProj = savedTransProj;
            transViewProj = savedTransViewProj;
            transViewProjScreen = savedtransViewProjScreen;
            transViewProjInv = savedTransViewProjInv;
            pixelSize = savedPixelSize;
            zoom = savedZoom;
            worldScale = savedWorldScale;

            // The result is returned and also left in hitTestXYZGizmo.
            test = hitTestXYZGizmo;
            return test != CoordSysDlgHitTest.Empty;
        }

        /// <summary>
        /// Refreshes the legend layout when it is flagged as stale, so the position and
        /// text-rectangle fields are current, then tests the bar before the text. The result is
        /// returned and also kept in hitTestZoomLegend.
        /// </summary>
        public bool HitTestZoomLegendDlg(Point pt, out ZoomLegendDlgHitTest test)
        {
            // Set the temporary test result to 'empty'. Further hit test code may overwrite it.
            hitTestZoomLegend = ZoomLegendDlgHitTest.Empty;
            if (updateZoomLegend)
            {
                UpdateZoomLegend();
            }

            // Each box is enlarged by this 6-pixel margin, except below the text, where only 4
            // pixels are added.
            int deadMargin = 6;

            // The bar box spans zoomLegendX plus or minus the width, and vertically from 3 pixels
            // above zoomLegendY to zoomLegendY, all enlarged by the margin. With an X of 200 and a
            // width of 50, X from 144 to 256 counts. Because the bar is tested first, it wins
            // where the two boxes overlap.
            if (pt.X >= zoomLegendX - zoomLegendWidth - deadMargin && pt.X <= zoomLegendX + zoomLegendWidth + deadMargin && pt.Y >= zoomLegendY - 3 - deadMargin && pt.Y <= zoomLegendY + deadMargin)
            {
                hitTestZoomLegend = ZoomLegendDlgHitTest.Bar;
            } else if (pt.X >= zoomLegendTextRect.Left - deadMargin && pt.X <= zoomLegendTextRect.Right + deadMargin && pt.Y >= zoomLegendTextRect.Top - deadMargin && pt.Y <= zoomLegendTextRect.Bottom + 4)
            {
                hitTestZoomLegend = ZoomLegendDlgHitTest.Text;
            }

            test = hitTestZoomLegend;
            return test != ZoomLegendDlgHitTest.Empty;
        }

        /// <summary>
        /// The same two-box test as the zoom legend, using the size legend's fields and storing the
        /// result in hitTestSizeLegend.
        /// </summary>
        public bool HitTestSizeLegendDlg(Point pt, out SizeLegendDlgHitTest test)
        {
            // Set the temporary test result to 'empty'. Further hit test code may overwrite it.
            hitTestSizeLegend = SizeLegendDlgHitTest.Empty;
            if (updateSizeLegend)
            {
                UpdateSizeLegend();
            }

            int deadMargin = 6;

            // The bar box is centred on sizeLegendX and ends at sizeLegendY, with the same margins
            // as the zoom legend bar.
            if (pt.X >= sizeLegendX - sizeLegendWidth - deadMargin && pt.X <= sizeLegendX + sizeLegendWidth + deadMargin && pt.Y >= sizeLegendY - 3 - deadMargin && pt.Y <= sizeLegendY + deadMargin)
            {
                hitTestSizeLegend = SizeLegendDlgHitTest.Bar;
            } else if (pt.X >= sizeLegendTextRect.Left - deadMargin && pt.X <= sizeLegendTextRect.Right + deadMargin && pt.Y >= sizeLegendTextRect.Top - deadMargin && pt.Y <= sizeLegendTextRect.Bottom + 4)
            {
                hitTestSizeLegend = SizeLegendDlgHitTest.Text;
            }

            test = hitTestSizeLegend;
            return test != SizeLegendDlgHitTest.Empty;
        }
    }
}
