/*
 * Represents a sketch axis in the DCM solver as a single line node with no point nodes.
 * AddDCMGeometry must run first: it creates the line and, for a reference curve, a fixed
 * constraint on it. RemoveDCMGeometry then removes the user constraints, that fixed constraint and
 * the line, and Clean resets the fields.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.DCMSketch
{
    public class DCMAxisProxy : DCMSketchCurveProxy
    {
        /// <summary>
        /// Fixed constraint that holds a reference axis in place; it stays null for any other axis.
        /// </summary>
        private IDCMConstraint lineConstraintProxy;

        public DCMAxisProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve) : base(dcmProvider, sketchCurve)
        {


        }

        public override void Clean()
        {
            lineConstraintProxy = null;
            base.Clean();
        }

        /// <summary>
        /// An axis has no point nodes, so every point request yields null.
        /// </summary>
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords)
        {
            return null;
        }

        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            return new List<IDCMGeometry>() { this.curveProxy };
        }

        public override bool AddDCMGeometry()
        {
            var insketchCurve = this.GetISketchCurve;
            // Only line curves are accepted; for any other curve nothing is added to the solver
            // and false tells the caller.
            if (!(insketchCurve.TrimmedCurve.Curve is ILine))
            {
                return false;
            }
            this.curveProxy = new DCMLine(this);
            dcmProvider.AddGeometry(this.curveProxy);
            List<Point3D?> constraintArgList = new List<Point3D?>() { null, null };
            if (this.IsReferenceCurve)
            {
                this.lineConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry>() { this.curveProxy },
                                                                         DCMConstraintType.dcmConstraintFixed,
                                                                         constraintArgList,
                                                                         DCMConstraintCreationType.dcmInternal);
            }

            this.geometryType = DCMGeometryType.dcmGeomLine;
            return true;
        }
        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            // User-defined constraints on the line are handled before the internal constraint and
            // the line node itself are removed.
            DCMSketchHelper.RemoveUserDefinedConstraints(dcmProvider, this.curveProxy, deleteUserConstraints);

            if (this.IsReferenceCurve)
            {
                this.dcmProvider.RemoveConstraint(this.lineConstraintProxy);
            }
            this.dcmProvider.RemoveGeometry(this.curveProxy);
            this.Clean();
            return true;
        }

        /// <summary>
        /// The solver's changes are not applied: the axis keeps the curve it already has, and only
        /// the change records are cleared.
        /// </summary>
        public override ITrimmedCurve UpdateCurve()
        {
            this.ClearChangeRecords();
            return this.GetISketchCurve.TrimmedCurve;

        }

        public override IList<IDCMDimension> GetDimensions()
        {
            var dimList = new List<IDCMDimension>();
            dimList.AddRange(this.curveProxy.GetDimensions());
            return dimList;
        }

        public override bool IsAllowedToMove()
        {
            // A line that the solver reports as fixed or well defined must not be dragged.
            if (this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusFixed
                || this.curveProxy.GetStatus() == DCMNodeStatus.dcmNodeStatusWellDefined)
            {
                return false;
            }
            return true;
        }
    }
}
