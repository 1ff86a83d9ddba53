namespace OblaLio.Sketch
{
    using System.Collections.Generic;
    using System.Linq;
    using Commands;
    using Collections;
    using Geometry;
    using DCMSketch;
    using Drawing;
    using Properties;

    /// <summary>
    /// Drag helper  class for DCM drags
    /// </summary>
    public class DCMDragHelper
    {
        /// <summary>
        /// Sync all temp helper points as the definition values
        /// </summary>        
        /// <param name="dcmProviderProxy"> Interface wrapper for DCM provider </param>
        public static void SyncAllTempHelpPoints(IDCMProviderProxy dcmProviderProxy)
        {
            foreach (ISCSketchConstraintProxy sketchProxy in dcmProviderProxy.GetAllConstraintProxiesOnDatum)
            {
                // The cast requires every constraint proxy on the datum to be a
                // SketchConstraintProxy; any other type throws.
                SketchConstraintProxy proxyInMast = (SketchConstraintProxy)sketchProxy;
                proxyInMast.SyncTempHelpPointsToDef();
            }
        }

        /// <summary>
        /// Flush all temp help points
        /// </summary>
        /// <param name="dcmProviderProxy"> Interface wrapper for DCM provider </param>
        public static void FlushAllTempHelpPoints(IDCMProviderProxy dcmProviderProxy)
        {
            foreach (ISCSketchConstraintProxy sketchProxy in dcmProviderProxy.GetAllConstraintProxiesOnDatum)
            {
                // Same cast requirement as the sync pass.
                SketchConstraintProxy proxyInMast = (SketchConstraintProxy)sketchProxy;
                proxyInMast.FlushTempHelpPoints();
            }
        }

        /// <summary>
        /// implements dynamic evaluate to use the Super Sketch shadow data- before move and copy
        /// </summary>
        /// <param name="tableToEvaluate"> table of curves to evealuate - modified if there are any dcm effects</param>
        /// <param name="transformMatrix"> The transform matrix, may also contain many transform</param>
        /// <param name="inFirstDrag"> bool checking for current drag is first drag</param>
        /// <param name="selectedEvaluations"> list of selected evaluations</param>
        /// <param name="curvesToClean"> list of evealuations that will be picked to clean - gets populated in the super Sketch case only</param>
        public static void DynamicEvaluate(ref ModifiedCurveTable tableToEvaluate, Matrix transformMatrix, bool inFirstDrag, IList<IEvaluation> selectedEvaluations, out IList<IEvaluation> curvesToClean, bool doCopy = false)
        {
            curvesToClean = new List<IEvaluation>();
            // Without the licensed feature the table is left as given and curvesToClean stays
            // empty.
            if (!License.Instance.IsSuperSketcherEnabled)
            {
                return;
            }
            if (doCopy)
                return;

            // A null transform is rejected as a command failure rather than treated as identity.
            if (transformMatrix == null)
            {
                throw CommandException.Create(Resources.Failed);
            }

            // getting container from selected evalautions
            IDCMSketchCurveContainer dcmContainer = GetDCMContainerFromSelections(selectedEvaluations);
            IDatum dcmDatum = (IDatum)dcmContainer?.Parent;
            IDCMSketchCurveContainer dcmContainerInMaster = Occurrence.GetMaster(dcmContainer);
            IDatum dcmDatumInMaster = Occurrence.GetMaster(dcmDatum);

            // get the container
            if (dcmDatum == null)
            {
                // Selections outside any DCM sketch leave the table untouched.
                return;
            }

            List<IEvaluation> filteredSelectedEvals = new List<IEvaluation>();

            // Only selections that resolve to a curve proxy on this datum take part in the drag.
            foreach (IEvaluation eval in selectedEvaluations)
            {
                // checking what datum are we on and what curve proxies we need to get                 
                IGenericCurveProxy sketchProxy = (eval as IHasCurveProxy ?? eval.Parent as IHasCurveProxy)?.CurveProxy(dcmDatum);
                if (sketchProxy != null)
                {
                    filteredSelectedEvals.Add(eval);    
                }
            }
            selectedEvaluations = filteredSelectedEvals;

            // get the dcm geometry from picked objects of the user
            IList<IDCMGeometry> selectionGeometriesInSketch = new List<IDCMGeometry>();
            GetDCMGeometryFromSelectionForDrag(dcmDatum, ref selectedEvaluations, ref selectionGeometriesInSketch,
                out Dictionary<IDCMGeometry, IDCMSketchCurveProxy> dcmPickedGeomAndSketchCurveProxyMap);

            // get the dcm provider
            IDCMProviderProxy dCMProviderProxy = dcmContainer?.DCMProviderProxy;
            if (dCMProviderProxy == null)
            {
                return;
            }

            // need the plane of the sketch master-where we picked it to do the inverse transf to selection
            Matrix transfFromSketchToOrigin = Matrix.CreateTransformFromFrameToFrame(((IPlanarEvaluation)dcmContainer).Plane.Frame,
                ((IPlanarEvaluation)dcmContainerInMaster).Plane.Frame);

            //transformMatrix will contain the transform of the selection needed to do the dynamic eval to shadows of dcm
            Matrix selectionTransformMatrix = dcmContainerInMaster.TransformToDCMPlane * 
                transfFromSketchToOrigin * transformMatrix * transfFromSketchToOrigin.Inverse 
                                * dcmContainerInMaster.TransformToDCMPlane.Inverse; // make it idenity

            DCMDragData dcmDragData = new DCMDragData();

            // check if some of the objects transformed to the shadow are not allowed to be moved
            List<IEvaluation> allPotentialMovedObjs = new List<IEvaluation>();
            // getting sketchcurves in master
            foreach (IDCMSketchCurveContainer containers in ((IEvaluation)dcmDatumInMaster).GetChildren<IDCMSketchCurveContainer>())
            {
                foreach (ISketchCurve curve in containers.SketchCurves)
                {
                    // Only curves that already hold a shadow on this datum are collected, so they
                    // can be shown again when the solver leaves them unchanged.
                    if (curve is SketchCurve)
                    {
                        ISketchCurveProxy proxyInDCMPlane = (ISketchCurveProxy)(((IHasCurveProxy)curve)?.CurveProxy(dcmDatum));
                        if (proxyInDCMPlane?.ShadowCurve != null) // if this curve is already calculated with a shadow
                        {
                            allPotentialMovedObjs.Add(curve);
                        }
                    }
                }
            }

            Matrix matInDCMPlane = selectionTransformMatrix;
            // An identity transform means nothing moves, so the table is only refilled with
            // existing shadow curves and the solver is not asked to evaluate.
            if (matInDCMPlane.IsIdentity)
            {
                // in case we are dragging a base spline connection, may have spline shadows instead of shadows,
                AssignShadowCurvesToTableBasedOnObjectsToMove(dcmDatum, ref tableToEvaluate, allPotentialMovedObjs);
                // in case we transformed then reverted this last transform
                if (inFirstDrag)
                {
                    dCMProviderProxy.Reset();
                }
                return;
            }

            // check if the selection is a rigid transform (no relative changes) and 
            // we are only moving a whole line or a rigid set of lines only - e.g. all 4 lines of a box 
            // always remove the centers before making this determination                        
            bool removedCenter = DoRigidTransform(ref selectionGeometriesInSketch);
            // Emptiness is taken after the removal, so a selection of only arc points can leave
            // nothing and send the work to the table loop.
            bool isContainerEmpty = selectionGeometriesInSketch.IsEmpty();

            // move around the geometry on the selection only
            foreach (IDCMGeometry dcmGeometry in selectionGeometriesInSketch)
            {
                // ignore constrained geometry
                if (dcmGeometry.GetStatus() == DCMNodeStatus.ConstrainedGeom)
                {
                    continue;
                }

                if (dcmGeometry.Identify() == DCMGeometryType.Line)
                {
                    DCMDragEvaluator dcmDragHelper = new DCMDragEvaluator(dcmGeometry, matInDCMPlane);

                    IDCMSketchCurveProxy sketchCurveProxyFound = null;
                    if (dcmPickedGeomAndSketchCurveProxyMap.ContainsKey(dcmGeometry))
                    {
                        sketchCurveProxyFound = dcmPickedGeomAndSketchCurveProxyMap[dcmGeometry];
                    }

                    // we just moved the whole line so the selection should filter it away
                    if (sketchCurveProxyFound == null || sketchCurveProxyFound.IsAllowedToMove())
                    {
                        dcmDragHelper.AppendSelectionDragDataForLine(ref dcmDragData, sketchCurveProxyFound);
                    }                    
                }
                else if (dcmGeometry.Identify() == DCMGeometryType.Point)
                {
                    DCMDragEvaluator dCMDragEvaluator = new DCMDragEvaluator(dcmGeometry, matInDCMPlane);
                    // do not drag a point that is constrainedgeom or local help point
                    if (dcmGeometry.GetStatus() != DCMNodeStatus.ConstrainedGeom &&
                        dcmGeometry.GetStatus() != DCMNodeStatus.LocalHelp )
                    {
                        dCMDragEvaluator.AppendSelectionDragDataForPoint(ref dcmDragData);
                    }
                }
                else
                {
                    // means we have some yet unhandled selections e.g. ellipses
                    isContainerEmpty = true;
                }
            }

            // change any remaining items in the curve callbacks
            // consider Lines where the tangent is free but the magnitude is not free
            Matrix matToUseForRemainders = matInDCMPlane;
            // When center points were removed, remainders use the transform in the master sketch
            // frame without the DCM-plane conjugation.
            if (removedCenter)
            {
                matToUseForRemainders = transfFromSketchToOrigin * transformMatrix * transfFromSketchToOrigin.Inverse;
            }

            if (isContainerEmpty)
            {
                foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> obj in tableToEvaluate)
                {
                    ISketchCurve skCurve = obj.Key;
                    IDCMGeometry dcmGeom = ((ISketchCurveProxy)(skCurve?.CurveProxy(dcmDatum)))?.DCMHelper.GetCurveProxy;

                    // only those that are not in the selection                     
                    if (dcmGeom == null || dcmGeom.Identify() == DCMGeometryType.Line)
                    {
                        continue;
                    }

                    // only consider the ones that are attempting to be moved and are allowed to be moved                    
                    var dcmCurveProxy = skCurve?.CurveProxy(dcmDatum) as ISketchCurveProxy;
                    // Curves whose proxy forbids movement are left to the solver instead of being
                    // dragged.
                    if (skCurve != null && !dcmCurveProxy.DCMHelper.IsAllowedToMove())
                    {
                        continue;
                    }

                    // could be a set of points for example - checking in  the  new trimmed curves for these
                    ITrimmedCurve oo = skCurve?.TrimmedCurve;
                    // Only the first trimmed curve of each table entry is used as the moved shape.
                    ITrimmedCurve trimmedCurveNew = obj.Value.First();

                    DCMDragEvaluator dcmDragEvaluator = new DCMDragEvaluator(oo, trimmedCurveNew, dcmGeom, matInDCMPlane, matToUseForRemainders,
                        dcmContainer.TransformToDCMPlane);
                    dcmDragEvaluator.AppendTableDragData(ref dcmDragData, ((ISketchCurveProxy)skCurve.CurveProxy(dcmDatum))?.DCMHelper, removedCenter);
                }
            }

            // finished manipulating the temp changes by dynamic evaluate 
            tableToEvaluate.Clear();

            // drag data can be empty
            if (!dcmDragData.HasData())
            {
                // With no drag requests the table falls back to the shadows already held by
                // curves, so the preview keeps showing them.
                AssignShadowCurvesToTableBasedOnObjectsToMove(dcmDatum, ref tableToEvaluate, allPotentialMovedObjs);
                return;
            }

            // in case we transformed then reverted this last transform
            if (inFirstDrag)
            {
                dCMProviderProxy.Reset();
            }
            // evaluate the drag data for moving the dragged objects only
            dCMProviderProxy.DynamicEvaluate(dcmDragData);

            // get the changed curves and assign the trimmed curves as shadow curves on the SketchCurveProxy
            foreach (KeyValuePair<ISCSketchCurveProxy, ITrimmedCurve> kvp in dCMProviderProxy.GetChangeCurves(false, true))
            {
                var scProxy = kvp.Key as ISketchCurveProxy;
                var sketchCurve = (scProxy?.SketchEval as ISketchCurve);
                if (scProxy != null && sketchCurve != null)
                {
                    scProxy.SetShadowCurve(kvp.Value);
                    tableToEvaluate.Add(sketchCurve, kvp.Value);
                    // Every curve given a shadow here is returned for cleanup so shadow data can
                    // be cleared after the drag.
                    curvesToClean.Add(sketchCurve);
                }
            }

            // assign the shadows of any non moving but affected objects - should be done after all the moves are done
            foreach (IEvaluation eval in allPotentialMovedObjs)
            {
                SketchCurve sketchCurve = eval as SketchCurve;
                if (sketchCurve != null && !tableToEvaluate.ContainsKey(sketchCurve))
                {
                    ISketchCurveProxy proxyInDCMPlane = (ISketchCurveProxy)sketchCurve.CurveProxy((IDatum)sketchCurve.Parent.Parent);
                    if (proxyInDCMPlane.ShadowCurve != null)
                    {
                        tableToEvaluate.Add(sketchCurve, proxyInDCMPlane.ShadowCurve);
                    }
                }
            }

            // Pattern shadows are synced last so they reflect the full set of shadow curves just
            // assigned.
            DCMDataManagerBase.Instance.SyncPatternShadowsToDefs();
        }

        /// <summary>
        /// implements dynamic evaluate to use the Super Sketch shadow data- before move and copy
        /// </summary>
        /// <param name="tableToEvaluate"> table of curves to evealuate - modified if there are any dcm effects</param>
        /// <param name="transform"> The transform matrix, may also contain many transform</param>
        /// <param name="doCopy"> bool checking for current copy operation</param>
        /// <param name="isDatumMove"> bool checking for the objects being copied are datum objects</param>
        /// <param name="inFirstDrag"> bool checking for current drag is first drag</param>
        /// <param name="isMirror"> bool checking for current drag is mirror</param>
        /// <param name="curvesToClean"> list of evealuations that will be picked to clean - gets populated in the super Sketch case only</param>
        /// <returns></returns>
        public static bool DynamicEvaluate(ref ModifiedCurveTable tableToEvaluate, Matrix transform, bool doCopy,
            bool isDatumMove, bool inFirstDrag, bool isMirror, out IList<IEvaluation> curvesToClean)
        {
            DCMDragData dragData = new DCMDragData();
            curvesToClean = new List<IEvaluation>();
            // no need to do mirror or instance for super sketcher
            if (isMirror || doCopy)
            {
                return true;
            }

            if (transform == null)
            {
                throw CommandException.Create(Resources.Failed);
            }

            // dcmGeometries is kept out of the loop to allow fast multiple drags to re-use sketch dragging and attempt to deploy patterns continuity
            IDCMProviderProxy dCMProviderProxy = null;
            IDatum dcmDatum = null;
            IDCMSketchCurveContainer dcmContainer = null;
            Matrix totalTransform = Matrix.Identity;
            List<IEvaluation> allPotentialMovedObjs = new List<IEvaluation>();
            List<ISketchCurve> dcmCurvesCopied = new List<ISketchCurve>();

            // ToList used to avoid excepting on modification while enumerating exercised by reference circle sizing test 
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> obj in tableToEvaluate.ToList())
            {
                ISketchCurve skCurve = obj.Key;

                if (!skCurve.Parent.IsDCubedSketch)
                {
                    continue;
                }

                // get the master and its dcm helper 
                // tally up all the drags on other curves first - these other curves will have their shadows by their last dimensions they were constrained
                if (dcmContainer == null)
                {
                    dcmContainer = ((IEvaluation)skCurve).GetParent<IDCMSketchCurveContainer>();
                    if (dcmContainer == null)
                        continue;

                    dCMProviderProxy = DCMProviderManager.Instance.GetDcmProvider(skCurve);
                    dcmDatum = (IDatum)dcmContainer?.Parent;
                    foreach (IDCMSketchCurveContainer containerInDCMPlane in dcmDatum.GetChildren<IDCMSketchCurveContainer>())
                    {
                        foreach (ISketchCurve curve in containerInDCMPlane.SketchCurves)
                        {
                            ISketchCurveProxy masterProxy = (Occurrence.GetMaster(curve) as SketchCurve)?.CurveProxy(dcmDatum) as ISketchCurveProxy;
                            if (masterProxy?.ShadowCurve != null)
                            {
                                allPotentialMovedObjs.Add(curve);
                            }
                        }
                    }

                    // the first selection than needs to be dealt  with in dynamic evaluate case
                    totalTransform = transform;
                    // An identity transform only republishes existing shadows for that first curve
                    // and adds no drag data for it.
                    if (totalTransform.IsIdentity)
                    {
                        AssignShadowCurvesToTableBasedOnObjectsToMove(dcmDatum, ref tableToEvaluate, allPotentialMovedObjs);
                        continue;
                    }
                }

                // process the dynamic evaluate - in the case of orientation - we handle the matrix construction in the function called here - more complicated here
                if (dCMProviderProxy != null)
                {
                    // The transform expressed in the DCM plane, conjugated by the container's
                    // transform to that plane.
                    Matrix flippedMatAssumingNotToUse = dcmContainer.TransformToDCMPlane * transform * dcmContainer.TransformToDCMPlane.Inverse;

                    dcmCurvesCopied.Add(skCurve);

                    SketchCurve sketchCurve = Occurrence.GetMaster(skCurve) as SketchCurve;
                    IDCMGeometry dcmGeom = ((ISketchCurveProxy)sketchCurve?.CurveProxy(dcmDatum))?.DCMHelper.GetCurveProxy;

                    // for dynamic case - add this check
                    if (dcmGeom != null && sketchCurve != null)
                    {
                        // for those that only the trimmed geom should be modified - spline proxy for example
                        ITrimmedCurve originalTC = sketchCurve.TrimmedCurve;
                        // An existing shadow replaces the definition curve as the baseline, so
                        // repeated drags compare against the last solved shape.
                        if (((ISketchCurveProxy)sketchCurve?.CurveProxy(dcmDatum))?.ShadowCurve != null)
                        {
                            originalTC = ((ISketchCurveProxy)sketchCurve?.CurveProxy(dcmDatum))?.ShadowCurve;
                        }

                        ITrimmedCurve newTrimmedCurve = obj.Value.First();
                        IDCMSketchCurveProxy sketchCurveProxy = ((ISketchCurveProxy)sketchCurve?.CurveProxy(dcmDatum))?.DCMHelper;

                        // checking if the selected curve has actually moved - after reorient there are some tiny changes but not significant to the copies
                        // need to double check - how it is handled for move earlier instead
                        bool isGeomMoved = HasAConstrainedGeomBeenMoved(
                             sketchCurveProxy,
                             originalTC,
                             newTrimmedCurve);

                        // Drag data is added only when no constrained point or curve of this
                        // geometry has moved.
                        if (!isGeomMoved)
                        {
                            // this means that for a circle  with one radius constrained on copy - we do not apply the transform because none of the driven objects has actually moved
                            // in this case of a constrainedgeom on a dimension we can ignore - since there is no moving of object and it is not helpful
                            // moving a connection may be helpful but not really needed - creating an extra temp use here

                            if (!isDatumMove && !totalTransform.RotationElement.IsIdentity)
                            {
                                // if the curve has any connection to the datum obj - a hint on how established it is - then do not change it -absorb e.g. selfconnect styles issues
                                if (sketchCurveProxy.GetCurveProxy.GetConstraints()
                                    .Any(
                                        p => p.Owner != null &&
                                             (p.Owner.DCMConstraintType == DCMConstraintType.PointOnObject ||
                                              p.Owner.DCMConstraintType == DCMConstraintType.PointOnPoint)))
                                {
                                    continue;
                                }
                            }

                            DCMDragEvaluator dCMDragEvaluator = new DCMDragEvaluator(originalTC, newTrimmedCurve, dcmGeom, flippedMatAssumingNotToUse, totalTransform, null);

                            IDCMSketchCurveProxy tableCurveTableDataParam =
                                ((ISketchCurveProxy)sketchCurve?.CurveProxy(dcmDatum))?.DCMHelper;

                            // third parameter true will make the copy offscale
                            dCMDragEvaluator.AppendTableDragData(ref dragData, tableCurveTableDataParam, true);
                        }
                    }
                }
            }

            // A null provider means no curve in the table came from a DCM sketch, so the table is
            // returned untouched as success.
            if (dCMProviderProxy == null)
            {
                return true;
            }

            // finished manipulating the temp changes by dynamic evaluate 
            tableToEvaluate.Clear();
            // False tells the caller that nothing could be dragged; the table has already been
            // cleared at this point.
            if (!dragData.HasData())
            {
                return false;
            }

            // in case we transformed then reverted this last transform
            if (inFirstDrag)
            {
                dCMProviderProxy.Reset();
            }
            // evaluate the drag data for moving the dragged objects only
            dCMProviderProxy.DynamicEvaluate(dragData);

            // if we are in copy mode we cannot use this fidn because this has the objects before they are changed
            foreach (KeyValuePair<ISCSketchCurveProxy, ITrimmedCurve> kvp in dCMProviderProxy.GetChangeCurves(false, true))
            {
                SketchCurveProxy shadowSketchProxy = kvp.Key as SketchCurveProxy;
                ISketchCurve curveSketchCurvesUsed =
                    Occurrence.GetMaster(shadowSketchProxy?.SketchEval as IEvaluation) as ISketchCurve;
                if (shadowSketchProxy != null && curveSketchCurvesUsed != null)
                {
                    shadowSketchProxy.SetShadowCurve(kvp.Value);
                    curvesToClean.Add(curveSketchCurvesUsed);
                    // In copy mode only curves that were in the original table are returned;
                    // otherwise every solver-changed curve is.
                    if (doCopy)
                    {
                        if (dcmCurvesCopied.Contains(curveSketchCurvesUsed))
                        {
                            tableToEvaluate.Add(curveSketchCurvesUsed, kvp.Value);
                        }
                    }
                    else
                    {
                        tableToEvaluate.Add(curveSketchCurvesUsed, kvp.Value);
                    }
                }
            }

            // assign the shadows of any non moving but affected objects - should be done after all the moves are done
            // only relevat for non copy
            foreach (IEvaluation eval in allPotentialMovedObjs)
            {
                SketchCurve sketchCurve = Occurrence.GetMaster(eval) as SketchCurve;
                if (sketchCurve != null && !tableToEvaluate.ContainsKey(sketchCurve))
                {
                    ISketchCurveProxy proxyInDCMPlane = (ISketchCurveProxy)sketchCurve.CurveProxy(dcmDatum);
                    if (proxyInDCMPlane.ShadowCurve != null)
                    {
                        tableToEvaluate.Add(sketchCurve, proxyInDCMPlane.ShadowCurve);
                    }
                }
            }

            DCMDataManagerBase.Instance.SyncPatternShadowsToDefs();
            // True only when the table ends up holding at least one curve.
            return !tableToEvaluate.IsEmpty;
        }

        /// <summary>
        /// do not need any?path now  since after many additions and removals we no longer do an elaborate decision on this point
        /// just  move the object if it is allowed
        /// older comment
        /// check if we can move this object given a curve has char drag status or not - in case there are multiple transformed needed to be passed to inner dcm model 
        /// then add another transform to transform list and transform each vertex  seperately - do this by identifying if there an is a constrained geom that did not move 
        /// whether to do it or not, only if there are e.g. coincidences and geomeometric constraints  such as tangency that need to be used
        /// if none of the constrained Geom objects has moved then do not bother to pass  any transform
        /// </summary>
        /// <param name="sketchCurveProxy"> coordinate constraint definition</param>
        /// <param name="original"> original trimmed curve</param>
        /// <param name="moved"> new moved trimmed curve</param>
        /// <returns></returns>
        private static bool HasAConstrainedGeomBeenMoved(IDCMSketchCurveProxy sketchCurveProxy, ITrimmedCurve original, ITrimmedCurve moved)
        {
            // Only geometry with constrained or local help status decides the result; free
            // geometry never counts as moved.
            foreach (IDCMGeometry geometry in sketchCurveProxy.GetAllIDCMGeometry())
            {
                if (geometry.GetStatus() != DCMNodeStatus.ConstrainedGeom &&
                    geometry.GetStatus() != DCMNodeStatus.LocalHelp)
                {
                    continue;
                }

                IDCMPoint pointProxy = geometry as IDCMPoint;
                if (pointProxy != null)
                {
                    switch (pointProxy.GetPointType())
                    {
                        case DCMPointType.StartPoint:
                        case DCMPointType.ArcStartPoint:
                        case DCMPointType.EllipseStartPoint:
                        case DCMPointType.SplineStart:
                            // Point3D values are compared exactly, so any tiny difference in an
                            // end point counts as a move.
                            if (original.StartPoint != moved.StartPoint)
                            {
                                return true;
                            }

                            continue;
                        case DCMPointType.EndPoint:
                        case DCMPointType.ArcEndPoint:
                        case DCMPointType.EllipseEndPoint:
                        case DCMPointType.SplineEnd:
                            if (original.EndPoint != moved.EndPoint)
                            {
                                return true;
                            }

                            continue;
                        case DCMPointType.CenterPoint:
                        case DCMPointType.EllipseCenterPoint:
                            Point3D? originA = ((original.Curve as IHasOrigin)?.Origin);
                            Point3D? originB = ((moved.Curve as IHasOrigin)?.Origin);
                            // this  is an ellipse or something unexpected
                            if (!originA.HasValue || !originB.HasValue)
                            {
                                return true;
                            }

                            if (originA != originB)
                            {
                                return true;
                            }
                            break;
                        case DCMPointType.EllipseAxis1Start:
                        case DCMPointType.EllipseAxis1End:
                        case DCMPointType.EllipseAxis2Start:
                        case DCMPointType.EllipseAxis2End:
                            // do nothing here - not supported yet, but a slight variant of the center point original/new should check whether an axis point moved
                            return true;
                        case DCMPointType.None:
                        default:
                            // this is an unexpected scenario don't apply  the transform
                            return true;
                    }
                }
                else if (original.Curve.CompareGeometry(moved.Curve) == GeometryComparison.Corresponding)
                {
                    // a constrained geometric object has been moved - this movement will be at the level of seg or it controls
                    return true;
                }
            }

            // False only when every constrained or help geometry kept its position.
            return false;
        }

        /// <summary>
        /// Replaces the whole table with the existing shadows of the given objects, resolved to
        /// their masters.
        /// </summary>
        private static void AssignShadowCurvesToTableBasedOnObjectsToMove(IDatum datum, ref ModifiedCurveTable table, IList<IEvaluation> potentialMovedObjects)
        {
            table.Clear();

            foreach (IEvaluation eval in potentialMovedObjects)
            {
                ISketchCurve sketchCurve = Occurrence.GetMaster(eval) as ISketchCurve;
                if (sketchCurve != null)
                {
                    // do this simple version, not spline checking etc
                    AssignShadowCurvesToTableBasedOnCurve(datum, ref table, sketchCurve);
                }
            }

            // Pattern shadows are synced only when at least one shadow was added.
            if (table.Any())
            {
                DCMDataManagerBase.Instance.SyncPatternShadowsToDefs();
            }
        }

        private static void AssignShadowCurvesToTableBasedOnCurve(IDatum datum, ref ModifiedCurveTable table, ISketchCurve sketchCurve)
        {
            ISketchCurveProxy proxyInDCMPlane = (ISketchCurveProxy)((ISketchCurve)sketchCurve)?.CurveProxy(datum);
            // The first shadow wins; a curve already in the table is never added again.
            if (proxyInDCMPlane?.ShadowCurve != null && !table.ContainsKey(sketchCurve))
            {
                table.Add(sketchCurve, proxyInDCMPlane.ShadowCurve);
            }
        }

        /// <summary>
        /// Provide dcm container from user selection
        /// </summary>
        /// <param name="selection"> selection </param>
        /// <returns> IDCMSketchCurveContainer </returns>
        public static IDCMSketchCurveContainer GetDCMContainerFromSelection(IEvaluation selection)
        {
            if (selection == null)
            {
                return null;
            }

            return selection.GetParent<IDCMSketchCurveContainer>();
        }

        /// <summary>
        /// Provide dcm container from user selection - typically will return the last one - last dimensions changed subject to dragging
        /// </summary>
        /// <param name="selection"> selection </param>
        /// <returns> IDCMSketchCurveContainer </returns>
        public static IDCMSketchCurveContainer GetDCMContainerFromSelections(ICollection<IEvaluation> selection)
        {
            foreach (IEvaluation obj in selection)
            {
                var returnCnt = obj?.GetParent<IDCMSketchCurveContainer>();
                if (returnCnt != null)
                {
                    return returnCnt;
                }
            }

            return null;
        }

        /// <summary>
        /// filters and gets the dcm geoms from the pick
        /// </summary>
        /// <param name="datum">datum</param>
        /// <param name="selectionEvals"> selected evaluations </param>
        /// <param name="dcmGeometrys"> in out dcm geoms</param>
        /// <param name="dcmSketchProxies"> out dcm sketch proxy - useful to  determine if we should allow a move on an object</param>
        public static void GetDCMGeometryFromSelectionForDrag(IDatum datum, ref IList<IEvaluation> selectionEvals,
            ref IList<IDCMGeometry> dcmGeometrys, out Dictionary<IDCMGeometry, IDCMSketchCurveProxy> dcmSketchProxies)
        {
            // The geometry list is cleared first, so it holds only results from this call.
            dcmGeometrys.Clear();
            dcmSketchProxies = new Dictionary<IDCMGeometry, IDCMSketchCurveProxy>();
            foreach (IEvaluation obj in selectionEvals)
            {
                // we only process DCM Sketch - clean out others to avoid crashes
                if (!SketchHelper.IsDCubed(obj))
                {
                    continue;
                }

                ISketchCurve curve = obj as ISketchCurve;
                if (curve != null)
                {
                    ISketchCurveProxy sketchCurveProxy = (ISketchCurveProxy)(((ISketchCurve)curve)?.CurveProxy(datum));
                    IDCMGeometry dCMGeometry = sketchCurveProxy?.DCMHelper.GetCurveProxy;
                    if (dCMGeometry != null)
                    {
                        // if this is a spline need to apped the sel curve proxies insted
                        IDCMSplineProxy splineProxy = sketchCurveProxy.DCMHelper as IDCMSplineProxy;
                        if (splineProxy != null)
                        {
                            // A spline is added as its control points; its curve proxy and map
                            // entry are not added.
                            int numCPts = splineProxy.GetNumControlPoints();
                            for (int i = 0; i < numCPts; i++)
                            {
                                IDCMGeometry splineCtrlPntProxy = splineProxy.GetSplineControlPointProxy(i);
                                if (splineCtrlPntProxy != null)
                                {
                                    dcmGeometrys.Add(splineCtrlPntProxy);
                                }
                            }
                        }
                        else
                        {
                            dcmGeometrys.Add(dCMGeometry);
                            // The map keeps one proxy per geometry; a later duplicate overwrites
                            // the earlier one.
                            dcmSketchProxies[dCMGeometry] = sketchCurveProxy.DCMHelper;
                        }
                    }
                }
                else
                {
                    // this might be a curve point
                    ICurvePoint curvePoint = obj as ICurvePoint;
                    if (curvePoint != null)
                    {
                        ISketchCurveProxy sketchCurveProxy = (ISketchCurveProxy)((IHasCurveProxy)curvePoint.Parent)?.CurveProxy(datum);
                        if (sketchCurveProxy != null)
                        {
                            Point3D pointInDCMPlane = sketchCurveProxy.GetPointInDCMPlane(curvePoint.Point);
                            // The picked point is matched to a point type by where it lies on the
                            // trimmed curve, then to the point proxy at its DCM-plane position.
                            DCMPointType desPntType = DCMSketchCurveProxyHelper.FindDesiredPointTypeBasedOnLocationOnTrimmedCurve(
                                (ISCSketchCurveProxy)sketchCurveProxy, curvePoint.Point);
                            IDCMGeometry dcmGeom = sketchCurveProxy.DCMHelper.GetCurvePointProxy(desPntType,
                                pointInDCMPlane);
                            if (dcmGeom != null)
                            {
                                dcmGeometrys.Add(dcmGeom);
                            }
                        }
                    }
                    else
                    {
                        ICurveControlPoint controlPoint = obj as ICurveControlPoint;
                        if (controlPoint != null && controlPoint.Parent.Parent.IsDCubedSketch)
                        {
                            // its the caller's responsibility to determine theres needs
                            ISketchCurveProxy sketchCurveProxy = (ISketchCurveProxy)((IHasCurveProxy)controlPoint.Parent)?.CurveProxy(datum);
                            if (sketchCurveProxy?.DCMHelper.GetCurveProxy != null)
                            {
                                IDCMSplineProxy splineProxy = sketchCurveProxy.DCMHelper as IDCMSplineProxy;
                                if (splineProxy != null)
                                {
                                    IDCMGeometry splineCtrlPntProxy = splineProxy.GetSplineControlPointProxy(controlPoint.Index);
                                    if (splineCtrlPntProxy != null)
                                    {
                                        dcmGeometrys.Add(splineCtrlPntProxy);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleanup geometry flags after dragging
        /// </summary>
        /// <param name="selection"> selection </param>
        public static void CleanUpAfterDrag(IEvaluation selection)
        {
            // Deleted or non-DCM selections are skipped so only live DCM sketches are flushed.
            if (selection == null || selection.IsDeleted || !SketchHelper.IsDCubed(selection))
            {
                return;
            }

            CleanUpOtherCurvesAfterDrag(selection.GetParent<IDCMSketchCurveContainer>());
        }

        /// <summary>
        /// Cleanup geometry flags after a selection moved and copied - used to clean up shadow data from super sketcher - to still have the original data available
        /// to help on other copies being made e.g. and used where associative copy is used
        /// </summary>
        /// <param name="selections"> selection </param>
        public static void CleanUpAfterDrag(IList<IEvaluation> selections)
        {
            // Distinct avoids flushing the same selection twice; selections in one container still
            // flush it once each.
            foreach (IEvaluation selection in selections.Distinct())
            {
                CleanUpAfterDrag(selection);
            }
        }

        /// <summary>
        /// Clean up all flags of geometry help on remaining objects after dragging
        /// </summary>
        /// <param name="container"> container </param>
        private static void CleanUpOtherCurvesAfterDrag(IDCMSketchCurveContainer container)
        {
            // Helper points are flushed before the shadow data of the document is cleared.
            FlushAllTempHelpPoints(container.DCMProviderProxy);
            DCMDataManagerBase.Instance.ClearAllShadowDataOnDragEnd(container.Definition.Document);
        }

        /// <summary>
        /// Removes the start, end and center points of open arcs and elliptical arcs from the selection, so that these curves are moved rigidly
        /// </summary>
        /// <param name="selections"> selected dcm geoms - modified when points are removed</param>
        /// <returns> true if more than one geometry remains in the selection </returns>
        private static bool DoRigidTransform(ref IList<IDCMGeometry> selections)
        {
            // Fewer than two geometries are never treated as rigid and nothing is removed.
            if (selections.Count < 2)
            {
                DCMProviderManager.Instance.WriteDebugLine("Not enough geometry to do rigid transform");
                return false;
            }

            List<IDCMGeometry> curveGeometries = selections.Where(dcmGeometry => dcmGeometry.Identify() != DCMGeometryType.Point).ToList();
            List<IDCMGeometry> pointGeometries = selections.Where(dcmGeometry => dcmGeometry.Identify() == DCMGeometryType.Point).ToList();

            foreach (IDCMGeometry curveGeometry in curveGeometries)
            {
                IDCMGeometry startPointProxy = null;
                IDCMGeometry endPointProxy = null;
                IDCMGeometry centerPointProxy = null;
                if (curveGeometry.Identify() == DCMGeometryType.Circle || curveGeometry.Identify() == DCMGeometryType.Ellipse)
                {
                    Point3D startPoint = curveGeometry.Owner.GetISketchCurve.StartPoint;
                    Point3D endPoint = curveGeometry.Owner.GetISketchCurve.EndPoint;

                    // closed curves keep their points
                    if (!startPoint.IsInVicinity(endPoint, Accuracy.LengthAccuracy))
                    {
                        if (curveGeometry.Identify() == DCMGeometryType.Circle)
                        {
                            startPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.ArcStartPoint, Point3D.Origin);
                            endPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.ArcEndPoint, Point3D.Origin);
                            centerPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.CenterPoint, Point3D.Origin);
                        }

                        if (curveGeometry.Identify() == DCMGeometryType.Ellipse)
                        {
                            startPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.EllipseStartPoint, Point3D.Origin);
                            endPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.EllipseEndPoint, Point3D.Origin);
                            centerPointProxy = curveGeometry.Owner.GetCurvePointProxy(DCMPointType.EllipseCenterPoint, Point3D.Origin);
                        }

                        if (startPointProxy != null && pointGeometries.Contains(startPointProxy))
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Removing a curve start point");
                            selections.Remove(startPointProxy);
                        }

                        if (endPointProxy != null && pointGeometries.Contains(endPointProxy))
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Removing a curve end point");
                            selections.Remove(endPointProxy);
                        }

                        if (centerPointProxy != null && pointGeometries.Contains(centerPointProxy))
                        {
                            DCMProviderManager.Instance.WriteDebugLine("Removing a center point");
                            selections.Remove(centerPointProxy);
                        }
                    }
                }
            }

            DCMProviderManager.Instance.WriteDebugLine("Selections count after removal is " + selections.Count);
            // True only when more than one geometry remains after removal.
            return selections.Count > 1;
        }

        /// <summary>
        /// allows to  do the dynamic drag eval for spline since vertices are easy - everything else will be a bit harder to be picky with
        /// </summary>
        /// <param name="splineBeingModified"> spline being modified </param>
        /// <param name="newCurve"> new resulting curve after a spline pull is done </param>
        /// <param name="inFirstDrag"> allows tracking the count of the drag for multiple drags if needed </param>
        /// <param name="table"> modified table after dynamic evaluation</param>
        /// <returns> true is the drag was successful </returns>
        public static bool DynamicEvaluate(ISketchCurve splineBeingModified, ITrimmedCurve newCurve, bool inFirstDrag, out ModifiedCurveTable table)
        {
            table = new ModifiedCurveTable();

            if (!License.Instance.IsSuperSketcherEnabled)
            {
                return false;
            }

            IDatum datum = (IDatum)splineBeingModified.Parent.Parent;
            List<Pair<IDCMGeometry, Matrix>> listOfTranformedPoints = new List<Pair<IDCMGeometry, Matrix>>();
            SketchSplineProxy spProxy =
                ((IHasCurveProxy)splineBeingModified).CurveProxy(datum) as SketchSplineProxy;
            DCMSplineProxy syncSpProxy = spProxy?.DCMHelper as DCMSplineProxy;
            if (syncSpProxy == null)
            {
                return false;
            }

            IDatum datumInMast = spProxy.Parent as IDatum;
            IDCMProviderProxy dcmProvider = DCMProviderManager.Instance.GetDcmProvider(datumInMast);
            if (dcmProvider == null)
            {
                return false;
            }

            ISpline dcmNewGeom = newCurve.GetGeometry<ISpline>();
            if (dcmNewGeom == null)
            {
                return false;
            }

            Matrix transformationMatrixForShadow = DCMSketchCurveProxyHelper.GetTransformToDCMPlane(splineBeingModified);
            dcmNewGeom.GetBSplineData().GetNurbsData(out NurbsData nrbsDataForNewGeom, out IList<ControlPoint> cpts);

            // in the case of the copy on move - we may no longer be able to create the defs needed to approximate the shadow - since there are too many of them
            // using the shadow as the def and using the pull on the self - creates a mini undify - this is a limitation but needs more fixing
            if (cpts.Count != spProxy.GetNumControlPoints())
            {
                DCMReplaceSplineUndoAction.Create(splineBeingModified, datumInMast, splineBeingModified.TrimmedCurve, newCurve);                
                // just to get it to look right, it will start with shadow matrix back in the drag end: this needs to match the Undify results
                spProxy.SetShadowCurve(newCurve);
                return false;
            }

            for (int ii = 0; ii < cpts.Count; ii++)
            {
                var destCtrlPt = cpts[ii];
                Point3D posInDcmPlane = spProxy.ControlPoint(ii);
                // create transform from point
                // only populate if the two positions are different to allow only moved pts to change
                Matrix transformMatrix = Matrix.CreateTranslation((transformationMatrixForShadow * destCtrlPt.Position) - posInDcmPlane);
                // Only moved control points become drag requests; untouched points stay free for
                // the solver to keep in place.
                if (!transformMatrix.IsIdentity)
                {
                    Pair<IDCMGeometry, Matrix> newPair = new Pair<IDCMGeometry, Matrix>(
                        syncSpProxy.GetSplineControlPointProxy(ii),
                        transformMatrix);
                    listOfTranformedPoints.Add(newPair);
                }
            }

            DCMDragData dragData = new DCMDragData();
            foreach (Pair<IDCMGeometry, Matrix> obj in listOfTranformedPoints)
            {
                DCMDragEvaluator dcmDragEvaluator = new DCMDragEvaluator(obj.First, obj.Second);
                // Points the solver reports as constrained geometry or local help points are never
                // dragged directly, so a pull on them is dropped rather than fighting the
                // constraints.
                if (obj.First.GetStatus() != DCMNodeStatus.ConstrainedGeom
                    && obj.First.GetStatus() != DCMNodeStatus.LocalHelp)
                {
                    dcmDragEvaluator.AppendSelectionDragDataForPoint(ref dragData);
                }
            }

            // in case we transformed then reverted this last transform
            if (inFirstDrag)
            {
                dcmProvider.Reset();
            }
            // evaluate the drag data for moving the dragged objects only
            dcmProvider.DynamicEvaluate(dragData);

            // get the changed curves and assign the trimmed curves as shadow curves on the SketchCurveProxy
            table = DCMSketchCurveProxyHelper.GetModifiedCurveTable(dcmProvider, false, true);
            return true;
        }
    }
}
