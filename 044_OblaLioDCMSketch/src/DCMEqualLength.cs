using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Equal-length relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMEqualLength : DCMConstraint
    {
        public DCMEqualLength(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMEqualLength(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintEqualLength;
        }

        /// <summary>
        /// Detaches this constraint from the curve proxies of the two measured curves (the first
        /// and third geometries), on which adding it to the solver recorded it.
        /// </summary>
        public void RemoveAssociatedReferences()
        {
            if (GetNumGeoms() != 4)
            {
                return;
            }

            GetGeom(0).Owner.GetCurveProxy.RemoveConstraint(this);
            GetGeom(2).Owner.GetCurveProxy.RemoveConstraint(this);
        }
    }
}
