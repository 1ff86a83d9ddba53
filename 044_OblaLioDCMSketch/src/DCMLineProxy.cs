/*
 * Mirrors one sketch line in the constraint solver as three nodes (the line and its start and end
 * points) and turns solver moves back into a sketch line. AddDCMGeometry creates the nodes and
 * their internal constraints, and the other methods read those fields. RemoveDCMGeometry must run
 * before Clean, because it needs the references to detach everything from the provider.
 * UpdateCurve folds pending change records into new endpoints and a new carrier, maps them out of
 * the solver plane and returns the retrimmed line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMLineProxy : DCMSketchCurveProxy
    {
        /// <summary>
        /// Solver points for the two line ends; they are null until AddDCMGeometry succeeds and
        /// again after Clean.
        /// </summary>
        private DCMGeometry startProxy;
        private DCMGeometry endProxy;
        /// <summary>
        /// For a reference curve these are three fix constraints; otherwise the line field stays
        /// null and the other two tie each end to the line.
        /// </summary>
        private IDCMConstraint lineConstraintProxy;
        private IDCMConstraint startConstraintProxy;
        private IDCMConstraint endConstraintProxy;

        public DCMLineProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve)
            : base(dcmProvider, sketchCurve)
        {
        }

        /// <summary>
        /// Only drops the references held here before the base clears its state; nothing is removed
        /// from the provider.
        /// </summary>
        public override void Clean()
        {
            this.startProxy = null;
            this.endProxy = null;
            this.lineConstraintProxy = null;
            this.startConstraintProxy = null;
            this.endConstraintProxy = null;
            base.Clean();
        }

        /// <summary>
        /// Line and circle start types both give the start point and both end types give the end
        /// point; ptCoords is not used, and any other type yields null.
        /// </summary>
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords)
        {
            IDCMGeometry prox = null;
            if (pointToFetch == DCMPointType.dcmPointLineStart)
            {
                prox = this.startProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointLineEnd)
            {
                prox = this.endProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointCircleStart)
            {
                prox = this.startProxy;
            }
            else if (pointToFetch == DCMPointType.dcmPointCircleEnd)
            {
                prox = this.endProxy;
            }
            return prox;
        }

        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            // Order is line, start, end; before AddDCMGeometry the entries are null rather than
            // absent.
            return new List<IDCMGeometry>() { this.curveProxy, this.startProxy, this.endProxy };
        }

        public override bool AddDCMGeometry()
        {
            // A curve that is not a line leaves every proxy field untouched and reports failure.
            if (!(base.GetISketchCurve.TrimmedCurve.Curve is ILine))
            {
                return false;
            }

            curveProxy = new DCMLine(this);
            startProxy = new DCMPoint(this, DCMPointType.dcmPointLineStart, -1);
            endProxy = new DCMPoint(this, DCMPointType.dcmPointLineEnd, -1);
            dcmProvider.AddGeometry(curveProxy);
            dcmProvider.AddGeometry(startProxy);
            dcmProvider.AddGeometry(endProxy);

            List<Point3D?> list = new List<Point3D?>() { null, null };
            if (IsReferenceCurve)
            {
                // A reference curve is pinned by fixing each node separately, so the solver can
                // move none of them.
                lineConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy }, DCMConstraintType.dcmConstraintFixed, list, DCMConstraintCreationType.dcmInternal);
                startConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { startProxy }, DCMConstraintType.dcmConstraintFixed, list, DCMConstraintCreationType.dcmInternal);
                endConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { endProxy }, DCMConstraintType.dcmConstraintFixed, list, DCMConstraintCreationType.dcmInternal);
            }
            else
            {
                // Otherwise the line node stays free and each end is only made coincident with it,
                // so there is no line constraint to remove later.
                lineConstraintProxy = null;
                startConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, startProxy }, DCMConstraintType.dcmConstraintCoincident, list, DCMConstraintCreationType.dcmInternal);
                endConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy, endProxy }, DCMConstraintType.dcmConstraintCoincident, list, DCMConstraintCreationType.dcmInternal);
            }
            geometryType = DCMGeometryType.dcmGeomLine;
            return true;
        }

        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            // User constraints go first, then internal constraints, then geometry, so no
            // constraint is left pointing at a removed node.
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.curveProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.endProxy, deleteUserConstraints);
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.startProxy, deleteUserConstraints);
            if (IsReferenceCurve)
                dcmProvider.RemoveConstraint(lineConstraintProxy);

            dcmProvider.RemoveConstraint(endConstraintProxy);
            dcmProvider.RemoveConstraint(startConstraintProxy);
            dcmProvider.RemoveGeometry(endProxy);
            dcmProvider.RemoveGeometry(startProxy);
            dcmProvider.RemoveGeometry(curveProxy);
            Clean();
            return true;
        }

        public override ITrimmedCurve UpdateCurve()
        {
            // With no change records nothing is applied and the records are not cleared.
            if (!base.changeSet.Any<DCMChangeRecord>())
            {
                return null;
            }

            ISCSketchCurveProxy geometry = this.GetISketchCurve;
            ICurve current = geometry.Curve;
            Point3D pstart = geometry.StartPoint;
            Point3D pend = geometry.EndPoint;
            ICurve new_curve = current;
            // Point records move only the matching endpoint, and circle point types are ignored.
            // Each line record copies the untouched current curve, so if several arrive the last
            // one wins.
            foreach (DCMChangeRecord cr in changeSet)
            {
                IDCMGeometry dcm_geometry = cr.Geometry;
                DCMGeometryType geometryType = dcm_geometry.Identify();
                Matrix matT = DCMSketchHelper.dcm2scMatrix(cr.Transform);
                switch (geometryType)
                {
                    case DCMGeometryType.dcmGeomPoint:
                        if (dcm_geometry is IDCMPoint dcm_point)
                        {
                            switch (dcm_point.GetPointType())
                            {
                                case DCMPointType.dcmPointLineStart:
                                    pstart = matT * pstart;
                                    break;
                                case DCMPointType.dcmPointLineEnd:
                                    pend = matT * pend;
                                    break;
                            }
                        }
                        continue;
                    case DCMGeometryType.dcmGeomLine:
                        new_curve = current.CreateTransformedCopy(matT);
                        continue;
                }
            }

            // Solver results lie in the solver plane; the inverse of the sketch-to-plane transform
            // brings curve and points back to sketch space.
            if (!geometry.TransformToDCMPlane.IsIdentity)
            {
                Matrix planeInv = geometry.TransformToDCMPlane.Inverse;

                new_curve = new_curve.CreateTransformedCopy(planeInv);
                pstart = planeInv * pstart;
                pend = planeInv * pend;
            }

            // A start parameter above the end one means the solver flipped the direction, so the
            // sketch curve is inverted to match.
            double paramStart = ((IHasCurve)new_curve).ProjectPoint(pstart).Param;
            double paramEnd = ((IHasCurve)new_curve).ProjectPoint(pend).Param;

            if (paramEnd < paramStart)
            {
                GetISketchCurve.Invert();
            }
            double actual_length = Math.Abs(paramStart - paramEnd);
            double ideal_length = (pstart - pend).Magnitude;

            // Separate ends give a segment built straight from them, e.g. (0,0,0) and (3,4,0) give
            // length 5. Coinciding ends whose parameters differ by no more than DoubleAccuracy
            // trim the carrier to that ordered interval. Coinciding ends with parameters farther
            // apart return null.
            ITrimmedCurve retrimmed_line = null;
            if (!Accuracy.LengthIsZero(ideal_length))
            {
                retrimmed_line = new LineSegment(pstart, pend);
            }
            else if (!(actual_length > Accuracy.DoubleAccuracy))
            {
                Interval interval = paramEnd > paramStart ? new Interval(paramStart, paramEnd) : new Interval(paramEnd, paramStart);
                retrimmed_line = TrimmedCurve.Create(new_curve, interval);
            }
            // Records are cleared on every path past the early return, including a null result.
            ClearChangeRecords();
            return retrimmed_line;
        }
        public override IList<IDCMDimension> GetDimensions()
        {
            List<IDCMDimension> dimensions = new List<IDCMDimension>();
            dimensions.AddRange(this.startProxy.GetDimensions());
            dimensions.AddRange(this.endProxy.GetDimensions());
            dimensions.AddRange(this.curveProxy.GetDimensions());
            return dimensions;
        }

        /// <summary>
        /// Returns false as soon as any of the three nodes is fixed or well defined.
        /// </summary>
        public override bool IsAllowedToMove()
        {
            if (curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                return false;
            if (endProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    endProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                return false;
            if (startProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed ||
                    startProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
                return false;

            return true;
        }

        public DCMGeometry GetStartPoint()
        {
            return this.startProxy;
        }
        public DCMGeometry GetEndPoint()
        {
            return this.endProxy;
        }
    }
}
