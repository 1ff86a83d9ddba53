/*
 * Lets the user place a sketch point by typing a distance or a proportion measured along a
 * reference curve. The curve can be a model edge, a sketch curve, a spline drawn on a face between
 * two projected points, or a straight segment between two points. Each Create...Dimension method
 * records the active source, keeps the source object in eval, and builds or refreshes up to two
 * on-screen dimensions that share a base point and a target point. When a value is edited,
 * SetValue turns it into an arc length where needed, finds the new target with a search suited to
 * the source, rebuilds the dimensions around that point, and replaces the previously created
 * sketch point inside one command. RemoveDimensions clears all of this state so the next Create
 * call starts from nothing.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Sketch;


namespace OblaLio.UserInterface {

    /// <summary>
    /// The source field, eval and referenceCurve must always be set together, because UnderlyCurve
    /// and the target-point searches cast eval and pick a curve according to source.
    /// </summary>
    internal class PointDimensionScheme : DimensioningScheme {

        /// <summary>
        /// Supplies the window that SetValue uses for the active design context and root UI object,
        /// and the reference point reset during journal playback.
        /// </summary>
        private PointHandler pointHandler;

        /// <summary>
        /// Dimension by distance of point from a coordinate
        /// </summary>
        private CurveLengthUIDimension lengthDimension = null;

        /// <summary>
        /// Dimension by percentage of distance of point from a coordinate
        /// </summary>
        private PercentUIDimension percentDimension = null;

        //the sketch point that was created from the dimension value; it is replaced
        //each time the dimension value changes
        private ISketchCurve lastCreatedPoint = null;

        /// <summary>
        /// Holds the nominal edge, nominal face or sketch curve being measured, and is null for the
        /// two-point source; it is read back with an "as" cast matching source.
        /// </summary>
        private IEvaluation eval = null;

        /// <summary>Temporary curve which is used to restrict the point creation to be on this curve
        /// </summary>
        public ITrimmedCurve ReferenceCurve => referenceCurve;
        //A curve on which a point must be created. This curve must be a temporary one and well be regenerated during the buil of the point
        private ITrimmedCurve referenceCurve = null;

        /// <summary>
        /// Represents the instance which is used to create the dimension
        /// </summary>
        private enum DimensionSource {
            /// <summary>
            /// Edge and SketchCurve read their curve from eval, while Face and TwoPoints measure
            /// along referenceCurve.
            /// </summary>
            Edge,
            Face,
            SketchCurve,
            TwoPoints
        }

        //current source of the dimension
        private DimensionSource source = DimensionSource.Edge;

        /// <summary>
        /// Creates a new PointDimensionScheme
        /// </summary>
        public PointDimensionScheme(PointHandler pointHandler, RootUIObject rootObject) : base(rootObject) {
            this.pointHandler = pointHandler;
        }

        /// <summary>
        /// Removes all dimensions from the scheme
        /// </summary>
        public void RemoveDimensions() {
            // The fields are cleared after the base removes the dimensions, so IsEmpty becomes
            // true and the next Create call adds fresh dimensions instead of updating removed
            // ones.
            RemoveAllDimensions();
            eval = null;
            referenceCurve = null;
            lengthDimension = null;
            percentDimension = null;
            lastCreatedPoint = null;
        }

        /// <summary>
        /// Adds a dimension to the specified nom edge
        /// </summary>
        public void CreateEdgeDimension(RootUIObject rootObject, INominalEdge nomEdge, Point3D basePoint, Point3D targetPoint) {
            source = DimensionSource.Edge;
            eval = nomEdge;
            // The edge's own trimmed curve is the measuring curve, so a temporary curve left over
            // from a face or two-point source is dropped.
            referenceCurve = null;
            ITrimmedCurve underlyingCurve = nomEdge.TrimmedCurve;
            // The new dimension is only a calculator for length, base, target and geometry; when a
            // dimension already exists its values are copied into it, so the object already added
            // to the scheme is kept rather than replaced.
            CurveLengthUIDimension curveLengthDimension = CurveLengthUIDimension.Create(rootObject, underlyingCurve, basePoint,
                targetPoint, 3, true);
            if (lengthDimension == null) {
                lengthDimension = curveLengthDimension;
                AddDimension(lengthDimension);
            }
            else {
                lengthDimension.Length = curveLengthDimension.Length;
                lengthDimension.TrySetBasePoint(curveLengthDimension.BasePoint);
                lengthDimension.TargetPoint = curveLengthDimension.TargetPoint;
                lengthDimension.Geometry = curveLengthDimension.Geometry;
            }
            PercentUIDimension curvePercentDimension = PercentUIDimension.Create(rootObject, underlyingCurve, basePoint,
                    targetPoint, 2, true);
            if (percentDimension == null) {
                percentDimension = curvePercentDimension;
                AddDimension(percentDimension);
            }
            else {
                percentDimension.Percent = curvePercentDimension.Percent;
                percentDimension.TrySetBasePoint(curvePercentDimension.BasePoint);
                percentDimension.TargetPoint = curvePercentDimension.TargetPoint;
                percentDimension.Geometry = curvePercentDimension.Geometry;
            }
            // Focus goes to the proportion text, so for an edge the percentage is the value the
            // user types first.
            rootObject.SetFocus(percentDimension.DimensionText);
        }

        /// <summary>
        /// Adds a length dimension along a curve on the specified nom face
        /// </summary>
        public void CreateFaceDimension(RootUIObject rootObject, INominalFace nomFace, Point3D basePoint, Point3D targetPoint) {
            // Both points are projected onto the face, and a spline through their UV parameters on
            // the surface becomes the measuring curve; it is rebuilt on every call, so it always
            // runs from the base to the current target.
            List<ParamUV> parameters = new List<ParamUV>();
            parameters.Add(nomFace.ModelerFace.ProjectPoint(basePoint).Param);
            parameters.Add(nomFace.ModelerFace.ProjectPoint(targetPoint).Param);
            referenceCurve = Modeler.DefaultModeler.Modeler.CreateSplineUV(parameters, nomFace.ModelerFace.Surface);
            // When no spline can be built, the method returns before source and eval change, but
            // referenceCurve is already null.
            if (referenceCurve == null)
                return;

            source = DimensionSource.Face;
            eval = nomFace;
            CurveLengthUIDimension curveLengthDimension = CurveLengthUIDimension.Create(rootObject, referenceCurve, basePoint,
                targetPoint, 3, true);
            if (lengthDimension == null) {
                lengthDimension = curveLengthDimension;
                AddDimension(lengthDimension);
            }
            else {
                lengthDimension.Length = curveLengthDimension.Length;
                lengthDimension.TrySetBasePoint(curveLengthDimension.BasePoint);
                lengthDimension.TargetPoint = curveLengthDimension.TargetPoint;
                lengthDimension.Geometry = curveLengthDimension.Geometry;
            }
            // A face source shows only a length dimension, so a proportion dimension left from an
            // earlier edge or sketch curve is removed from the root object.
            if (percentDimension != null) {
                rootObject.Remove(percentDimension);
                percentDimension = null;
            }
            rootObject.SetFocus(lengthDimension.DimensionText);
        }

        /// <summary>
        /// The measuring curve is the segment from basePoint to endPoint; targetPoint is the point
        /// on it whose proportion is shown, and only a proportion dimension is kept.
        /// </summary>
        public void CreateTwoPointDimension(RootUIObject rootObject, Point3D basePoint, Point3D targetPoint, Point3D endPoint) {
            // Coincident ends would give a zero-length segment, so nothing is changed in that
            // case.
            if (basePoint == endPoint)
                return;

            source = DimensionSource.TwoPoints;
            eval = null;
            // The segment's EndPoint is what SetValue passes back later, which keeps the far end
            // fixed while the target moves.
            referenceCurve = new LineSegment(basePoint, endPoint);
            PercentUIDimension curvePercentDimension = PercentUIDimension.Create(rootObject, referenceCurve, basePoint,
                    targetPoint, 2, true);
            if (percentDimension == null) {
                percentDimension = curvePercentDimension;
                AddDimension(percentDimension);
            }
            else {
                percentDimension.Percent = curvePercentDimension.Percent;
                percentDimension.TrySetBasePoint(curvePercentDimension.BasePoint);
                percentDimension.TargetPoint = curvePercentDimension.TargetPoint;
                percentDimension.Geometry = curvePercentDimension.Geometry;
            }

            // The two-point source has no length dimension, so one left from another source is
            // removed.
            if (lengthDimension != null) {
                rootObject.Remove(lengthDimension);
                lengthDimension = null;
            }
            rootObject.SetFocus(percentDimension.DimensionText);
        }

        /// <summary>
        /// Adds a dimension to the specified sketch curve
        /// </summary>
        public void CreateSketchCurveDimension(RootUIObject rootObject, ISketchCurve sketchCurve, Point3D basePoint, Point3D targetPoint) {
            source = DimensionSource.SketchCurve;
            eval = sketchCurve;
            // Same flow as for an edge, but the sketch curve's trimmed curve is measured and eval
            // holds the sketch curve.
            referenceCurve = null;
            ITrimmedCurve underlyingCurve = sketchCurve.TrimmedCurve;
            CurveLengthUIDimension curveLengthDimension = CurveLengthUIDimension.Create(rootObject, underlyingCurve, basePoint,
                targetPoint, 3, true);
            if (lengthDimension == null) {
                lengthDimension = curveLengthDimension;
                AddDimension(lengthDimension);
            }
            else {
                lengthDimension.Length = curveLengthDimension.Length;
                lengthDimension.TrySetBasePoint(curveLengthDimension.BasePoint);
                lengthDimension.TargetPoint = curveLengthDimension.TargetPoint;
                lengthDimension.Geometry = curveLengthDimension.Geometry;
            }
            PercentUIDimension curvePercentDimension = PercentUIDimension.Create(rootObject, underlyingCurve, basePoint,
                    targetPoint, 2, true);
            if (percentDimension == null) {
                percentDimension = curvePercentDimension;
                AddDimension(percentDimension);
            }
            else {
                percentDimension.Percent = curvePercentDimension.Percent;
                percentDimension.TrySetBasePoint(curvePercentDimension.BasePoint);
                percentDimension.TargetPoint = curvePercentDimension.TargetPoint;
                percentDimension.Geometry = curvePercentDimension.Geometry;
            }
            // Focus goes to the proportion text, as for edges.
            rootObject.SetFocus(percentDimension.DimensionText);
        }

        /// <summary>
        /// Moves the point to the location given by the changed dimension value
        /// </summary>
        /// <param name="sender">Source dimension</param>
        /// <param name="e">Change event args</param>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e) {

            if (JournalManager.Instance.IsJournalRunning) {
                pointHandler.ResetRefPoint();
            }

            // UnderlyCurve is null when the source's curve is missing, for example after a failed
            // face spline; the edit is then ignored.
            ITrimmedCurve underlyCurve = UnderlyCurve;
            if (underlyCurve == null) {
                return;
            }

            IDesignContext context = pointHandler.Window.GetActiveContext<IDesignContext>();
            if (context == null) {
                return;
            }
            // Only trimmed-curve dimensions carry the base and target points used below; events
            // from other senders are ignored.
            TrimmedCurveDimension trimmedCurveDimension = sender as TrimmedCurveDimension;
            if (trimmedCurveDimension == null) {
                return;
            }

            // When no point has been created yet, an existing sketch point lying exactly at the
            // current target (compared with ==) is looked up in the usable sketch containers of
            // the root part. Once found, it is adopted, so the edit replaces it instead of adding
            // a duplicate.
            if (lastCreatedPoint == null) {
                foreach (var sketchCurveContainers in context.RootPart.GetChildren<ISketchCurveContainer>()) {
                    if (!sketchCurveContainers.UsableForGeometry) {
                        continue;
                    }
                    foreach (var sketchCurve in sketchCurveContainers.GetChildren<ISketchCurve>()) {
                        var pointCurve = sketchCurve.TrimmedCurve.GetGeometry<IPointCurve>();
                        if (pointCurve != null && pointCurve.Origin == trimmedCurveDimension.TargetPoint) {
                            lastCreatedPoint = sketchCurve;
                            break;
                        }
                    }
                    // The inner break leaves only the curve loop, so this check stops the
                    // container loop too.
                    if (lastCreatedPoint != null) {
                        break;
                    }
                }
            }

            // A proportion dimension on an edge or sketch curve is converted to an arc length: a
            // value of 0.25 on a curve of length 40 makes the search look for length 10. For two
            // points the value stays a proportion for EvalProportion, and a face has no proportion
            // dimension.
            double target = e.NewValue;
            if (!(sender is CurveLengthUIDimension)) {
                if (source == DimensionSource.Edge || source == DimensionSource.SketchCurve) {
                    target *= underlyCurve.Length;
                }
            }
            Point3D? newTargetPoint = GetTargetPoint(target);
            // A null target means the search found no point within the curve, and nothing is
            // changed.
            if (newTargetPoint == null) {
                return;
            }

            RootUIObject rootObject = pointHandler.Window.RootUIObject;
            // The matching Create method is called again with the same base point and the new
            // target. Because the dimension fields are already set, the existing dimensions are
            // updated in place; for a face this also rebuilds referenceCurve up to the new target.
            switch (source) {

                case DimensionSource.Edge: {
                        CreateEdgeDimension(rootObject, eval as INominalEdge, trimmedCurveDimension.BasePoint, (Point3D)newTargetPoint);
                        break;
                    }
                case DimensionSource.Face: {
                        CreateFaceDimension(rootObject, eval as INominalFace, trimmedCurveDimension.BasePoint, (Point3D)newTargetPoint);
                        break;
                    }
                case DimensionSource.SketchCurve: {
                        CreateSketchCurveDimension(rootObject, eval as ISketchCurve, trimmedCurveDimension.BasePoint, (Point3D)newTargetPoint);
                        break;
                    }
                case DimensionSource.TwoPoints: {
                        // The stored segment's end is reused, so the two-point line keeps its far
                        // end.
                        CreateTwoPointDimension(rootObject, trimmedCurveDimension.BasePoint, (Point3D)newTargetPoint, referenceCurve.EndPoint);
                        break;
                    }
            }
            var updatedCurve = TrimmedCurve.Create(new PointGeometryCurve(newTargetPoint.Value));

            // Inside one command, the parent is the previous point's container, or a sketch from
            // DemandSketch when no point exists yet. The previous point is deleted and a new point
            // is created on the current layer, then stored, so each later edit replaces it again.
            Session.Current.ExecuteCommand(Resources.SketchPointCommandName, () => {
                ISketchCurveContainer parent = lastCreatedPoint != null ? lastCreatedPoint.Parent : context.DemandSketch();
                if (lastCreatedPoint != null) {
                    lastCreatedPoint.Delete();
                }
                var creationInfo = new SketchCurveCreationInfo(parent,
                                                    InteractionWindow.ActiveWindow.RootContext.CurrentLayer);
                lastCreatedPoint = SketchCurve.CreateComplete(creationInfo, updatedCurve);
            });
        }


        /// <summary>
        /// Finds the face point whose spline distance from the base equals newValue, in the
        /// direction of the current target. It first finds a far UV parameter on the straight UV
        /// line from the base through the target, then bisects in UV between the base and that
        /// parameter.
        /// </summary>
        private Point3D? GetTargetPointFace(double newValue) {
            INominalFace nomFace = eval as INominalFace;
            if (lengthDimension == null)
                return null;
            IFace modelerFace = nomFace.ModelerFace;
            ParamUV basePointParam = modelerFace.ProjectPoint(lengthDimension.BasePoint).Param;
            ParamUV targetPointParam = modelerFace.ProjectPoint(lengthDimension.TargetPoint).Param;
            // Projected parameters are brought into the surface's periodic range before the UV
            // line is built from them; directions that are not periodic are left as projected.
            basePointParam = AdjustParameter(basePointParam, modelerFace.Surface);
            targetPointParam = AdjustParameter(targetPointParam, modelerFace.Surface);
            var boxUV = modelerFace.BoxUV;
            Interval intervalU = boxUV.IntervalU;
            Interval intervalV = boxUV.IntervalV;
            ParamUV? anotherParam = null;
            // Equal U values make the UV line vertical, so V values from Walk.Over across the
            // face's V interval are tried. The first one on the same side of the base as the
            // target is used.
            if (basePointParam.U == targetPointParam.U) {
                foreach (double anotherV in Walk.Over(intervalV.Low, intervalV.High)) {
                    if ((targetPointParam.V - basePointParam.V) * (anotherV - basePointParam.V) > 0) {
                        anotherParam = new ParamUV(basePointParam.U, anotherV);
                        break;
                    }
                }
            }
            // Otherwise the line is V = slope * U + intercept: with base (0, 0) and target (1, 2)
            // the slope is 2 and the intercept 0. A walked U value greater than 0 whose V falls
            // inside the V interval becomes the far parameter.
            if (anotherParam == null) {
                double slope = ((double)(targetPointParam.V - basePointParam.V)) / (targetPointParam.U - basePointParam.U);
                double intercept = basePointParam.V - slope * basePointParam.U;
                foreach (double anotherU in Walk.Over(intervalU.Low, intervalU.High)) {
                    double anotherV = slope * anotherU + intercept;
                    if (intervalV.Contains(anotherV) &&
                        (targetPointParam.U - basePointParam.U) * (anotherU - basePointParam.U) > 0) {
                        anotherParam = new ParamUV(anotherU, anotherV);
                        break;
                    }
                }
                // When no walked U gives a V inside the face box, V values are walked instead and
                // U is solved from the same line, keeping the same side-of-base rule.
                if (anotherParam == null) {
                    foreach (double anotherV in Walk.Over(intervalV.Low, intervalV.High)) {
                        double anotherU = (anotherV - intercept) / slope;
                        if (intervalU.Contains(anotherU) &&
                            (targetPointParam.V - basePointParam.V) * (anotherV - basePointParam.V) > 0) {
                            anotherParam = new ParamUV(anotherU, anotherV);
                            break;
                        }
                    }
                }
            }
            // Without a far parameter there is nothing to bisect toward, so no point is returned.
            if (anotherParam == null)
                return null;

            List<ParamUV> parameters = new List<ParamUV>();
            parameters.Add(basePointParam);
            parameters.Add((ParamUV)anotherParam);
            ParamUV minParam = basePointParam;
            ParamUV maxParam = (ParamUV)anotherParam;
            Point3D? result = null;
            //use a bisection search to find the point with the specified distance from base point
            while (minParam != maxParam) {
                ParamUV testParam = new ParamUV((minParam.U + maxParam.U) / 2, (minParam.V + maxParam.V) / 2);
                parameters[1] = testParam;
                ITrimmedCurve testCurve = Modeler.DefaultModeler.Modeler.CreateSplineUV(parameters, modelerFace.Surface);
                if (testCurve == null)
                    break;
                if (Accuracy.EqualLengths(testCurve.Length, newValue)) {
                    // The returned point is the face evaluated at the UV midpoint, not a point on
                    // the spline.
                    result = modelerFace.Evaluate(testParam).Point;
                    break;
                }
                else if (testCurve.Length < newValue) {
                    minParam = testParam;
                }
                else {
                    maxParam = testParam;
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the result of the dimension adorner, given the dimension inputs
        /// </summary>
        private Point3D? GetTargetPointEdge(double newValue) {
            // An edge source always creates both dimensions, so a missing one means there is no
            // state to search from.
            if (lengthDimension == null || percentDimension == null) {
                return null;
            }

            ITrimmedCurve curveUsed = UnderlyCurve;
            // Both ends are projected to curve parameters; when the target lies before the base,
            // the curve is reversed and the base is projected again. This way the search always
            // moves from the base toward the target side.
            double paramBegin = curveUsed.ProjectPoint(lengthDimension.BasePoint).Param;
            double paramEnd = curveUsed.ProjectPoint(lengthDimension.TargetPoint).Param;

            // if base is later, reverse
            if (paramEnd < paramBegin) {
                curveUsed = TrimmedCurve.ReverseTrimmedCurve(curveUsed);
                paramBegin = curveUsed.ProjectPoint(lengthDimension.BasePoint).Param;
            }

            Point3D? result = null;

            // The measured interval always starts at low, the base parameter, while paramBegin and
            // high narrow the bracket. For example, with the base at parameter 0, High at 1 and
            // newValue equal to half the curve length, the first test measures the length from 0
            // to 0.5.
            double low = paramBegin;
            double high = curveUsed.Interval.High;
            ICurve curveOnEdge = curveUsed.Curve;
            //use a bisection search to find the point with the specified distance from base point
            while (true) {
                // When the bracket shrinks to within length accuracy without a match, the loop
                // stops and null is returned.
                if (Accuracy.EqualLengths(paramBegin, high)) {
                    break;
                }
                double param = (paramBegin + high) * 0.5;
                double test = curveOnEdge.GetLength(new Interval(low, param));
                if (Accuracy.EqualLengths(test, newValue)) {
                    result = curveOnEdge.Evaluate(param).Point;
                    break;
                }
                else if (test < newValue) {
                    paramBegin = param;
                }
                else {
                    high = param;
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the result of the dimension adorner, given the dimension inputs
        /// </summary>
        private Point3D? GetTargetPointSketchCurve(double newValue) {
            // Same search as for an edge, since a sketch source also always creates both
            // dimensions.
            if (lengthDimension == null || percentDimension == null) {
                return null;
            }

            // The base point and target point come from the length dimension, and the curve is
            // reversed when the target projects before the base.
            ITrimmedCurve curveUsed = UnderlyCurve;
            double paramBegin = curveUsed.ProjectPoint(lengthDimension.BasePoint).Param;
            double paramEnd = curveUsed.ProjectPoint(lengthDimension.TargetPoint).Param;

            // if base is later, reverse
            if (paramEnd < paramBegin) {
                curveUsed = TrimmedCurve.ReverseTrimmedCurve(curveUsed);
                paramBegin = curveUsed.ProjectPoint(lengthDimension.BasePoint).Param;
            }

            Point3D? result = null;

            // low stays fixed at the base parameter, while paramBegin and high close in on the
            // parameter whose length from low matches newValue.
            double low = paramBegin;
            double high = curveUsed.Interval.High;
            ICurve curveOnEdge = curveUsed.Curve;
            //use a bisection search to find the point with the specified distance from base point
            while (true) {
                // A bracket narrower than length accuracy ends the search with no point.
                if (Accuracy.EqualLengths(paramBegin, high)) {
                    break;
                }
                double param = (paramBegin + high) * 0.5;
                double test = curveOnEdge.GetLength(new Interval(low, param));
                if (Accuracy.EqualLengths(test, newValue)) {
                    result = curveOnEdge.Evaluate(param).Point;
                    break;
                }
                else if (test < newValue) {
                    paramBegin = param;
                }
                else {
                    high = param;
                }
            }
            return result;
        }

        /// <summary>
        /// Calculates the result of the dimension adorner, given the dimension inputs
        /// </summary>
        private Point3D? GetTargetPointTwoPoints(double newValue) {
            // Here newValue is a proportion of the segment, not a length: 0.5 gives the midpoint
            // between the base and the stored end point.
            if (UnderlyCurve == null) {
                return null;
            }
            return UnderlyCurve.EvalProportion(newValue).Point;
        }

        /// <summary>
        /// Calculates the result of the dimension adorner, given the dimension inputs
        /// </summary>
        private Point3D? GetTargetPoint(double newValue) {
            // The target-point searches are chosen by the same source value that UnderlyCurve
            // uses; an unknown source gives null.
            switch (source) {
                case DimensionSource.Edge:
                    return GetTargetPointEdge(newValue);
                case DimensionSource.Face:
                    return GetTargetPointFace(newValue);
                case DimensionSource.SketchCurve:
                    return GetTargetPointSketchCurve(newValue);
                case DimensionSource.TwoPoints:
                    return GetTargetPointTwoPoints(newValue);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the underlying curve for the dimension adorner
        /// </summary>
        private ITrimmedCurve UnderlyCurve {
            // Edge and sketch curves are read again from eval on each access, so the current
            // geometry is measured; face and two-point sources return the stored temporary curve.
            get {
                switch (source) {
                    case DimensionSource.Edge:
                        INominalEdge designEdge = eval as INominalEdge;
                        return designEdge.TrimmedCurve;
                    case DimensionSource.Face:
                        return referenceCurve;
                    case DimensionSource.SketchCurve:
                        ISketchCurve sketchCurve = eval as ISketchCurve;
                        return sketchCurve.TrimmedCurve;
                    case DimensionSource.TwoPoints:
                        return referenceCurve;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Gets whether the point is being created 
        /// </summary>
        public bool IsEditingDimension => lastCreatedPoint != null;

        /// <summary>
        /// Gets whether any dimensions have been added
        /// </summary>
        public bool IsEmpty => lengthDimension == null && percentDimension == null;

        /// <summary>
        /// Adjusts a parameter on a surface to ensure it is within the range of a periodic parameterization
        /// </summary>
        private ParamUV AdjustParameter(ParamUV param, ISurface surface) {
            // Brings a projected UV parameter back into the surface's range in each periodic
            // direction, so base and target do not land on opposite sides of a seam.
            double u = param.U;
            double v = param.V;
            IParameterization parameterizationU = surface.ParameterizationU;
            IParameterization parameterizationV = surface.ParameterizationV;
            // u is passed through AngleHelper.ClampMin and ClampMax with the range ends, the
            // period and length accuracy; v gets the same treatment below, each only when its
            // direction is periodic.
            if (parameterizationU.IsPeriodic) {
                u = AngleHelper.ClampMin(u, parameterizationU.Range.Low, parameterizationU.Period, Accuracy.LengthAccuracy);
                u = AngleHelper.ClampMax((double)u, parameterizationU.Range.High, parameterizationU.Period, Accuracy.LengthAccuracy);
            }
            if (parameterizationV.IsPeriodic) {
                v = AngleHelper.ClampMin(v, parameterizationV.Range.Low, parameterizationV.Period, Accuracy.LengthAccuracy);
                v = AngleHelper.ClampMax(v, parameterizationV.Range.High, parameterizationV.Period, Accuracy.LengthAccuracy);
            }
            return new ParamUV(u, v);
        }
    }
}
