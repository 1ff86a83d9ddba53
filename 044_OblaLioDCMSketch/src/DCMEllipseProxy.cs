/*
 * Mirrors one sketch ellipse into the constraint solver reached through dcmProvider and reads the
 * solved result back. AddDCMGeometry registers a curve node plus center, major-axis, minor-axis
 * and, for an open ellipse, start and end point nodes, then ties them together with internal
 * constraints. RemoveDCMGeometry tears the same set down and Clean nulls the fields. After the
 * solver runs, UpdateCurve replays the recorded changes onto the current ellipse to build a new
 * trimmed curve. ReEvaluateDCMGeometry adds or drops the start and end nodes when the curve
 * switches between open and closed, so the fields must stay in step with what the provider holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Geometry;


namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Keeps one solver node per ellipse feature and one internal constraint per node, so each node
    /// can later be found, measured, moved or removed.
    /// </summary>
    public class DCMEllipseProxy : DCMSketchCurveProxy
    {
        /// <summary>
        /// Start and end nodes exist only for an open ellipse. They stay null when the sketch
        /// curve's start and end coincide, and ReEvaluateDCMGeometry may add or clear them later.
        /// </summary>
        private DCMGeometry startProxy;
        private DCMGeometry endProxy;
        private DCMGeometry centerProxy;

        /// <summary>
        /// The four axis point nodes are always created by AddDCMGeometry, and their constraints
        /// use the cardinal-point creation type.
        /// </summary>
        private DCMGeometry majorFirstProxy;
        private DCMGeometry majorSecondProxy;
        private DCMGeometry minorFirstProxy;
        private DCMGeometry minorSecondProxy;

        /// <summary>
        /// curveConstraintProxy is set only for a reference curve. The start and end constraints
        /// stay null for a closed ellipse, matching their nodes.
        /// </summary>
        private IDCMConstraint curveConstraintProxy;
        private IDCMConstraint startConstraintProxy;
        private IDCMConstraint endConstraintProxy;
        private IDCMConstraint centerConstraintProxy;
        private IDCMConstraint majorFirstConstraintProxy;
        private IDCMConstraint majorSecondConstraintProxy;
        private IDCMConstraint minorFirstConstraintProxy;
        private IDCMConstraint minorSecondConstraintProxy;

        public DCMEllipseProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve) : base(dcmProvider, sketchCurve)
        {
        }

        /// <summary>
        /// Maps a point type to its stored node and does not consult ptCoords. Returns null when
        /// the sketch curve is not an ellipse or the type is not one of the seven ellipse point
        /// types. A start or end request also yields null while the ellipse is closed.
        /// </summary>
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch,
            Point3D ptCoords)
        {
            if (this.GetISketchCurve.GetCurveType != CurveType.Ellipse)
            {
                return null;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseCenter)
            {
                return this.centerProxy;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseStart)
            {
                return this.startProxy;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseMajorFirst)
            {
                return this.majorFirstProxy;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseMajorSecond)
            {
                return this.majorSecondProxy;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseMinorFirst)
            {
                return this.minorFirstProxy;
            }
            if (pointToFetch == DCMPointType.dcmPointEllipseMinorSecond)
            {
                return this.minorSecondProxy;
            }
            // Only the end type falls through to the final return; any other type gives null.
            if (pointToFetch != DCMPointType.dcmPointEllipseEnd)
            {
                return null;
            }
            return this.endProxy;
        }

        /// <summary>
        /// The curve and center nodes are added unconditionally, and the other six only when set. A
        /// closed ellipse therefore yields six entries (curve, center, four axis points) and an
        /// open one yields eight.
        /// </summary>
        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            var list = new List<IDCMGeometry> { this.curveProxy, this.centerProxy };
            if (this.startProxy != null)
            {
                list.Add(this.startProxy);
            }
            if (this.endProxy != null)
            {
                list.Add(this.endProxy);
            }
            if (this.majorFirstProxy != null)
            {
                list.Add(this.majorFirstProxy);
            }
            if (this.majorSecondProxy != null)
            {
                list.Add(this.majorSecondProxy);
            }
            if (this.minorFirstProxy != null)
            {
                list.Add(this.minorFirstProxy);
            }
            if (this.minorSecondProxy != null)
            {
                list.Add(this.minorSecondProxy);
            }
            return list;
        }

        /// <summary>
        /// Creates every node, registers it, then adds the internal constraints. Returns false
        /// without touching any field when the trimmed curve's underlying curve is not an ellipse.
        /// </summary>
        public override bool AddDCMGeometry()
        {
            ISCSketchCurveProxy getISketchCurve = this.GetISketchCurve;
            var ellipse = getISketchCurve.TrimmedCurve.Curve as IEllipse;
            if (ellipse == null)
            {
                return false;
            }
            Point3D startPoint = getISketchCurve.StartPoint;
            Point3D endPoint = getISketchCurve.EndPoint;
            // Closedness is decided by Point3D.Equals on the sketch curve's ends. A full ellipse
            // gets no start or end node, and every later start/end step below is skipped for it.
            bool flag = startPoint.Equals(endPoint);
            curveProxy = new DCMEllipse(this);
            centerProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseCenter, -1);
            if (!flag)
            {
                startProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseStart, -1);
                endProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseEnd, -1);
            }
            majorFirstProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseMajorFirst, -1);
            majorSecondProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseMajorSecond, -1);
            minorFirstProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseMinorFirst, -1);
            minorSecondProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseMinorSecond, -1);
            // Nodes are added to the provider before any constraint is created, since each
            // constraint call below receives these nodes as its operands.
            this.dcmProvider.AddGeometry(this.curveProxy);
            this.dcmProvider.AddGeometry(this.centerProxy);
            if (!flag)
            {
                this.dcmProvider.AddGeometry(this.startProxy);
                this.dcmProvider.AddGeometry(this.endProxy);
            }
            this.dcmProvider.AddGeometry(this.majorFirstProxy);
            this.dcmProvider.AddGeometry(this.majorSecondProxy);
            this.dcmProvider.AddGeometry(this.minorFirstProxy);
            this.dcmProvider.AddGeometry(this.minorSecondProxy);
            // The same two-entry list of null help points is passed to every constraint call
            // below.
            var helpPoint = new List<Point3D?> { null, null };
            // A reference curve is pinned: each node, including the curve node itself, gets its
            // own fixed constraint.
            if (this.IsReferenceCurve)
            {
                if (!flag)
                {
                    this.startConstraintProxy =
                        this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.startProxy},
                            DCMConstraintType.dcmConstraintFixed, helpPoint, DCMConstraintCreationType.dcmInternal);
                    this.endConstraintProxy =
                        this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.endProxy},
                            DCMConstraintType.dcmConstraintFixed, helpPoint, DCMConstraintCreationType.dcmInternal);
                }
                // Axis point constraints use the cardinal-point creation type, while start, end,
                // center and curve constraints use the plain internal type.
                this.majorFirstConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.majorFirstProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.majorSecondConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.majorSecondProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.minorFirstConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.minorFirstProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.minorSecondConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.minorSecondProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.centerConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.centerProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint, DCMConstraintCreationType.dcmInternal);
                this.curveConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy},
                        DCMConstraintType.dcmConstraintFixed, helpPoint, DCMConstraintCreationType.dcmInternal);
            }
            else
            {
                // A normal curve instead binds each point to the curve. Start, end and the four
                // axis points are bound by coincidence and the center by concentricity, leaving
                // curveConstraintProxy null.
                if (!flag)
                {
                    this.startConstraintProxy =
                        this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.startProxy},
                            DCMConstraintType.dcmConstraintCoincident, helpPoint, DCMConstraintCreationType.dcmInternal);
                    this.endConstraintProxy =
                        this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.endProxy},
                            DCMConstraintType.dcmConstraintCoincident, helpPoint, DCMConstraintCreationType.dcmInternal);
                }
                this.majorFirstConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.majorFirstProxy},
                        DCMConstraintType.dcmConstraintCoincident, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.majorSecondConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.majorSecondProxy},
                        DCMConstraintType.dcmConstraintCoincident, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.minorFirstConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.minorFirstProxy},
                        DCMConstraintType.dcmConstraintCoincident, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.minorSecondConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.minorSecondProxy},
                        DCMConstraintType.dcmConstraintCoincident, helpPoint,
                        DCMConstraintCreationType.dcmInternalCardinalPoint);
                this.centerConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> {this.curveProxy, this.centerProxy},
                        DCMConstraintType.dcmConstraintConcentric, helpPoint, DCMConstraintCreationType.dcmInternal);
            }
            // geometryType is set only after all nodes and constraints exist.
            this.geometryType = DCMGeometryType.dcmGeomEllipse;
            return true;
        }

        /// <summary>
        /// Tears down in three passes, passing deleteUserConstraints through to DCMSketchHelper for
        /// each node. The passes cover user constraints on every node, then this proxy's internal
        /// constraints, then the nodes themselves. Clean finally nulls every field.
        /// </summary>
        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.curveProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.centerProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.majorFirstProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.majorSecondProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.minorFirstProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.minorSecondProxy, deleteUserConstraints);
            // Start and end entries are guarded because a closed ellipse has no such nodes.
            if (this.endProxy != null)
            {
                DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.endProxy, deleteUserConstraints);
            }
            if (this.startProxy != null)
            {
                DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.startProxy, deleteUserConstraints);
            }
            // Only a reference curve sets curveConstraintProxy, so it may be null here.
            if (this.curveConstraintProxy != null)
            {
                this.dcmProvider.RemoveConstraint(this.curveConstraintProxy);
            }
            this.dcmProvider.RemoveConstraint(this.centerConstraintProxy);
            if (this.endConstraintProxy != null)
            {
                this.dcmProvider.RemoveConstraint(this.endConstraintProxy);
            }
            if (this.startConstraintProxy != null)
            {
                this.dcmProvider.RemoveConstraint(this.startConstraintProxy);
            }
            this.dcmProvider.RemoveConstraint(this.majorFirstConstraintProxy);
            this.dcmProvider.RemoveConstraint(this.majorSecondConstraintProxy);
            this.dcmProvider.RemoveConstraint(this.minorFirstConstraintProxy);
            this.dcmProvider.RemoveConstraint(this.minorSecondConstraintProxy);
            // Nodes are removed only after every constraint that names them has been removed; the
            // curve node goes last.
            if (this.endProxy != null)
            {
                this.dcmProvider.RemoveGeometry(this.endProxy);
            }
            if (this.startProxy != null)
            {
                this.dcmProvider.RemoveGeometry(this.startProxy);
            }
            this.dcmProvider.RemoveGeometry(this.majorFirstProxy);
            this.dcmProvider.RemoveGeometry(this.majorSecondProxy);
            this.dcmProvider.RemoveGeometry(this.minorFirstProxy);
            this.dcmProvider.RemoveGeometry(this.minorSecondProxy);
            this.dcmProvider.RemoveGeometry(this.centerProxy);
            this.dcmProvider.RemoveGeometry(this.curveProxy);
            this.Clean();
            return true;
        }

        /// <summary>
        /// Nulls every node and constraint field declared here, then calls the base Clean.
        /// Afterwards GetCurvePointProxy returns null for every point type.
        /// </summary>
        public override void Clean()
        {
            this.startProxy = null;
            this.endProxy = null;
            this.centerProxy = null;
            this.majorFirstProxy = null;
            this.majorSecondProxy = null;
            this.minorFirstProxy = null;
            this.minorSecondProxy = null;
            this.curveConstraintProxy = null;
            this.startConstraintProxy = null;
            this.endConstraintProxy = null;
            this.centerConstraintProxy = null;
            this.majorFirstConstraintProxy = null;
            this.majorSecondConstraintProxy = null;
            this.minorFirstConstraintProxy = null;
            this.minorSecondConstraintProxy = null;
            base.Clean();
        }

        /// <summary>
        /// Rebuilds the ellipse from the solver's change records, starting from the sketch curve's
        /// current origin, axes, radii and end points. Each record is applied in turn, a new
        /// ellipse is built and mapped out of the solver plane, and it is trimmed between the
        /// projected start and end. Returns null when there are no records or the curve is not an
        /// ellipse. The records are cleared only when a curve is returned.
        /// </summary>
        public override ITrimmedCurve UpdateCurve()
        {
            if (!this.changeSet.Any())
            {
                return null;
            }
            var getISketchCurve = this.GetISketchCurve;
            var ellipse = getISketchCurve.Curve as IEllipse;
            if (ellipse == null)
            {
                return null;
            }
            var origin = getISketchCurve.Curve != null ? getISketchCurve.Origin : new Point3D(0.0, 0.0, 0.0);
            Direction dirX = DirX;
            Direction dirY;
            dirY = DirY;
            var point = getISketchCurve.StartPoint;
            var endPoint = getISketchCurve.EndPoint;
            var majorRadius = ellipse.MajorRadius;
            var minorRadius = ellipse.MinorRadius;
            // Closedness here uses a 1e-6 distance. For example, ends at (1,0,0) and
            // (1,0,0.0000005) are 5e-7 apart, so the ellipse counts as full.
            bool full = Point3D.GetDistanceOfTwoPoints(point, endPoint) < 1e-06;
            foreach (var changeRecord in this.changeSet)
            {
                var geometry = changeRecord.Geometry;
                var iDCMGeometry = geometry.Identify();
                switch (iDCMGeometry)
                {
                    case DCMGeometryType.dcmGeomPoint:
                        {
                            var iDCMPoint = geometry as IDCMPoint;
                            if (iDCMPoint == null)
                            {
                                continue;
                            }
                            // Converts the solver's transform into a OblaLio matrix before
                            // applying it to a point.
                            var matrix = DCMSketchHelper.dcm2scMatrix(changeRecord.Transform);
                            // Center and axis point records are skipped; the ellipse's placement
                            // comes only from its own curve records below.
                            switch (iDCMPoint.GetPointType())
                            {
                                case DCMPointType.dcmPointEllipseCenter:
                                    continue;
                                case DCMPointType.dcmPointEllipseMajorFirst:
                                    continue;
                                case DCMPointType.dcmPointEllipseMajorSecond:
                                    continue;
                                case DCMPointType.dcmPointEllipseMinorFirst:
                                    continue;
                                case DCMPointType.dcmPointEllipseMinorSecond:
                                    continue;
                                case DCMPointType.dcmPointEllipseStart:
                                    point = matrix*point;
                                    continue;
                                case DCMPointType.dcmPointEllipseEnd:
                                    // The end case breaks out of the inner switch so the shared
                                    // line after it transforms endPoint. Every other case
                                    // continues to the next record.
                                    break;
                                default:
                                    continue;
                            }
                            endPoint = matrix*endPoint;
                        }
                        continue;
                    case DCMGeometryType.dcmGeomEllipse:
                        {
                            switch (changeRecord.ChangeType)
                            {
                                // A transformation moves the origin and turns both axis directions
                                // with the same matrix.
                                case DCMChangeType.dcmChangeTypeTransformation:
                                    {
                                        var changeRecordMatrix = DCMSketchHelper.dcm2scMatrix(changeRecord.Transform);
                                        origin = changeRecordMatrix*origin;
                                        dirX = changeRecordMatrix*dirX;
                                        dirY = changeRecordMatrix*dirY;
                                    }
                                    continue;
                                // Radius records carry the new value in the first Transform entry
                                // rather than as a matrix. A value of 2.5 there sets the major
                                // radius to 2.5.
                                case DCMChangeType.dcmChangeTypeMajorRadius:
                                    majorRadius = changeRecord.Transform[0];
                                    continue;
                                case DCMChangeType.dcmChangeTypeMinorRadius:
                                    minorRadius = changeRecord.Transform[0];
                                    continue;
                                default:
                                    continue;
                            }
                        }
                }
            }
            ICurve iCurve = new Ellipse(origin, dirX, dirY, majorRadius, minorRadius);
            // Applying the inverse of TransformToDCMPlane brings the new ellipse and both end
            // points out of the solver plane before they are projected. The step is skipped when
            // that transform is the identity.
            if (!getISketchCurve.TransformToDCMPlane.IsIdentity)
            {
                var transformToDCMPlane = getISketchCurve.TransformToDCMPlane.Inverse;
                iCurve = iCurve.CreateTransformedCopy(transformToDCMPlane);
                point = transformToDCMPlane*point;
                endPoint = transformToDCMPlane*endPoint;
            }
            // Trim parameters come from projecting the moved end points onto the new ellipse.
            var t1 = iCurve.ProjectPoint(point).Param;
            var t2 = iCurve.ProjectPoint(endPoint).Param;
            bool nowFull = Point3D.GetDistanceOfTwoPoints(point, endPoint) < 1e-06;
            // A curve that was full keeps the whole 0 to 2π range, regardless of the projected
            // parameters.
            if (full)
            {
                t1 = 0.0;
                t2 = AngleHelper.TwoPi;
            }
            // If solving opened a closed ellipse or closed an open one, the result is rejected
            // with the unsatisfied-constraint warning. The change records are left in place.
            if (full != nowFull)
            {
                throw CommandException.Create(Modeler.Properties.Resources.UnsatisfiedDCMConstraintWarning);
            }
            var trimmedCurve = TrimmedCurve.Create(iCurve, new Interval(t1, t2));
            this.ClearChangeRecords();
            return trimmedCurve;
        }

        /// <summary>
        /// Adds or drops the start and end nodes. A false argument, or an open curve that has
        /// neither node, creates both nodes with coincident constraints and returns true.
        /// Otherwise, a true argument or a closed curve that still has both nodes removes them and
        /// returns false. Any remaining case returns null without changing anything.
        /// </summary>
        public override bool? ReEvaluateDCMGeometry(bool? createGeometry)
        {
            ISCSketchCurveProxy getISketchCurve = this.GetISketchCurve;
            Point3D startPoint = getISketchCurve.StartPoint;
            Point3D endPoint = getISketchCurve.EndPoint;
            bool isClosed = startPoint.Equals(endPoint);
            bool changed = false;
            bool? result;
            // For example, a null argument on an open curve with no end nodes takes this branch. A
            // null argument on an open curve that already has them returns null below.
            if (createGeometry == false || (!isClosed && this.startProxy == null && this.endProxy == null))
            {
                // New nodes are bound by coincident constraints whether or not the curve is a
                // reference curve.
                this.startProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseStart, -1);
                this.endProxy = new DCMPoint(this, DCMPointType.dcmPointEllipseEnd, -1);
                this.dcmProvider.AddGeometry(this.startProxy);
                this.dcmProvider.AddGeometry(this.endProxy);
                var helpPoint = new List<Point3D?> { null, null };
                this.startConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> { this.curveProxy, this.startProxy },
                        DCMConstraintType.dcmConstraintCoincident, helpPoint, DCMConstraintCreationType.dcmInternal);
                this.endConstraintProxy =
                    this.dcmProvider.CreateConstraint(new List<IDCMGeometry> { this.curveProxy, this.endProxy },
                        DCMConstraintType.dcmConstraintCoincident, helpPoint, DCMConstraintCreationType.dcmInternal);
                changed = true;
                result = true;
            }
            else
            {
                // Removal needs a true argument, or a closed curve with both nodes present.
                if (!(createGeometry == true) && (!isClosed || this.startProxy == null || this.endProxy == null))
                {
                    return null;
                }
                // Constraints are removed before the nodes they reference. The fields are then
                // nulled so that GetAllIDCMGeometry and RemoveDCMGeometry skip them.
                this.dcmProvider.RemoveConstraint(this.startConstraintProxy);
                this.dcmProvider.RemoveConstraint(this.endConstraintProxy);
                this.dcmProvider.RemoveGeometry(this.endProxy);
                this.dcmProvider.RemoveGeometry(this.startProxy);
                this.startConstraintProxy = null;
                this.endConstraintProxy = null;
                this.startProxy = null;
                this.endProxy = null;
                changed = true;
                result = false;
            }
            // Both branches set changed, so reaching here always flags the definition for resolve
            // and runs the solver before the result is returned.
            if (changed)
            {
                ((IGenericSCProxy)this.GetISketchCurve).Definition.FlagForResolve();
                this.dcmProvider.Evaluate();
            }
            return result;
        }

        /// <summary>
        /// Collects dimensions from the start and end nodes only when the sketch curve's ends
        /// differ, then from the center and curve nodes. The axis point nodes contribute none.
        /// </summary>
        public override IList<IDCMDimension> GetDimensions()
        {
            List<IDCMDimension> list = new List<IDCMDimension>();
            ISCSketchCurveProxy getISketchCurve = this.GetISketchCurve;
            if (!getISketchCurve.StartPoint.Equals(getISketchCurve.EndPoint))
            {
                list.AddRange(this.startProxy.GetDimensions());
                list.AddRange(this.endProxy.GetDimensions());
            }
            list.AddRange(this.centerProxy.GetDimensions());
            list.AddRange(this.curveProxy.GetDimensions());
            return list;
        }


        /// <summary>
        /// Returns false when the curve node is fixed or well defined, or when a present start or
        /// end node reports fixed. The start and end checks pair the point's fixed status with the
        /// curve node's well-defined status. Otherwise the ellipse may be moved.
        /// </summary>
        public override bool IsAllowedToMove()
        {
            if (this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
            {
                return false;
            }
            if (this.startProxy != null)
            {
                if (this.startProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                {
                    return false;
                }
            }
            if (this.endProxy != null)
            {
                if (this.endProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Axis directions of the current sketch ellipse, falling back to the world X axis when the
        /// sketch curve is not an ellipse. UpdateCurve starts from these values.
        /// </summary>
        public Direction DirX => (GetISketchCurve.Curve as IEllipse)?.DirX ?? new Direction(1.0, 0.0, 0.0);

        /// <summary>
        /// Falls back to the world Y axis under the same condition as DirX.
        /// </summary>
        public Direction DirY => (GetISketchCurve.Curve as IEllipse)?.DirY ?? new Direction(0.0, 1.0, 0.0);
    }
}
