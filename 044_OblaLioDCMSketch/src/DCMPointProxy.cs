/*
 * Mirrors a sketch point in the constraint solver as one independent solver point, fixed when the
 * curve is a reference curve, and maps solver moves back to the sketch. AddDCMGeometry creates the
 * node, and UpdateCurve applies pending change records to the point curve. RemoveDCMGeometry
 * detaches the node before Clean drops the references.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMPointProxy : DCMSketchCurveProxy
    {
        private IDCMConstraint fixedConstraintProxy;

        public DCMPointProxy(IDCMProvider dcmProvider, ISCSketchCurveProxy sketchCurve)
            : base(dcmProvider, sketchCurve)
        {
        }

        /// <summary>
        /// Both arguments are ignored: a point has a single node, which is returned for every point
        /// type.
        /// </summary>
        public override IDCMGeometry GetCurvePointProxy(DCMPointType pointToFetch, Point3D ptCoords)
        {
            return this.curveProxy;
        }

        public override void Clean()
        {
            fixedConstraintProxy = null;
            base.Clean();
        }

        public override ICollection<IDCMGeometry> GetAllIDCMGeometry()
        {
            return new List<IDCMGeometry>() { this.curveProxy };
        }

        public override bool AddDCMGeometry()
        {
            // Anything other than a point curve is rejected before any node is created.
            if (!(base.GetISketchCurve.TrimmedCurve.Curve is IPointCurve))
            {
                return false;
            }

            curveProxy = new DCMPoint(this, DCMPointType.dcmPointIndependent, -1);
            dcmProvider.AddGeometry(curveProxy);

            List<Point3D?> list = new List<Point3D?>() { null, null };
            // Only a reference curve gets a fixed constraint; otherwise no constraint is added
            // here.
            if (IsReferenceCurve)
            {
                fixedConstraintProxy = dcmProvider.CreateConstraint(new List<IDCMGeometry> { curveProxy }, DCMConstraintType.dcmConstraintFixed, list, DCMConstraintCreationType.dcmInternal);
            }
            geometryType = DCMGeometryType.dcmGeomPoint;
            return true;
        }

        public override bool RemoveDCMGeometry(bool deleteUserConstraints)
        {
            DCMSketchHelper.RemoveUserDefinedConstraints(this.dcmProvider, this.curveProxy, deleteUserConstraints);
            base.dcmProvider.RemoveGeometry(this.curveProxy);
            Clean();
            return true;
        }

        public override ITrimmedCurve UpdateCurve()
        {
            if (!base.changeSet.Any<DCMChangeRecord>())
            {
                return null;
            }

            ISCSketchCurveProxy geometry = this.GetISketchCurve;
            ICurve current = geometry.Curve;
            // Unlike the line case, each point record is composed onto the running result, so
            // transforms accumulate in record order.
            foreach (DCMChangeRecord record in base.changeSet)
            {
                DCMGeometryType geometryType = record.Geometry.Identify();
                if (geometryType == DCMGeometryType.dcmGeomPoint)
                {
                    Matrix matT = DCMSketchHelper.dcm2scMatrix(record.Transform);
                    current = current.CreateTransformedCopy(matT);
                }
            }

            // Maps the moved point from the solver plane back to sketch space.
            if (!geometry.TransformToDCMPlane.IsIdentity)
            {
                Matrix orgTr = geometry.TransformToDCMPlane.Inverse;
                current = current.CreateTransformedCopy(orgTr);
            }

            // The result wraps the whole point curve with no trimming interval.
            ClearChangeRecords();
            return TrimmedCurve.Create(current);
        }

        public override IList<IDCMDimension> GetDimensions()
        {
            return this.curveProxy.GetDimensions().ToList();
        }

        public override bool IsAllowedToMove()
        {
            // A node that is fixed or well defined must not move; any other status allows it.
            return this.curveProxy.GetStatus() != DCMNodeStatus.dcmNodeStatusFixed && this.curveProxy.GetStatus() != DCMNodeStatus.dcmNodeStatusWellDefined;
        }
    }
}
