/*
 * Mirrors a sketch circle or arc in the DCM solver as a circle node and a center point, plus start
 * and end point nodes unless the two points coincide, all tied together by internal constraints.
 * AddDCMGeometry builds these nodes and constraints, and ReEvaluateDCMGeometry adds or drops the
 * end point nodes when the arc opens or closes. RemoveDCMGeometry tears everything down in
 * constraint-then-geometry order before Clean resets the fields. After the solver runs,
 * UpdateCurve folds the recorded node changes into a new trimmed circle in sketch coordinates. The
 * proxy and constraint fields at the bottom are the state these methods share.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace OblaLio.DCMSketch
{
    public class DCMCircleProxy : DCMSketchCurveProxy
    {
        public DCMCircleProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve) : base(dcmProvider, sketchCurve)
        {
        }

        /// <summary>
        /// Returns false without touching the solver when the sketch curve is not a circle.
        /// Otherwise it adds the nodes and constraints and marks the geometry type as circle.
        /// </summary>
        public override bool AddDCMGeometry()

        {
            var insketchCurve = this.GetISketchCurve;
            if (!(insketchCurve.TrimmedCurve.Curve is ICircle))
            {
                return false;
            }

            var startPoint = insketchCurve.StartPoint;
            var endPoint = insketchCurve.EndPoint;
            // Equal start and end points mark a full circle, which gets no start or end nodes, so
            // those fields stay null. An arc from (1,0,0) to (0,1,0) gets both nodes.
            var degenerateCurve = startPoint.Equals(endPoint);

            curveProxy = new DCMCircle(this);
            centerProxy = new DCMPoint(this, DCMPointType.dcmPointCircleCenter, -1);
            if (!degenerateCurve)
            {
                startProxy = new DCMPoint(this, DCMPointType.dcmPointCircleStart, -1);
                endProxy = new DCMPoint(this, DCMPointType.dcmPointCircleEnd, -1);
            }

            dcmProvider.AddGeometry(curveProxy);
            dcmProvider.AddGeometry(centerProxy);
            if (!degenerateCurve)
            {
                dcmProvider.AddGeometry(startProxy);
                dcmProvider.AddGeometry(endProxy);
            }

            // Defining relationship constraints
            var constraintArgList = new List<Point3D?>() { null, null };
            // A reference curve is frozen: every node gets its own fixed constraint, including the
            // circle itself. This is the only case that sets curveConstraintProxy.
            if (this.IsReferenceCurve)
            {
                if (!degenerateCurve)
                {
                    startConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry>() { startProxy },
                                                                        DCMConstraintType.dcmConstraintFixed,
                                                                        constraintArgList,
                                                                        DCMConstraintCreationType.dcmInternal);
                    endConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry>() { endProxy },
                                                                      DCMConstraintType.dcmConstraintFixed,
                                                                      constraintArgList,
                                                                      DCMConstraintCreationType.dcmInternal);
                }

                centerConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry>() { centerProxy },
                                                                     DCMConstraintType.dcmConstraintFixed,
                                                                     constraintArgList,
                                                                     DCMConstraintCreationType.dcmInternal);
                curveConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry>() { curveProxy },
                                                                    DCMConstraintType.dcmConstraintFixed,
                                                                    constraintArgList,
                                                                    DCMConstraintCreationType.dcmInternal);
            }
            else
            {
                // A non-reference curve lets its points move but keeps them on the circle: start
                // and end are coincident with it and the center is concentric with it.
                if (!degenerateCurve)
                {
                    startConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, startProxy },
                                                                        DCMConstraintType.dcmConstraintCoincident,
                                                                        constraintArgList,
                                                                        DCMConstraintCreationType.dcmInternal);
                    endConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, endProxy },
                                                                      DCMConstraintType.dcmConstraintCoincident,
                                                                      constraintArgList,
                                                                      DCMConstraintCreationType.dcmInternal);
                }

                centerConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, centerProxy },
                                                                     DCMConstraintType.dcmConstraintConcentric,
                                                                     constraintArgList,
                                                                     DCMConstraintCreationType.dcmInternal);
            }

            this.geometryType = DCMGeometryType.dcmGeomCircle;
            return true;
        }

        /// <summary>
        /// User constraints on each node are handled first, then the internal constraints, then the
        /// nodes. Clean runs last, so the fields still hold the nodes while they are being removed.
        /// </summary>
        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, this.curveProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, this.centerProxy, deleteUserConstraints);

            if (this.endProxy != null)
            {
                DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, this.endProxy, deleteUserConstraints);
            }
            if (this.startProxy != null)
            {
                DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, this.startProxy, deleteUserConstraints);
            }

            // This constraint is set only for reference curves, hence the null check. The center
            // constraint exists in both cases and is removed unconditionally.
            if (curveConstraintProxy != null)
            {
                dcmProvider.RemoveConstraint(curveConstraintProxy);
            }

            dcmProvider.RemoveConstraint(centerConstraintProxy);
            if (endConstraintProxy != null)
            {
                dcmProvider.RemoveConstraint(endConstraintProxy);
            }
            if (startConstraintProxy != null)
            {
                dcmProvider.RemoveConstraint(startConstraintProxy);
            }

            dcmProvider.RemoveGeometry(this.endProxy);
            dcmProvider.RemoveGeometry(this.startProxy);
            dcmProvider.RemoveGeometry(this.centerProxy);
            dcmProvider.RemoveGeometry(this.curveProxy);
            this.Clean();
            return true;
        }

        /// <summary>
        /// Drops every node and constraint reference held by this proxy before the base class
        /// clears its own state. It tells the solver nothing, so it runs after the removal calls.
        /// </summary>
        public override void Clean()
        {
            this.startProxy = null;
            this.endProxy = null;
            this.centerProxy = null;
            this.curveConstraintProxy = null;
            this.startConstraintProxy = null;
            this.endConstraintProxy = null;
            this.centerConstraintProxy = null;
            base.Clean();
        }

        /// <summary>
        /// Returns null, and keeps the change records, when nothing changed or the sketch curve is
        /// no longer a circle.
        /// </summary>
        public override ITrimmedCurve UpdateCurve()
        {
            if (!this.changeSet.Any())
            {
                return null;
            }
            var insketchCurveProxy = this.GetISketchCurve;
            var insketchCurve = insketchCurveProxy.Curve;
            var circle = insketchCurve as ICircle;
            if (circle == null)
            {
                return null;
            }
            // Each value starts from the current curve, so any kind of change without a record
            // leaves that value as it was.
            var origin = insketchCurveProxy.Origin;
            var dirX = this.DirX;
            var dirY = this.DirY;

            var startPoint = insketchCurveProxy.StartPoint;
            var endPoint = insketchCurveProxy.EndPoint;

            var radius = circle?.Radius ?? 0.0;

            // Degeneracy uses a 1e-6 distance tolerance rather than exact equality, so the same
            // test can be repeated on the points after the changes and the two results compared.
            var degenerateAtBeginning = Point3D.GetDistanceOfTwoPoints(startPoint, endPoint) < 1e-6;

            var changedOrigin = origin;
            var changedRadius = radius;

            var changedStartPoint = startPoint;
            var changedEndPoint = endPoint;

            var changedDirX = dirX;
            var changedDirY = dirY;

            // Every transform is applied to the original values rather than the running ones. If
            // two records of the same kind arrive, the later one wins.
            foreach (var record in this.changeSet)
            {
                var proxy = record.Geometry;
                switch (proxy.Identify())
                {
                    case DCMGeometryType.dcmGeomCircle:
                        {
                            var type = record.ChangeType;
                            switch (type)
                            {
                                // A circle transformation moves the origin and turns both axes
                                // with one matrix, which dcm2scMatrix converts from the solver's
                                // form.
                                case DCMChangeType.dcmChangeTypeTransformation:
                                    {
                                        var transform = DCMSketchHelper.dcm2scMatrix(record.Transform);
                                        changedOrigin = transform * origin;
                                        changedDirX = transform * dirX;
                                        changedDirY = transform * dirY;
                                    }
                                    break;
                                case DCMChangeType.dcmChangeTypeMajorRadius:
                                    {
                                        if (!(insketchCurve is ICircle c))
                                        {
                                            break;
                                        }
                                        // The new radius arrives in the first entry of the
                                        // record's transform array.
                                        changedRadius = record.Transform[0];
                                        // Sanity check, sometimes the DCM is lagging behind
                                        if (Math.Abs(c.Radius - changedRadius) <= 0.1)
                                        {
                                            break;
                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                    default:
                        {
                            // Start and end records transform the original points. A center record
                            // changes nothing here, since the new origin comes only from a circle
                            // transformation.
                            if (proxy is IDCMPoint iDcmPoint)
                            {
                                var transform = DCMSketchHelper.dcm2scMatrix(record.Transform);
                                switch (iDcmPoint.GetPointType())
                                {
                                    case DCMPointType.dcmPointCircleCenter:
                                        {
                                            break;
                                        }
                                    case DCMPointType.dcmPointCircleEnd:
                                        {
                                            changedEndPoint = transform * endPoint;
                                            break;
                                        }
                                    case DCMPointType.dcmPointCircleStart:
                                        {
                                            changedStartPoint = transform * startPoint;
                                            break;
                                        }
                                    default:
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

            // The circle is rebuilt in the solver plane. When that plane differs from the sketch
            // plane, the circle and both end points are mapped back with the inverse of
            // TransformToDCMPlane.
            ICurve newCurve = new Circle(changedOrigin, changedDirX, changedDirY, changedRadius);

            if (!insketchCurveProxy.TransformToDCMPlane.IsIdentity)
            {
                var transform = insketchCurveProxy.TransformToDCMPlane.Inverse;
                newCurve = newCurve.CreateTransformedCopy(transform);
                changedStartPoint = transform * changedStartPoint;
                changedEndPoint = transform * changedEndPoint;
            }

            // The trim interval comes from the parameters of the new end points projected onto the
            // rebuilt circle.
            var circleParamBegin = newCurve.ProjectPoint(changedStartPoint).Param;
            var circleParamEnd = newCurve.ProjectPoint(changedEndPoint).Param;

            // If solving turned an arc into a full circle or the reverse, the node set no longer
            // fits. The command then fails with an unsatisfied-constraint warning instead of
            // returning a curve.
            var newDegenerate = Point3D.GetDistanceOfTwoPoints(changedStartPoint, changedEndPoint) < 1e-6;
            if (degenerateAtBeginning != newDegenerate)
            {
                throw CommandException.Create(Resources.UnsatisfiedDCMConstraintWarning);
            }

            if (newDegenerate)
            {
                // When start and end coincide, the interval spans the whole circle from 0, so it
                // is not built from two separate projections.
                circleParamBegin = 0.0;
                circleParamEnd = 2 * Math.PI;
            }

            var result = TrimmedCurve.Create(newCurve, new Interval(circleParamBegin, circleParamEnd));

            // Records are cleared only on this success path; the early returns and the exception
            // leave them in place.
            this.ClearChangeRecords();
            return result;
        }

        /// <summary>
        /// Maps a requested point type to the node that stands for it. Line start and end requests
        /// get the circle's start and end nodes, which are null on a full circle, and any other
        /// type yields null.
        /// </summary>
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords)
        {
            var insketchCurve = this.GetISketchCurve;
            var curveType = insketchCurve.GetCurveType;
            //These can directly map to the mapping DCM proxy.
            if (pointToFetch == DCMPointType.dcmPointCircleCenter)
            {
                return this.centerProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointCircleStart)
            {
                return this.startProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointCircleEnd)
            {
                return this.endProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointLineStart)
            {
                return this.startProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointLineEnd)
            {
                return this.endProxy;
            }
            return null;
        }

        /// <summary>
        /// The circle and center are always listed; start and end are added only while they exist,
        /// so a full circle yields two entries and an arc four.
        /// </summary>
        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            var geom = new List<IDCMGeometry>
            {
                this.curveProxy,
                this.centerProxy
            };
            if (this.startProxy != null)
            {
                geom.Add(this.startProxy);
            }
            if (this.endProxy != null)
            {
                geom.Add(this.endProxy);
            }
            return geom;
        }

        /// <summary>
        /// Keeps the start and end nodes in step with whether the arc is open. An explicit false
        /// forces the nodes and their coincidence constraints to be added, and an explicit true
        /// forces their removal. With null, the current points decide: an open arc without nodes
        /// gets them and a closed one with nodes loses them. Returns true after adding, false after
        /// removing and null when nothing changed.
        /// </summary>
        public override bool? ReEvaluateDCMGeometry(bool? createGeometry)
        {
            // These assertions require that a forced removal finds the nodes and constraints in
            // place and that a forced addition finds them absent.
            Debug.Assert(!(createGeometry.HasValue && createGeometry.Value) || (!(this.startProxy is null) && !(this.endProxy is null)));
            Debug.Assert(!(createGeometry.HasValue && createGeometry.Value) || (!(this.endConstraintProxy is null) && !(this.startConstraintProxy is null)));
            Debug.Assert(!(createGeometry.HasValue && !createGeometry.Value) || (this.startProxy is null && this.endProxy is null));
            Debug.Assert(!(createGeometry.HasValue && !createGeometry.Value) || (this.startConstraintProxy is null && this.endConstraintProxy is null));

            var insketchCurve = this.GetISketchCurve;
            var startPoint = insketchCurve.StartPoint;
            var endPoint = insketchCurve.EndPoint;
            var removeGeometry = startPoint.Equals(endPoint);

            var changed = false;
            bool? hasStart = null;
            if ((createGeometry.HasValue && !createGeometry.Value) || (!removeGeometry && startProxy is null && endProxy is null))
            {
                startProxy = new DCMPoint(this, DCMPointType.dcmPointCircleStart, -1);
                endProxy = new DCMPoint(this, DCMPointType.dcmPointCircleEnd, -1);
                dcmProvider.AddGeometry(startProxy);
                dcmProvider.AddGeometry(endProxy);
                var constraintArgList = new List<Point3D?>() { null, null };
                // The new nodes are tied to the circle with coincidence constraints, the same kind
                // AddDCMGeometry uses for a non-reference curve.
                startConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, startProxy },
                                                                    DCMConstraintType.dcmConstraintCoincident,
                                                                    constraintArgList,
                                                                    DCMConstraintCreationType.dcmInternal);
                endConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, endProxy },
                                                                  DCMConstraintType.dcmConstraintCoincident,
                                                                  constraintArgList,
                                                                  DCMConstraintCreationType.dcmInternal);
                changed = true;
                hasStart = true;
            }
            else if ((createGeometry.HasValue && createGeometry.Value) || (removeGeometry && !(startProxy is null) && !(endProxy is null)))
            {
                // Constraints are removed before the nodes they refer to, in the same order as
                // RemoveDCMGeometry.
                dcmProvider.RemoveConstraint(startConstraintProxy);
                dcmProvider.RemoveConstraint(endConstraintProxy);
                dcmProvider.RemoveGeometry(endProxy);
                dcmProvider.RemoveGeometry(startProxy);
                startConstraintProxy = endConstraintProxy = null;
                startProxy = endProxy = null;
                changed = true;
                hasStart = false;
            }

            // Any change flags the sketch definition for resolving and runs the solver at once, so
            // the new node set is evaluated before the caller continues.
            if (changed)
            {
                insketchCurve.Definition.FlagForResolve();
                dcmProvider.Evaluate();
            }
            return hasStart;
        }

        /// <summary>
        /// Start and end dimensions are gathered only when the points differ, that is, when the arc
        /// is open; center and circle dimensions are always added.
        /// </summary>
        public override IList<IDCMDimension> GetDimensions()
        {
            var dimList = new List<IDCMDimension>();
            var insketchCurve = this.GetISketchCurve;
            if (!insketchCurve.StartPoint.Equals(insketchCurve.EndPoint))
            {
                dimList.AddRange(startProxy.GetDimensions());
                dimList.AddRange(endProxy.GetDimensions());
            }
            dimList.AddRange(centerProxy.GetDimensions());
            dimList.AddRange(curveProxy.GetDimensions());
            return dimList;
        }

        /// <summary>
        /// Movement is refused when the circle is fixed or well defined, or when an existing start
        /// or end node is fixed.
        /// </summary>
        public override bool IsAllowedToMove()
        {
            if (this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed
                || this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
            {
                return false;
            }
            if (this.startProxy != null)
            {
                //don't attempt to move if entities are fixed otherwise DCM will hang
                if (this.startProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed
                    || this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                {
                    return false;
                }
            }
            if (this.endProxy != null)
            {
                //don't attempt to move if entities are fixed otherwise DCM will hang
                if (this.endProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed
                    || this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Falls back to the unit X direction when the sketch curve is not a circle; DirY falls
        /// back to unit Y in the same way.
        /// </summary>
        private Direction DirX
        {
            get
            {
                var circle = GetISketchCurve.Curve as ICircle;
                return circle?.DirX ?? new Direction(1, 0, 0);
            }
        }

        private Direction DirY
        {
            get
            {
                var circle = GetISketchCurve.Curve as ICircle;
                return circle?.DirY ?? new Direction(0, 1, 0);
            }
        }

        /// <summary>
        /// Null on a full circle, and also between Clean and the next AddDCMGeometry.
        /// </summary>
        private DCMGeometry startProxy;
        private DCMGeometry endProxy;
        private DCMGeometry centerProxy;
        /// <summary>
        /// Set only for reference curves; the other constraint fields are set for both kinds of
        /// curve whenever their nodes exist.
        /// </summary>
        private IDCMConstraint curveConstraintProxy;
        private IDCMConstraint startConstraintProxy;
        private IDCMConstraint endConstraintProxy;
        private IDCMConstraint centerConstraintProxy;
    }
}
