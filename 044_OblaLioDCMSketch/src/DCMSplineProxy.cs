using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.DCMSketch
{
    public class DCMSplineProxy : DCMSketchCurveProxy, IDCMSplineProxy
    {
        #region Private Fields

        private DCMGeometry startProxy; // DCMPoint or null
        private DCMGeometry endProxy; // DCMPoint or null
        private ControlPoint startingControlPoint;
        private ControlPoint endingControlPoint;
        private List<DCMGeometry> controlPointProxies;
        private List<DCMGeometry> fitPointProxies;
        private IDCMConstraint closedConstraintProxy;
        private DCMSplineShape splineShape;
        private DCMSplineDriver splineDriver;
        private DCMSplineDefinition? replacementDefinition;
        private bool justChangedReferenceStatus;
        enum ControlPointChange
        {
            ControlPointIncreased,
            ControlPointDecreased,
            ControlPointUnchanged
        }
       
        const bool debugSpline = false;

        #endregion

        #region Constructor
        public DCMSplineProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve) : base(dcmProvider, sketchCurve)
        {
            geometryType = DCMGeometryType.dcmGeomSpline;
            controlPointProxies = new List<DCMGeometry>();
            fitPointProxies = new List<DCMGeometry>();
            startProxy = null;
            endProxy = null;
            closedConstraintProxy = null;
            replacementDefinition = null;
            splineShape = DCMSplineShape.dcmSplineShapeUnknown;
            splineDriver = DCMSplineDriver.dcmSplineDriverControlPoint;
        }
        #endregion

        #region IDCMGeometry
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords)
        {
            if (GetISketchCurve.GetCurveType != CurveType.Nurbs)
                return null;
            
            if (pointToFetch == DCMPointType.dcmPointSplineStart)
                return startProxy;

            if (pointToFetch == DCMPointType.dcmPointSplineEnd)
                return endProxy;

            if (pointToFetch == DCMPointType.dcmPointSplineControl)
            {
                return GetControlPointProxy(ptCoords);
            }

            return GetFitPointProxy(ptCoords);
        }

        /// <summary>
        /// The curve, start and end entries may be null. AddUnique keeps closed splines from
        /// listing a node twice where start or end is also a control point.
        /// </summary>
        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            var returnVal = new List<IDCMGeometry> { curveProxy, startProxy, endProxy };
            returnVal.AddUnique(fitPointProxies.Where(p => p != null));
            returnVal.AddUnique(controlPointProxies.Where(p => p != null));
            return returnVal;
        }

        /// <summary>
        /// The points are published before the curve is created, because the definition must carry
        /// their nodes. On failure the curve is marked as not in the solver, and the method returns
        /// false.
        /// </summary>
        public override bool AddDCMGeometry()
        {
            bool result = false;
            DCMSplineDefinition splineDef = new DCMSplineDefinition();
            if (!GetSplineDefinition(ref splineDef))
                return result;

            PublishControlPoints(ref splineDef);
            PublishFitPoints(ref splineDef);

            curveProxy = new DCMSpline(this);
            justChangedReferenceStatus = false;

            splineShape = splineDef.shape;
            if (dcmProvider.AddSplineGeometry(curveProxy, ref splineDef))
            {
                if (IsReferenceCurve)
                {
                    dcmProvider.FixGeometry(curveProxy);
                }
                result = true;
            }
            else
            {
                curveProxy.SetStatus(DCMNodeStatus.dcmNodeStatusNotDCubed);
            }
            return result;
        }

        /// <summary>
        /// Fit points are unpublished before control points, because open fit ends share control
        /// nodes and are only removed with the control points.
        /// </summary>
        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, curveProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, endProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, startProxy, deleteUserConstraints);
            UnpublishFitPoints();
            UnpublishControlPoints();
            dcmProvider.RemoveGeometry(curveProxy);
            Clean();
            return true;
        }

        public override void Clean()
        {
            startProxy = null;
            endProxy = null;
            base.Clean();
        }

        /// <summary>
        /// Returns null when nothing changed. Change records are cleared even if no spline could be
        /// built. The result is moved back out of the DCM plane with the inverse plane transform.
        /// </summary>
        public override ITrimmedCurve UpdateCurve()
        {
            if (!changeSet.Any())
                return null;
            ISCSketchCurveProxy geom = GetISketchCurve;
            ITrimmedCurve curve = null;
            ISpline mySpline = geom.Curve as ISpline;
            if (mySpline != null)
            {
                ISpline newspline = null;
                switch (splineDriver)
                {
                    case DCMSplineDriver.dcmSplineDriverControlPoint:
                        newspline = UpdateControlPointSpline(mySpline, changeSet);
                        break;
                    case DCMSplineDriver.dcmSplineDriverInterpPoint:
                        newspline = UpdateInterpolationPointSpline(mySpline, changeSet);
                        break;
                }
                if (newspline != null)
                {
                    if (!geom.TransformToDCMPlane.IsIdentity)
                        curve = TrimmedCurve.Create(newspline.CreateTransformedCopy(geom.TransformToDCMPlane.Inverse), geom.TrimmedCurve.Interval);
                    else
                        curve = TrimmedCurve.Create(newspline, geom.TrimmedCurve.Interval);
                }
            }

            ClearChangeRecords();

            return curve;
        }

        public override IList<IDCMDimension> GetDimensions()
        {
            var returnVal = new List<IDCMDimension>();
            if (startProxy != null)
                returnVal.AddRange(startProxy.GetDimensions());
            if (endProxy != null)
                returnVal.AddRange(endProxy.GetDimensions());
            returnVal.AddRange(curveProxy.GetDimensions());
            return returnVal;
        }

        /// <summary>
        /// The spline cannot move if the curve is fixed or well defined, or if its start or end
        /// point is fixed.
        /// </summary>
        public override bool IsAllowedToMove()
        {
            if (curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                return false;

            if (startProxy != null)
            {
                if (startProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                    return false;
            }

            if (endProxy != null)
            {
                if (endProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// For spline curves we need to ensure that we have the right number of points
        /// this is complicated by the fact that for closed curves the last DOF is really redundant
        /// We also have to check whether the natural underlying surface is closed or not
        /// </summary>
        public override bool? ReEvaluateDCMGeometry(bool? createGeometry)
        {
            createGeometry = null;
            BSplineData nurbsCurve = DCMSketchHelper.GetBSplineData(((IHasCurve)GetISketchCurve.TrimmedCurve)?.Curve as ISpline);
            nurbsCurve?.GetNurbsData(out var nurbsData, out var controlPoints);

            if (nurbsCurve == null)
                return null;

            DCMSplineShape shape = nurbsCurve.IsClosed ? (nurbsCurve.IsPeriodic ? DCMSplineShape.dcmSplineShapePeriodic : DCMSplineShape.dcmSplineShapeClosed) : DCMSplineShape.dcmSplineShapeOpen; 
            switch (shape)
            {
                case DCMSplineShape.dcmSplineShapeOpen:
                    createGeometry = false;
                    if (closedConstraintProxy != null)
                    {
                        dcmProvider.RemoveConstraint(closedConstraintProxy);
                        closedConstraintProxy = null;
                    }
                    break;
                case DCMSplineShape.dcmSplineShapePeriodic:
                    createGeometry = true;
                    break;

                case DCMSplineShape.dcmSplineShapeClosed:
                    createGeometry = true;
                    break;
            }
            return createGeometry;
        }
        #endregion

        #region IDCMSplineProxy
        /// <summary>
        /// Give back the number of DCM geometries corresponding to the control points of this spline
        /// </summary>
        /// <returns></returns>
        public int GetNumControlPoints()
        {
            return controlPointProxies.Count;
        }

        /// <summary>
        /// Give back the number of DCM geometries corresponding to the fitting points of this spline
        /// </summary>
        /// <returns></returns>
        public int GetNumFitPoints()
        {
            return fitPointProxies.Count;
        }

        /// <summary>
        /// Proxy for fetching control point proxies by index
        /// </summary>
        /// <returns>IDCMGeometry value correponding to a DCMGeometry of the control point</returns>
        public IDCMGeometry GetSplineControlPointProxy(int index)
        {
            IDCMGeometry returnVal = null;
            if (controlPointProxies.Count > index)
            {
                returnVal = controlPointProxies[index];
            }
            return returnVal;
        }

        /// <summary>
        /// Proxy for fetching fit point proxies by index
        /// </summary>
        /// <returns>IDCMGeometry value correponding to the proxy for accessing the DCM data for this point</returns>
        public IDCMGeometry GetFitPointProxy(int index)
        {
            IDCMGeometry returnVal = null;
            if (fitPointProxies.Count > index)
            {
                returnVal = fitPointProxies[index];
            }
            return returnVal;
        }

        /// <summary>
        /// Used when DCMPoint objects are being destroyed to sever backpointers
        /// </summary>
        public void RemoveControlPointProxy(DCMGeometry point)
        {
            controlPointProxies.Remove(point);
        }

        /// <summary>
        /// Used when DCMPoint objects are being destroyed to sever backpointers
        /// </summary>
        public void RemoveFitPointProxy(DCMGeometry point)
        {
            fitPointProxies.Remove(point);
        }

        /// <summary>
        /// The modeler spline is changed first, then the solver is told. Nothing happens if the
        /// owner is not a spline.
        /// </summary>
        public void SetPeriodic(bool periodic)
        {
            ISpline spline = GetOwnerSpline();
            if (spline != null)
            {
                spline.SetPeriodic(periodic);
                dcmProvider.ChangeSplinePeriodicity(curveProxy, periodic);
            }
        }

        public DCMSplineDriver SplineDriver
        {
            get { return splineDriver; }
            // Values other than the two driver kinds are ignored, and republishing happens only on
            // a real change.
            set
            {
                if (value == DCMSplineDriver.dcmSplineDriverControlPoint || value == DCMSplineDriver.dcmSplineDriverInterpPoint)
                {
                    if (value != splineDriver)
                    {
                        splineDriver = value;
                        RepublishSpline();
                    }
                }
            }
        }

        /// <summary>
        /// Updates a spline's definition, only in cases where we haven't replaced the geometry
        /// </summary>
        /// <param name="mask">controls which portions of the definition are actually set</param>
        public void UpdateDefinition(DCMSplineMask mask)
        {
            if (replacementDefinition != null)
            {
                dcmProvider.ReplaceSplineGeometry(curveProxy, replacementDefinition.GetValueOrDefault());
                return;
            }
            if (splineDriver == DCMSplineDriver.dcmSplineDriverInterpPoint)
            {
                DCMSplineDefinition splineDefinition = new DCMSplineDefinition();
                GetSplineDefinition(ref splineDefinition);
                dcmProvider.UpdateSplineGeometry(curveProxy, ref splineDefinition, mask);
            }
        }
        /// <summary>
        /// Replaces the current spline definition with a new one based on the input ITrimmedCurve
        /// </summary>
        /// <param name="replacementCurve">Curve to replace current geometry</param>
        /// <returns></returns>
        public void ReplaceDefinition(ITrimmedCurve replacementCurve)
        {
            BSplineData curveData = DCMSketchHelper.GetBSplineData(replacementCurve.GetGeometry<ISpline>());
            curveData.GetNurbsData(out var data, out var newControlPoints);
            int numOldControlPoints = GetNumControlPoints();
            bool knotCountChanged = newControlPoints.Count > numOldControlPoints;
            int numControlPointsRemoved = numOldControlPoints - newControlPoints.Count;

            ControlPointChange controlPointChange = ControlPointChange.ControlPointUnchanged;
            if (knotCountChanged)
                controlPointChange = ControlPointChange.ControlPointIncreased;
            if (newControlPoints.Count < numOldControlPoints)
                controlPointChange = ControlPointChange.ControlPointDecreased;

            // A copy is taken before PublishFitPoints, because that call appends the new proxies
            // to the same list.
            IList<DCMGeometry> oldFitPointProxies = fitPointProxies.ToList();
            // These are the interior control proxies, taken before republishing. Anything not
            // reused ends up removed below. This needs at least two existing control proxies.
            List<DCMGeometry> surplusControlPointProxies = controlPointProxies.GetRange(1, controlPointProxies.Count - 2);

            DCMSplineDefinition splineDefinition = new DCMSplineDefinition();
            GetSplineDefinition(ref splineDefinition, replacementCurve);
            // Give the method the ability to publish control points near the beginning (start/endProxy) or end (oldProxy) of the list
            // publishing at the start indicates that the start proxy is probably new
            // publishing at the the end indicates that the end proxy might be new
            PublishControlPointsOnReplace(ref splineDefinition, controlPointChange, out var oldStartProxy, out var oldEndProxy);
            PublishFitPoints(ref splineDefinition, false);

            // we need to keep track of the old spline shape so that we can do the right thing publishing control points/fit points
            DCMSplineShape oldShape = splineShape;
            splineShape = splineDefinition.shape;
            // we need to park these references so they can be used by AddDCMGeometry when it gets called by the curve update code
            replacementDefinition = splineDefinition;
            dcmProvider.ReplaceSplineGeometry(curveProxy, splineDefinition);

            // Get rid of the old fit point DCM objects
            for (int i = 0, numOldFitPoints = oldFitPointProxies.Count; i < numOldFitPoints; i++)
            {
                if (oldFitPointProxies[i] != null)
                {
                    DCMGeometry geometry = oldFitPointProxies[i];
                    foreach (IDCMConstraint constraint in dcmProvider.GetConstraints(geometry))
                        constraint.Owner.GetConstraintProxy.Delete(); //reset the curve data too
                    dcmProvider.RemoveGeometry(geometry);
                }
            }

            // The new proxies were appended after the old ones, so the first oldCount entries are
            // the ones just removed from the solver.
            if (oldFitPointProxies.Count < fitPointProxies.Count)
                fitPointProxies.RemoveRange(0, oldFitPointProxies.Count); // Trim off the old points

            // When a closed curve opens, the old end proxy is no longer used as a control point
            // and is removed with the surplus.
            if (splineDefinition.shape == DCMSplineShape.dcmSplineShapeOpen && oldShape != DCMSplineShape.dcmSplineShapeOpen && oldEndProxy != null)
                surplusControlPointProxies.Add(oldEndProxy);

            // Get rid of surplus control point proxies
            foreach (DCMGeometry surplus in surplusControlPointProxies)
            {
                foreach (IDCMConstraint constraint in dcmProvider.GetConstraints(surplus))
                    constraint.Owner.GetConstraintProxy.Delete(); //reset the curve data too
                if (surplus != null)
                    dcmProvider.RemoveGeometry(surplus);
            }

            // If we are closed and the start point is no longer the first control point, get rid of the old start point
            if (splineDefinition.shape != DCMSplineShape.dcmSplineShapeOpen && startProxy != null)
            {
                if (startProxy != controlPointProxies[0])
                {
                    dcmProvider.RemoveGeometry(startProxy);
                    startProxy = controlPointProxies[0];
                }
            }
            // This may be a noop if we are closed, but it'll get cleaned up
            if (oldStartProxy != null)
            {
                foreach (IDCMConstraint constraint in dcmProvider.GetConstraints(oldStartProxy))
                    constraint.Owner.GetConstraintProxy.Delete(); //reset the curve data too
                dcmProvider.RemoveGeometry(oldStartProxy);
            }
            if (oldEndProxy != null)
            {
                // We also need to get rid of an old end proxy if we have one
                foreach (IDCMConstraint constraint in dcmProvider.GetConstraints(oldEndProxy))
                    constraint.Owner.GetConstraintProxy.Delete(); //reset the curve data too
                dcmProvider.RemoveGeometry(oldEndProxy);
            }

            // When the count dropped, the trailing entries left over from the old list are cut
            // off.
            if (!knotCountChanged && controlPointProxies.Count != newControlPoints.Count)
            {
                for (int i = 0; i < numControlPointsRemoved; i++)
                    controlPointProxies.RemoveAt(controlPointProxies.Count - 1);
            }

            // this reindexes the points which might have gotten out of order in the process above
            if (controlPointProxies.GetLastMember() is DCMPoint dcmPoint)
                dcmPoint.SetPointIndex(controlPointProxies.Count - 1);

            // Force the spline under our DCM to update so that we don't get the old value
            GetISketchCurve.Definition.FlagForResolve();

            dcmProvider.Evaluate();
            replacementDefinition = null;
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Fills the DCM spline definition from the sketch curve or from the given replacement curve
        /// </summary>
        /// <returns>true if we successfully figured out the splineDef, false if something is wrong</returns>
        private bool GetSplineDefinition(ref DCMSplineDefinition splineDef, ITrimmedCurve curveToReplace = null)
        {
            ISCSketchCurveProxy geom = GetISketchCurve;
            bool result = true;
            ITrimmedCurve owner = curveToReplace ?? geom.TrimmedCurve;
            if (owner?.Curve is ISpline mySpline)
            {
                BSplineData myBSpline = DCMSketchHelper.GetBSplineData(mySpline);

                myBSpline.GetNurbsData(out var nurbsData, out var controlPoints);

                splineDef.shape = myBSpline.IsClosed ? (myBSpline.IsPeriodic ? DCMSplineShape.dcmSplineShapePeriodic : DCMSplineShape.dcmSplineShapeClosed) : DCMSplineShape.dcmSplineShapeOpen;
                splineDef.driver = splineDriver;
                splineDef.degree = myBSpline.Degree;

                //Upload the control point data
                splineDef.n_ctrl_pts = controlPoints.Count;
                splineDef.cp_positions = new double[splineDef.n_ctrl_pts * 2];
                splineDef.cp_weights = new double[splineDef.n_ctrl_pts];
                for (var i = 0; i < splineDef.n_ctrl_pts; i++)
                {
                    var controlPoint = controlPoints[i];
                    var coords = geom.GetPointInDCMPlane(controlPoint.Position);
                    splineDef.cp_positions[i*2] = coords.X;
                    splineDef.cp_positions[i*2+1] = coords.Y;
                    splineDef.cp_weights[i] = controlPoint.Weight;
                }
                // Check to see if the starting or ending control points have changed
                if (controlPoints[0] != startingControlPoint)
                {
                    startingControlPoint = controlPoints[0];
                    splineDef.startControlPointChanged = true;
                }
                else
                    splineDef.startControlPointChanged = false;
                if (controlPoints.GetLastMember() != endingControlPoint)
                {
                    endingControlPoint = controlPoints.GetLastMember();
                    splineDef.endControlPointChanged = true;
                }
                else
                    splineDef.endControlPointChanged = false;

                splineDef.cp_g_nodes = null;

                //Upload the knot data
                int stateKnotCount = splineDef.n_ctrl_pts + splineDef.degree + 1;
                int myCount = 0;
                splineDef.knot_vector = new double[stateKnotCount];

                for (int knotI = 0; knotI < myBSpline.KnotMultiplicityArray.Length; knotI++)
                {
                    for (int knotM = 0; knotM < myBSpline.KnotMultiplicityArray[knotI]; knotM++)
                    {
                        // If the multiplicities add up to more than that count, the extra knots
                        // are dropped and the definition is reported as failed. The break only
                        // leaves the inner loop.
                        if (myCount < stateKnotCount)
                            splineDef.knot_vector[myCount++] = myBSpline.KnotsArray[knotI];
                        else
                        {
                            result = false;
                            break;
                        }
                    }
                }

                // Upload the fit data
                IList<Point3D> fitPointCoordinates = mySpline.GetPoints();
                // This is true for closed splines as well as periodic ones, so "periodic" here
                // means any shape that is not open.
                bool isPeriodic = splineDef.shape != DCMSplineShape.dcmSplineShapeOpen;
                // if we are in fit point driven mode it's easier to give the spline a derivative boundary condition
                // so it can be stiff when we want it to be, but only do that when it's open
                bool derivatives = !isPeriodic && splineDriver != DCMSplineDriver.dcmSplineDriverControlPoint;
                splineDef.derivatives = derivatives;
                           
                // We may not have any internal fit points
                splineDef.n_fit_pts = isPeriodic ? fitPointCoordinates.Count - 1 : fitPointCoordinates.Count;
                if (derivatives)
                    splineDef.n_fit_pts += 2;
                splineDef.fp_positions = new double[splineDef.n_fit_pts*2];

                // The arrays are sized from the full fit point count, not n_fit_pts. This keeps
                // index Count - 1 valid for the closed case below, where n_fit_pts is one smaller.
                int allocSize = derivatives ? fitPointCoordinates.Count + 2 : fitPointCoordinates.Count;
                splineDef.fp_types = new DCMSplineIntConType[allocSize];
                splineDef.fp_parameters = new double[allocSize];

                // With derivatives, slot 0 is taken by the start condition, so real fit points
                // begin at slot 1. For example, 5 open fit points give n_fit_pts 7, and the loop
                // fills slots 1 to 5.
                int modifiedDelta = derivatives ? 1 : 0;
                double paramMax = double.MinValue;
                bool degenerateSpline = false;

                int fitIndex = modifiedDelta;
                for (int i = 0; i < splineDef.n_fit_pts - 2 * modifiedDelta; i++)
                {
                    var fitPoint = fitPointCoordinates[i];
                    var dcmCoords = geom.GetPointInDCMPlane(fitPoint);
                    splineDef.fp_positions[fitIndex * 2] = dcmCoords.X;
                    splineDef.fp_positions[fitIndex * 2 + 1] = dcmCoords.Y;
                    var param = mySpline.ProjectPoint(fitPoint).Param;
                    // essentially, only if the parameter is smaller than the one before it will something go wrong, so make sure it's bigger
                    if (fitIndex > 0 && param < paramMax)
                    {
                        degenerateSpline = true;
                        break;
                    }
                    splineDef.fp_parameters[fitIndex] = param;
                    splineDef.fp_types[fitIndex] = DCMSplineIntConType.dcmSplineIntConTypeGeomCoincident;
                    paramMax = param;
                    fitIndex++;
                }

                // A general corrective for the case where we are self intersecting and we've been given the
                // wrong evaluation of a point for the projection (so we think the curve is going backwards)
                if (degenerateSpline)
                {
                    // if it IS self intersecting we at least want to ID the actual intersections
                    // so we can project them properly
                    var intersections = mySpline.FindSelfIntersections(mySpline.GetInterval());
                    var intersectionEvaluations = intersections.Select(t => ((IHasCurve)mySpline).Evaluate(t)).ToList();
                    // if we are self intersecting then lets double check the intersections we've found
                    int i_intersect = 0; // this is important to prevent finding the same parameter twice
                    fitIndex = modifiedDelta;
                    for (var i = 0; i < splineDef.n_fit_pts - 2 * modifiedDelta; i++)
                    {
                        var fitPoint = fitPointCoordinates[i];
                        var dcmCoords = geom.GetPointInDCMPlane(fitPoint);
                        splineDef.fp_positions[fitIndex * 2] = dcmCoords.X;
                        splineDef.fp_positions[fitIndex * 2 + 1] = dcmCoords.Y;
                        // guess the param
                        var param = ((IHasCurve)mySpline).ProjectPoint(fitPoint).Param;
                        splineDef.fp_parameters[fitIndex] = param;
                        splineDef.fp_types[fitIndex] = DCMSplineIntConType.dcmSplineIntConTypeGeomCoincident;
                        // See if this matches the known erroneous intersections
                        for (var j = i_intersect; j < intersectionEvaluations.Count; j++)
                        {
                            var intersection = intersectionEvaluations[j];
                            // This is an exact coordinate equality. Only fit points lying exactly
                            // on a found intersection get their parameter replaced.
                            if (intersection.Point == fitPoint)
                            {
                                splineDef.fp_parameters[fitIndex] = intersection.Param;
                                i_intersect = j + 1;
                                break;
                            }
                        }
                        fitIndex++;
                    }
                }

                // Note that these have to come last, in the particular case where we are doing a fit point
                // based spline which is periodic or open
                if (isPeriodic)
                {
                    splineDef.fp_parameters[0] = owner.Interval.Start;
                    splineDef.fp_parameters[fitPointCoordinates.Count - 1] = owner.Interval.End;
                }
                else if (derivatives)
                {
                    // The end slots hold second-derivative conditions with a zero vector. Each
                    // copies the parameter of its neighbouring fit point, so the curve is held
                    // straight at its ends.
                    splineDef.fp_positions[0] = 0.0;
                    splineDef.fp_positions[1] = 0.0;
                    splineDef.fp_parameters[0] = splineDef.fp_parameters[1];
                    splineDef.fp_types[0] = DCMSplineIntConType.dcmSplineIntConType2ndDerivative;

                    int ieoc = splineDef.n_fit_pts - 1;
                    splineDef.fp_positions[ieoc * 2] = 0.0;
                    splineDef.fp_positions[ieoc * 2 + 1] = 0.0;
                    splineDef.fp_parameters[ieoc] = splineDef.fp_parameters[ieoc-1];
                    splineDef.fp_types[ieoc] = DCMSplineIntConType.dcmSplineIntConType2ndDerivative;
                }

                splineDef.fp_g_nodes = null;
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Creates one solver point per control point. On open splines the first and last are
        /// tagged as start and end points and fixed when the curve is a reference curve. Call this
        /// before the curve itself is added, because the definition carries these nodes.
        /// </summary>
        private void PublishControlPoints(ref DCMSplineDefinition splineDef)
        {
            if (splineDef.n_ctrl_pts > 0)
                splineDef.cp_g_nodes = new IDCMGeometry[splineDef.n_ctrl_pts];
            for (var i = 0; i < splineDef.n_ctrl_pts; ++i)
            {
                var type = DCMPointType.dcmPointSplineControl;
                if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen && i == 0)
                    type = DCMPointType.dcmPointSplineStart;
                else if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen && i == splineDef.n_ctrl_pts - 1)
                    type = DCMPointType.dcmPointSplineEnd;
                var dcmPoint = new DCMPoint(this, type, i);
                controlPointProxies.Add(dcmPoint);
                dcmProvider.AddGeometry(dcmPoint);
                splineDef.cp_g_nodes[i] = dcmPoint;
                if (type == DCMPointType.dcmPointSplineStart)
                {
                    startProxy = dcmPoint;
                    if (IsReferenceCurve)
                        dcmProvider.FixGeometry(dcmPoint);
                }
                else if (type == DCMPointType.dcmPointSplineEnd)
                {
                    endProxy = dcmPoint;
                    if (IsReferenceCurve)
                        dcmProvider.FixGeometry(dcmPoint);
                }
            }
            // Treat all control point maps for closed splines as if their control points are matched for the purpose of ensuring periodicity
            if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen)
                return;

            // On closed shapes, start and end are the first and last control nodes. An internal
            // coincident constraint keeps them together, so the solver cannot open the curve.
            startProxy = (DCMGeometry)splineDef.cp_g_nodes[0];
            endProxy = (DCMGeometry)splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1];

            var coord = new[] { default(Point3D?), default(Point3D?) };
            var dcmIds = new[] { splineDef.cp_g_nodes[0] as IDCMGeometry, splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1] as IDCMGeometry };
            closedConstraintProxy = dcmProvider.CreateConstraint(dcmIds, DCMConstraintType.dcmConstraintCoincident, coord, DCMConstraintCreationType.dcmInternal);
        }

        /// <summary>
        /// Runs before splineShape is updated, so splineShape still holds the previous shape here.
        /// Every comparison against it detects a change of shape. Existing start, end and
        /// closed-spline proxies are reused where possible; replaced ones are handed back through
        /// oldStartProxy and oldEndProxy for the caller to remove.
        /// </summary>
        private void PublishControlPointsOnReplace(ref DCMSplineDefinition splineDef, ControlPointChange knotCountChanged, out DCMGeometry oldStartProxy, out DCMGeometry oldEndProxy)
        {
            oldStartProxy = null;
            oldEndProxy = null;
            // this function is a little different, because we are going to be reusing control point proxies when we can,
            // and we don't want them all to be deleted
            // we are always going to publish n_ctrl_pts fresh control point proxies
            // but we want to decouple that from actually removing the previous control point proxies
            if (splineDef.n_ctrl_pts > 0)
                splineDef.cp_g_nodes = new IDCMGeometry[splineDef.n_ctrl_pts];
            for (var i = 0; i < splineDef.n_ctrl_pts; ++i)
            {
                var type = DCMPointType.dcmPointSplineControl;
                if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen && i == 0)
                {
                    type = DCMPointType.dcmPointSplineStart;
                    // A new open start proxy is made only when the first control point changed and
                    // the shape also changed. Otherwise the existing start proxy is put back into
                    // slot 0 further down.
                    if (splineDef.startControlPointChanged && splineDef.shape != splineShape)
                    {
                        oldStartProxy = startProxy;
                        startProxy = new DCMPoint(this, type, i);
                        dcmProvider.AddGeometry(startProxy);
                    }
                }
                else if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen && i == splineDef.n_ctrl_pts - 1)
                {
                    type = DCMPointType.dcmPointSplineEnd;
                    if (splineDef.endControlPointChanged && splineDef.shape != splineShape)
                    {
                        oldEndProxy = endProxy;
                        endProxy = new DCMPoint(this, type, i);
                        dcmProvider.AddGeometry(endProxy);
                    }
                }
                // special case to handle the situation where we are changing the start points on a closed spline
                // we need to create a new start proxy, but they must be coincident
                // as a result we must reindex the control points so the old start proxy is removed properly
                if (splineDef.shape != DCMSplineShape.dcmSplineShapeOpen && i == 0 && splineDef.startControlPointChanged && splineDef.shape != splineShape)
                {
                    oldStartProxy = startProxy;
                    startProxy = new DCMPoint(this, type, i);
                    dcmProvider.AddGeometry(startProxy);
                    controlPointProxies[i] = startProxy;
                    splineDef.cp_g_nodes[i] = startProxy;
                }
                else if (splineDef.shape != DCMSplineShape.dcmSplineShapeOpen && i == splineDef.n_ctrl_pts - 1 && splineDef.endControlPointChanged && splineDef.shape != splineShape)
                {
                    // special case to handle the situation where we are changing the end points on a closed spline
                    // we need to create a new end proxy, but they must be coincident
                    // as a result we must reindex the control points so the old end proxy is removed properly
                    oldEndProxy = endProxy;
                    endProxy = new DCMPoint(this, type, i);
                    dcmProvider.AddGeometry(endProxy);
                    // With an unchanged count, the list was built from the interior points only,
                    // so the end proxy is appended. After a count change, slot i already exists
                    // and is overwritten.
                    if (knotCountChanged == ControlPointChange.ControlPointUnchanged)
                    {
                        controlPointProxies.Add(endProxy);
                        splineDef.cp_g_nodes[i] = endProxy;
                    }
                    else
                    {
                        controlPointProxies[i] = endProxy;
                        splineDef.cp_g_nodes[i] = endProxy;

                    }
                }
                else
                {
                    // in the case where we are not forcibly closing a spline, but removing constraints
                    // to allow it not to be closed we have to patch in the start/end point proxies so that when they expire
                    // all the DCM nodes get cleaned up properly
                    if (i == 0 && type == DCMPointType.dcmPointSplineStart)
                    {
                        controlPointProxies[i] = startProxy;
                        splineDef.cp_g_nodes[i] = startProxy;
                        continue;
                    }
                    if (i == splineDef.n_ctrl_pts - 1 && type == DCMPointType.dcmPointSplineEnd)
                    {
                        if (knotCountChanged == ControlPointChange.ControlPointUnchanged)
                        {
                            controlPointProxies.Add(endProxy);
                            splineDef.cp_g_nodes[i] = endProxy;
                        }
                        else
                        {
                            // this is not the first time we have opened a spline from this
                            if ((splineDef.shape == DCMSplineShape.dcmSplineShapeOpen) && (splineDef.shape != splineShape) && (knotCountChanged == ControlPointChange.ControlPointUnchanged))
                                oldEndProxy = controlPointProxies[i];
                            controlPointProxies[i] = endProxy;
                            splineDef.cp_g_nodes[i] = endProxy;
                        }
                        continue;
                    }
                    
                    // this is a reused closed spline point
                    if (splineDef.shape == DCMSplineShape.dcmSplineShapeClosed || splineDef.shape == DCMSplineShape.dcmSplineShapePeriodic)
                    {
                        if (splineShape == DCMSplineShape.dcmSplineShapeClosed || splineShape == DCMSplineShape.dcmSplineShapePeriodic)
                        {
                            // reuse the start point for this closed spline
                            if (i == 0 && oldStartProxy == null)
                            {
                                controlPointProxies[i] = startProxy;
                                splineDef.cp_g_nodes[i] = startProxy;
                                continue;
                            }
                            // This is a special case for closed splines - if we are trying to render a new periodic spline
                            // as a closed spline (on a surface only) and the end points are coinicident we should just reset
                            // the first (and only) non-start point proxy to the endProxy so it's properly associated
                            if ((i == splineDef.n_ctrl_pts - 1) && (oldEndProxy == null) && knotCountChanged != ControlPointChange.ControlPointUnchanged)
                            {
                                controlPointProxies[i] = endProxy;
                                splineDef.cp_g_nodes[i] = endProxy;
                                continue;
                            };

                            // This is another special case - if we were previously closed and are now open we need to show the last closed point explicitly
                            if (i == splineDef.n_ctrl_pts - 1 && (oldEndProxy == null) && (knotCountChanged == ControlPointChange.ControlPointUnchanged))
                            {
                                controlPointProxies.Add(endProxy);
                                splineDef.cp_g_nodes[i] = endProxy;
                                continue;
                            }
                        }
                    }
                    // create new points and attach them to the list
                    var dcmPoint = new DCMPoint(this, type, i);
                    // This overwrites an existing slot or extends the list. Entries it overwrites
                    // are removed by the caller through its surplus list, not here.
                    if (i < controlPointProxies.Count)
                        controlPointProxies[i] = dcmPoint;
                    else
                        controlPointProxies.Add(dcmPoint);
                    dcmProvider.AddGeometry(dcmPoint);
                    splineDef.cp_g_nodes[i] = dcmPoint;
                }
            }
            // Treat all control point maps for closed splines as if their control points are matched for the purpose of ensuring periodicity

            if (splineDef.shape == DCMSplineShape.dcmSplineShapeOpen)
            {
                // no constraints for you, first time around, if we closed last time, delete our closure point
                if (splineDef.shape != splineShape && splineShape != DCMSplineShape.dcmSplineShapeOpen && closedConstraintProxy != null)
                {
                    dcmProvider.RemoveConstraint(closedConstraintProxy);
                    closedConstraintProxy = null;
                }
                return;
            }

            // With an unchanged count, the start and end proxies are re-read from the new nodes,
            // and the old closure constraint is removed before a fresh one is made. A fresh
            // coincident constraint is always created for closed shapes.
            if (splineDef.shape != DCMSplineShape.dcmSplineShapeOpen && knotCountChanged == ControlPointChange.ControlPointUnchanged)
            {
                startProxy = (DCMGeometry)splineDef.cp_g_nodes[0];
                endProxy = (DCMGeometry)splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1];
                if (closedConstraintProxy != null)
                    dcmProvider.RemoveConstraint(closedConstraintProxy);
            }

            var coord = new[] { default(Point3D?), default(Point3D?) };
            var dcmIds = new[] { splineDef.cp_g_nodes[0] as IDCMGeometry, splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1] as IDCMGeometry };
            closedConstraintProxy = dcmProvider.CreateConstraint(dcmIds, DCMConstraintType.dcmConstraintCoincident, coord, DCMConstraintCreationType.dcmInternal);
        }

        /// <summary>
        /// Each fit node slot is one of three things: the first or last control node shared as an
        /// open end, a solver point of its own, or null for a derivative condition. fitPointProxies
        /// keeps a null placeholder wherever a shared control node stands, so its indices match fit
        /// point indices. When justEnable is set, the existing points are re-added instead of new
        /// ones being created, unless the reference status has just changed.
        /// </summary>
        private void PublishFitPoints(ref DCMSplineDefinition splineDef, bool justEnable = false)
        {
            var stateFitPoints = splineDef.n_fit_pts;
            if (splineDef.derivatives)
                stateFitPoints = stateFitPoints - 2;

            if (splineDef.n_fit_pts > 0)
                splineDef.fp_g_nodes = new IDCMGeometry[splineDef.n_fit_pts];
            var fitCount = 0;

            if (splineDef.derivatives)
            {
                // This implicitly says that we have a curve constraint at the beginning and end of the first derivative
                // but that the curve constraint is created in the SC class for this class and the DCM constraint is always
                // created by DCM internally (they are never stored as DCMGeometry objects)
                splineDef.fp_g_nodes[fitCount] = null;
                ++fitCount;
            }

            // The first fit node is the first control node, so moving the spline start also moves
            // the first fit point.
            if (splineDef.n_ctrl_pts >= 0 && stateFitPoints >= 0 && splineDef.cp_g_nodes[0] != null)
            {
                splineDef.fp_g_nodes[fitCount] = splineDef.cp_g_nodes[0];
                ++fitCount;
                if (!justEnable || justChangedReferenceStatus)
                    fitPointProxies.Add(null); // placeholder for a DCMPoint that isn't actually entered right now
            }
            // Interior fit points get indices 1 to stateFitPoints - 2, matching their position in
            // the curve's point list.
            for (var i = 1; i < stateFitPoints - 1; i++)
            {
                DCMPoint dcmPoint;
                if (!justEnable || justChangedReferenceStatus)
                {
                    dcmPoint = new DCMPoint(this, DCMPointType.dcmPointSplineFit, i);
                    fitPointProxies.Add(dcmPoint);
                }
                else
                {
                    dcmPoint = fitPointProxies[i] as DCMPoint;
                }
                dcmProvider.AddGeometry(dcmPoint);
                splineDef.fp_g_nodes[fitCount] = dcmPoint;
                ++fitCount;
            }

            // An open curve ends on its last control node. A closed curve gets a fit point of its
            // own at lastIndex, because its start is already shared with control point 0.
            if (splineDef.n_ctrl_pts >= 2 && stateFitPoints >= 2 && splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1] != null)
            {
                // get the offset of the last fit point 
                int lastIndex = stateFitPoints - 1;
                if (splineDef.shape != DCMSplineShape.dcmSplineShapeOpen)
                {
                    DCMPoint dcmPoint;
                    if (!justEnable || justChangedReferenceStatus)
                    {
                        dcmPoint = new DCMPoint(this, DCMPointType.dcmPointSplineFit, lastIndex);
                        fitPointProxies.Add(dcmPoint);
                    }
                    else
                    {
                        // just reset the fit point we already have
                        dcmPoint = fitPointProxies.Last() as DCMPoint;
                    }
                    dcmProvider.AddGeometry(dcmPoint);
                    splineDef.fp_g_nodes[fitCount++] = dcmPoint;
                }
                else
                {
                    splineDef.fp_g_nodes[fitCount++] = splineDef.cp_g_nodes[splineDef.n_ctrl_pts - 1];
                    fitPointProxies.Add(null); // placeholder for a DCMPoint that isn't actually entered right now
                }
            }

            // Same idea as above, but this is set to the undefined constraint point at the end point of the 1st derivative of the curve
            // which will ensure fairness along the entire curve if it's driven by fit points
            if (!splineDef.derivatives) return;
            // This fills the trailing derivative slot only if exactly one slot is still free.
            if (fitCount == splineDef.n_fit_pts - 1)
                splineDef.fp_g_nodes[fitCount] = null;
        }

        /// <summary>
        /// Index 0 is always the placeholder for the shared start. On open curves the last entry is
        /// also a shared control node, so both are skipped here and removed with the control
        /// points.
        /// </summary>
        private void UnpublishFitPoints()
        {
            // close out the fit points - for open curves, we don't need to do anything, because the close out point
            // is actually a control point, which just needs to get removed from the list, and will show up in the list of points
            var endPoint = (splineShape == DCMSplineShape.dcmSplineShapeOpen) ? fitPointProxies.Count - 1 : fitPointProxies.Count;
            for (int i = 1; i < endPoint; ++i)
            {
                if (fitPointProxies[i] != null)
                    dcmProvider.RemoveGeometry(fitPointProxies[i]);
            }
            fitPointProxies.Clear();
        }

        /// <summary>
        /// The closure constraint is removed before the points it links.
        /// </summary>
        private void UnpublishControlPoints()
        {
            if (closedConstraintProxy != null)
            {
                dcmProvider.RemoveConstraint(closedConstraintProxy);
                closedConstraintProxy = null;
            }
            for (int i = 0; i < controlPointProxies.Count; i++)
            {
                if (controlPointProxies[i] != null)
                    dcmProvider.RemoveGeometry(controlPointProxies[i]);
            }
            controlPointProxies.Clear();
        }
        private void UnpublishControlPointsExceptFirstAndLast()
        {
            for (int i = 1; i < controlPointProxies.Count - 1; i++)
            {
                if (controlPointProxies[i] != null)
                    dcmProvider.RemoveGeometry(controlPointProxies[i]);
            }
            controlPointProxies.Clear();
        }
        /// <summary>
        /// Finds the fit point whose position in the DCM plane equals ptCoords exactly. The first
        /// match wins, and null is returned if its index has no proxy.
        /// </summary>
        private IDCMGeometry GetFitPointProxy(Point3D ptCoords)
        {
            IDCMGeometry returnVal = null;
            ISpline ownerSpline = GetOwnerSpline();
            if (ownerSpline != null)
            {
                // Search for the proxy that has this position
                // In the case of splines the represented geometry is split up into many segments, so we walk all the
                // proxies until the number of proxies has been exhausted, or until we find the matching point
                var dcmGeometries = ownerSpline.GetPoints();
                for (int i = 0; i < dcmGeometries.Count; i++)
                {
                    if (GetISketchCurve.GetPointInDCMPlane(dcmGeometries[i]) == ptCoords)
                    {
                        if (fitPointProxies.Count <= i)
                            break;
                        returnVal = fitPointProxies[i];
                        break;
                    }
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Finds the control point by exact coordinate match in the DCM plane. Coincident control
        /// points, such as the ends of a closed curve, resolve to the lowest index.
        /// </summary>
        private IDCMGeometry GetControlPointProxy(Point3D ptCoords)
        {
            IDCMGeometry returnVal = null;
            ISpline ownerSpline = GetOwnerSpline();
            if (ownerSpline != null)
            {
                // Search for the proxy that has this position
                // In the case of splines the represented geometry is split up into many segments, so we walk all the
                // proxies until the number of proxies has been exhausted, or until we find the matching point
                DCMSketchHelper.GetBSplineData(ownerSpline).GetNurbsData(out var _, out var dcmGeometries);
                for (int i = 0; i < dcmGeometries.Count; i++)
                {
                    if (GetISketchCurve.GetPointInDCMPlane(dcmGeometries[i].Position) == ptCoords)
                    {
                        if (controlPointProxies.Count <= i)
                            break;
                        returnVal = controlPointProxies[i];
                        break;
                    }
                }
            }
            return returnVal;
        }

        private ISpline GetOwnerSpline()
        {
            return (GetISketchCurve.TrimmedCurve?.Curve) as ISpline;
        }

        /// <summary>
        /// Rebuilds the definition with the new driver and re-evaluates. The result stays at
        /// aborted if the definition cannot be built.
        /// </summary>
        DCMEvaluationStatus RepublishSpline()
        {
            DCMEvaluationStatus dcmResult = DCMEvaluationStatus.dcmEvalEvalAborted;

            //doing our best to match the behavior of CreateSplineEntity proxy
            DCMSplineDefinition splineDef = new DCMSplineDefinition();
            if (GetSplineDefinition(ref splineDef))
            {
                UnpublishFitPoints();
                splineDef.cp_g_nodes = controlPointProxies.Cast<IDCMGeometry>().ToArray();
                PublishFitPoints(ref splineDef);
                dcmProvider.ReplaceSplineGeometry(curveProxy, splineDef);
                dcmResult = dcmProvider.Evaluate();
            }
            return dcmResult;
        }

        /// <summary>
        /// Only point transforms on non-fit points move control vertices, and weights are kept.
        /// Indices outside the old control point range are ignored. The DCM transform is converted
        /// to sketch coordinates before it is applied.
        /// </summary>
        private ISpline UpdateControlPointSpline(ISpline mySpline, IList<DCMChangeRecord> changeRecords)
        {
            // create a new spline with the passed parameters

            // Extract the NURBS data from the old spline
            mySpline.GetNurbsData(out var nurbsData, out var controlPoints);
            List<ControlPoint> newControlVertices = new List<ControlPoint>(controlPoints);
            int controlPointsCount = newControlVertices.Count;
            // extract changes
            foreach (var changeRecord in changeRecords)
            {
                if (changeRecord.Geometry.Identify() == DCMGeometryType.dcmGeomPoint && changeRecord.ChangeType == DCMChangeType.dcmChangeTypeTransform)
                {
                    // control points only for now
                    if (changeRecord.Geometry is IDCMPoint point && point.GetPointType() != DCMPointType.dcmPointSplineFit)
                    {
                        int i = point.GetPointIndex();
                        if (i >= 0 && i < controlPointsCount)
                        {
                            Point3D controlPoint = controlPoints[i].Position;
                            double weight = controlPoints[i].Weight;
                            controlPoint = DCMSketchHelper.dcm2scMatrix(changeRecord.Transform) * controlPoint;
                            newControlVertices[i] = new ControlPoint(controlPoint, weight);
                        }
                    }
                }
            }

            return SplineCurve.Create(new BSplineData(nurbsData, newControlVertices));
        }

        /// <summary>
        /// Moves fit points by their transforms, with start mapped to index 0 and end mapped to the
        /// last index, then reinterpolates a cubic with no end tangents. Periodicity is taken from
        /// the old curve.
        /// </summary>
        private ISpline UpdateInterpolationPointSpline(ISpline mySpline, IList<DCMChangeRecord> changeRecords)
        {
            // create a new spline with the passed parameters

            // Extract the fit points from the old spline
            var fitPoints = mySpline.GetPoints();
            var fitPointsCount = fitPoints.Count;
            // extract changes
            foreach (var changeRecord in changeRecords)
            {
                // Control points are not supported
                if (changeRecord.Geometry.Identify() == DCMGeometryType.dcmGeomPoint &&
                    changeRecord.ChangeType == DCMChangeType.dcmChangeTypeTransform)
                {
                    if (!(changeRecord.Geometry is IDCMPoint point))
                        continue;

                    var type = point.GetPointType();
                    int i;
                    switch (type)
                    {
                        case DCMPointType.dcmPointSplineStart:
                            i = 0;
                            break;
                        case DCMPointType.dcmPointSplineEnd:
                            i = fitPointsCount - 1;
                            break;
                        case DCMPointType.dcmPointSplineFit:
                            i = point.GetPointIndex();
                            break;
                        default:
                            continue;
                    }

                    // If any were found
                    if (i >= 0 && i < fitPointsCount)
                    {
                        // Take the fit point and move it by the DCM transform
                        var matrix = DCMSketchHelper.dcm2scMatrix(changeRecord.Transform);
                        fitPoints[i] = matrix * fitPoints[i];
                    }
                }
            }

            var myNurbs = DCMSketchHelper.GetBSplineData(mySpline);
            var isPeriodic = myNurbs.IsPeriodic;
            // The knots, degree and weights of the old spline are not carried over; the shape is
            // rebuilt from the fit points alone.
            return SplineCurve.InterpolateCubic(fitPoints, null, null, isPeriodic);
        }

        public bool HasValidStartAndEndProxies()
        {
            return startProxy != null && endProxy != null;
        }
        #endregion
    }
}
