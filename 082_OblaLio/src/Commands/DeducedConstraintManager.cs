/*
 * Collects constraints that a DCM provider deduces between sketch geometries, filters them, and
 * applies the survivors to a datum. The constructor registers the manager with the provider. A
 * CreateDeducedConstraints call records which curves, curve points and axes take part and hands
 * the gathered geometries to the provider's Autoconstrain. Constraints arrive through
 * AddDeducedConstraint or AddDeducedClass, which drop excluded kinds and exact duplicates.
 * GetDeducedConstraints then applies the type filter, the provided-curve check, the point-type
 * rule, the superseding-coincidence rule and the line-ellipse perpendicular rule, and
 * ApplyDeducedConstraints executes that result and empties the store.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    public class DeducedConstraintManager : IDeducedConstraintManagerProxy, IDeducedConstraintManager
    {
        public static DeducedConstraintManager Create(IDCMProviderProxy providerProxy, IDatum parentDatum, IRootContext rootContext, double lengthTol, double angleTol)
        {
            return new DeducedConstraintManager(providerProxy, parentDatum, rootContext, lengthTol, angleTol);
        }

        /// <summary>
        /// Uses fixed default tolerances for both the length and the angle check.
        /// </summary>
        public static DeducedConstraintManager Create(IDCMProviderProxy providerProxy, IDatum parentDatum, IRootContext rootContext)
        {
            double lengthTol = 1e-16;
            double angleTol = 8.33333e-05;
            return new DeducedConstraintManager(providerProxy, parentDatum, rootContext, lengthTol, angleTol);
        }

        /// <summary>
        /// Both inclusion flags start true and the provided-curve list starts empty, so until
        /// CreateDeducedConstraints runs, GetDeducedConstraints returns the stored list unfiltered.
        /// </summary>
        private DeducedConstraintManager(IDCMProviderProxy providerProxy, IDatum parentDatum, IRootContext rootContext, double lengthTol, double angleTol)
        {
            this.dcmProvider = providerProxy.GetDCMProvider;
            this.dcmProvider.RegisterDeducedConstraintManager(this);
            this.deducedConstraints = new List<DeducedConstraint>();
            this.datum = parentDatum;
            this.rootContext = rootContext;
            this.lengthTolerance = lengthTol;
            this.angleTolerance = angleTol;
            this.includePoints = true;
            this.includeAxes = true;
            this.providedCurves = new List<ISketchCurve>();
            this.constraintsToFilter = new List<ConstraintType>();
        }

        /// <summary>
        /// Chains consecutive pairs rather than all combinations: for [A, B, C] it adds (A, B) and
        /// (B, C); a list of zero or one geometry adds nothing.
        /// </summary>
        public void AddDeducedClass(DCMConstraintType type, IList<IDCMGeometry> geometries)
        {
            for (int i = 1; i < geometries.Count; i++)
            {
                this.AddDeducedConstraint(type, geometries[i - 1], geometries[i]);
            }
        }

        public void AddDeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2)
        {
            // These exclusion checks use the flags from the last CreateDeducedConstraints call, so
            // constraints touching a point or an axis curve are discarded before they are stored.
            if (!this.includePoints)
            {
                if (geometry1.Identify() == DCMGeometryType.POINT || geometry2.Identify() == DCMGeometryType.POINT)
                {
                    return;
                }
            }
            if (!this.includeAxes)
            {
                if ((geometry1.Identify() == DCMGeometryType.CURVE && geometry1.Owner is DCMAxisProxy) ||
                    (geometry2.Identify() == DCMGeometryType.CURVE && geometry2.Owner is DCMAxisProxy))
                {
                    return;
                }
            }

            DeducedConstraint constrainToAdd = new DeducedConstraint(type, geometry1, geometry2);
            // HasDuplicate matches only the same type with the same geometry instances in the same
            // order, so (A, B) and (B, A) are both kept.
            if (!this.HasDuplicate(constrainToAdd))
            {
                this.deducedConstraints.AddUnique(constrainToAdd);
            }
        }

        /// <summary>
        /// Same as the two-geometry overload, but also stores help points and curve parameters with
        /// the constraint.
        /// </summary>
        public void AddDeducedConstraint(DCMConstraintType type, IDCMGeometry geometry1, IDCMGeometry geometry2, Point3D helpPoint1, Point3D helpPoint2, double param1, double param2)
        {
            if (!this.includePoints)
            {
                if (geometry1.Identify() == DCMGeometryType.POINT || geometry2.Identify() == DCMGeometryType.POINT)
                {
                    return;
                }
            }
            if (!this.includeAxes)
            {
                if ((geometry1.Identify() == DCMGeometryType.CURVE && geometry1.Owner is DCMAxisProxy) ||
                    (geometry2.Identify() == DCMGeometryType.CURVE && geometry2.Owner is DCMAxisProxy))
                {
                    return;
                }
            }

            // The help points are mapped through the inverse of the datum plane's
            // TransformToPlaneXY transform before they are stored.
            Point3D localHelpPoint1 = this.datum.Plane.TransformToPlaneXY().Inverse * helpPoint1;
            Point3D localHelpPoint2 = this.datum.Plane.TransformToPlaneXY().Inverse * helpPoint2;

            DeducedConstraint constrainToAdd = new DeducedConstraint(type, geometry1, geometry2, localHelpPoint1, localHelpPoint2, param1, param2);
            if (!this.HasDuplicate(constrainToAdd))
            {
                this.deducedConstraints.AddUnique(constrainToAdd);
            }
        }

        public void ClearDeducedConstraints()
        {
            this.deducedConstraints.Clear();
        }

        /// <summary>
        /// Without provided curves this returns the internal list itself, not a copy, so changes
        /// made by the caller or a later Clear affect what the caller holds.
        /// </summary>
        public IList<DeducedConstraint> GetDeducedConstraints()
        {
            if (this.providedCurves.Count == 0)
            {
                return this.deducedConstraints;
            }

            var filterdConstraints = new List<DeducedConstraint>();
            foreach (var constraint in this.deducedConstraints)
            {
                // The filter list holds ConstraintType values, so each DCM type is cast to it and
                // compared by its underlying enum value.
                if (!this.constraintsToFilter.Contains((ConstraintType)constraint.Type))
                {
                    bool allInList = true;
                    bool includeDeducedConstraint = true;
                    foreach (var constraintTypeGeometry in constraint.GetDeducedConstraintGeometries())
                    {
                        // When axes are included, axis geometries are skipped here, so they never
                        // have to appear among the provided curves.
                        if (this.includeAxes && constraintTypeGeometry.Owner is DCMAxisProxy) continue;

                        // check exclude of points
                        if (this.includePoints && constraintTypeGeometry.Identify() == DCMGeometryType.POINT)
                        {
                            IDCMPoint point = constraintTypeGeometry as IDCMPoint;
                            if (point != null)
                            {
                                // With points included, a point other than a START or END point
                                // marks the whole constraint as excluded; continue skips the curve
                                // check for that geometry.
                                DCMPointType pointType = point.GetPointType();

                                // we always exclude curve point (other then Start, End and CoincidentPoint)
                                if (pointType != DCMPointType.END && pointType != DCMPointType.START)
                                {
                                    includeDeducedConstraint = false;
                                    continue;
                                }
                            }
                        }

                        // check provided curves
                        var constraintCurveProxy = constraintTypeGeometry.Owner.GetISketchCurve as ISketchCurveProxy;

                        // ISketchCurve used as ISketchCurveProxy is returning its owner curve
                        var curveOwner = constraintCurveProxy?.SketchEval as ISketchCurve;
                        // Geometries whose owner does not resolve to a sketch curve leave
                        // allInList unchanged, so a constraint with no resolvable curve owner
                        // passes this check.
                        if (curveOwner != null)
                        {
                            // An exclusion already marked stops the scan early; the constraint is
                            // rejected below either way.
                            if (!includeDeducedConstraint)
                                break;

                            // One geometry whose curve is not among the provided curves rejects
                            // the whole constraint.
                            allInList = this.providedCurves.Contains(curveOwner);
                            if (!allInList)
                                break;
                        }
                    }
                    if (allInList)
                    {
                        // A constraint is kept only if it is not excluded, not superseded by a
                        // point-to-point coincidence, and not a perpendicular between a line and
                        // an ellipse.
                        bool isPerpendicularCostr = DoesPerpendicularConstraintContainLineAndEllipse(constraint);  // SC-19789
                        if (includeDeducedConstraint)
                            if (!this.DoesSupersedingEndPointToEndpointCoincidentConstraintExist(constraint))
                                if (!isPerpendicularCostr)
                                    filterdConstraints.Add(constraint);
                    }
                }
            }
            return filterdConstraints;
        }

        /// <summary>
        /// The flags and curve list set here persist and govern both the Add methods and later
        /// GetDeducedConstraints calls.
        /// </summary>
        public void CreateDeducedConstraints(ICollection<ISketchCurve> curvesToProcess, bool allowCurvePoints, bool allowAxes)
        {
            this.includePoints = allowCurvePoints;
            this.includeAxes = allowAxes;
            // A copy is taken, so later changes to the caller's collection do not change the
            // filter.
            this.providedCurves = curvesToProcess.ToList();

            List<IDCMGeometry> geometries = new List<IDCMGeometry>();
            foreach (var curve in curvesToProcess)
            {
                var curveProxy = curve.CurveProxy(this.datum).DCMHelper as IDCMSketchCurveProxy;
                // Without curve points only each curve's own DCM geometry is passed; with them
                // every non-null geometry the curve proxy exposes is passed, including its points.
                if (!this.includePoints)
                {
                    var dcmGeometry = curveProxy != null ? curveProxy.GetCurveProxy : null;
                    if (dcmGeometry != null)
                    {
                        geometries.Add(dcmGeometry);
                    }
                }
                else
                {
                    var dcmGeometryCollection = curveProxy != null ? curveProxy.GetAllIDCMGeometry() : null;
                    if (dcmGeometryCollection != null)
                    {
                        geometries.AddRange(dcmGeometryCollection.Where(dcmGeometry => dcmGeometry != null));
                    }
                }
            }

            // Axis datum lines and datum points below the datum are added through their DCM curve
            // proxies; children without one are skipped.
            if (this.includeAxes)
            {
                foreach (var item in this.datum.GetChildren<IDatumLine>())
                {
                    var dcmGeometry = ((item.CurveProxy(this.datum)).DCMHelper as IDCMSketchCurveProxy)?.GetCurveProxy;
                    if (dcmGeometry != null)
                    {
                        geometries.Add(dcmGeometry);
                    }
                }

                foreach (var item in this.datum.GetChildren<IDatumPoint>())
                {
                    var dcmGeometry = ((item.CurveProxy(this.datum)).DCMHelper as IDCMSketchCurveProxy)?.GetCurveProxy;
                    if (dcmGeometry != null)
                    {
                        geometries.Add(dcmGeometry);
                    }
                }
            }

            this.dcmProvider.Autoconstrain(geometries, this.lengthTolerance, this.angleTolerance);
        }

        /// <summary>
        /// Passes an empty geometry list and keeps the inclusion flags and provided curves from the
        /// previous call.
        /// </summary>
        public void CreateDeducedConstraints()
        {
            this.dcmProvider.Autoconstrain(new List<IDCMGeometry>(), this.lengthTolerance, this.angleTolerance);
        }

        /// <summary>
        /// The store is cleared only after Execute returns, which matters because without provided
        /// curves GetDeducedConstraints hands Execute the internal list itself.
        /// </summary>
        public void ApplyDeducedConstraints()
        {
            AdvSkApplyDeducedConstraintsCommand.Execute(this.GetDeducedConstraints(), this.datum, this.rootContext);
            this.ClearDeducedConstraints();
        }

        /// <summary>
        /// The caller's list is stored, not copied, so ClearConstraintFilter empties that same
        /// list.
        /// </summary>
        public void AddConstraintFilter(IList<ConstraintType> filters)
        {
            this.constraintsToFilter = filters;
        }

        public void ClearConstraintFilter()
        {
            this.constraintsToFilter.Clear();
        }

        // check if the this constraint is a coincident point to point on a curve
        // and if so check if there is already a superseding constraint that includes one the points
        private bool DoesSupersedingEndPointToEndpointCoincidentConstraintExist(DeducedConstraint constraintToEvaluate)
        {
            if (constraintToEvaluate.Type != DCMConstraintType.POINT_TO_POINT) return false;
            IList<IDCMGeometry> constraintTypeGeometryList = constraintToEvaluate.GetDeducedConstraintGeometries();
            if ((constraintTypeGeometryList[0].Identify() == DCMGeometryType.POINT && constraintTypeGeometryList[1].Identify() == DCMGeometryType.POINT)) return false; //not one is a point on a curve
            // Only a constraint with exactly one POINT geometry goes on to the search.
            if (constraintTypeGeometryList[0].Identify() != DCMGeometryType.POINT && constraintTypeGeometryList[1].Identify() != DCMGeometryType.POINT) return false;

            // For example, for (P, C) with P a point and C not a point, an existing point-to-point
            // constraint (P, Q) between two points makes this return true.
            foreach (var deducedConstraintOfList in deducedConstraints)
            {
                if (deducedConstraintOfList != constraintToEvaluate && deducedConstraintOfList.Type == DCMConstraintType.POINT_TO_POINT)
                {
                    IList<IDCMGeometry> listToCheck = deducedConstraintOfList.GetDeducedConstraintGeometries();
                    if (listToCheck[0].Identify() == DCMGeometryType.POINT && listToCheck[1].Identify() == DCMGeometryType.POINT)
                    {
                        // Superseded when another point-to-point constraint between two points
                        // shares either geometry; the first match found wins.
                        if (listToCheck.Contains(constraintTypeGeometryList[0]) || listToCheck.Contains(constraintTypeGeometryList[1]))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        // check if this constraint is a perpendicular constraint between a line and an ellipse
        private bool DoesPerpendicularConstraintContainLineAndEllipse(DeducedConstraint constraintToEvaluate)
        {
            // Only PERPENDICULAR constraints can match; a CURVE geometry is treated as the line
            // side.
            if (constraintToEvaluate.Type != DCMConstraintType.PERPENDICULAR)
                return false;

            var line_1 = false;
            var ellipse_1 = false;
            var line_2= false;
            var ellipse_2= false;
            for (int i = 0; i < constraintToEvaluate.GetDeducedConstraintGeometries().Count; i++)
            {
                IDCMGeometry item = constraintToEvaluate.GetDeducedConstraintGeometries()[i];

                // Index 0 is the first geometry and every later index counts as the second.
                if (i == 0) // first curve
                {
                    if (item.Identify() == DCMGeometryType.CURVE)
                        line_1 = true;
                    if (item.Identify() == DCMGeometryType.ELLIPSE)
                        ellipse_1 = true ;

                }
                else // second curve
                {
                    if (item.Identify() == DCMGeometryType.CURVE)
                        line_2 = true;
                    if (item.Identify() == DCMGeometryType.ELLIPSE)
                        ellipse_2 = true ;
                }
            }
            // True for (CURVE, ELLIPSE) or (ELLIPSE, CURVE); two lines or two ellipses return
            // false.
            return (line_1 && ellipse_2) || (ellipse_1 && line_2);
        }

        // check if an equal constraint on the same geometries already exists
        private bool HasDuplicate(DeducedConstraint constraintToEvaluate)
        {
            foreach (var deducedConstraintOfList in this.deducedConstraints)
            {
                if (deducedConstraintOfList.Type != constraintToEvaluate.Type || deducedConstraintOfList.GetDeducedConstraintGeometries().Count != constraintToEvaluate.GetDeducedConstraintGeometries().Count)
                    continue;

                // assuming that the order of the geometries is the same for equal constraint types
                var hasDuplicate = true;
                IList<IDCMGeometry> deducedConstraintGemoetries = deducedConstraintOfList.GetDeducedConstraintGeometries();
                for (int i = 0; i < deducedConstraintGemoetries.Count; i++)
                {
                    // Geometries are compared by reference position by position, and the first
                    // mismatch moves on to the next stored constraint.
                    if (!ReferenceEquals(deducedConstraintGemoetries[i], constraintToEvaluate.GetDeducedConstraintGeometries()[i]))
                    {
                        hasDuplicate = false;
                        break;
                    }
                }

                if (hasDuplicate)
                {
                    return true;
                }
            }
            return false;
        }

        private IDCMProvider dcmProvider;
        private List<DeducedConstraint> deducedConstraints;
        private IDatum datum;
        private IRootContext rootContext;

        /// <summary>
        /// Both tolerances are passed to every Autoconstrain call.
        /// </summary>
        private readonly double lengthTolerance;
        private readonly double angleTolerance;
        private bool includePoints;
        private bool includeAxes;
        /// <summary>
        /// An empty list means GetDeducedConstraints skips all filtering.
        /// </summary>
        private IList<ISketchCurve> providedCurves;
        private IList<ConstraintType> constraintsToFilter;
    }
}
