using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Equal-distance relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMEqualDistance : DCMConstraint
    {
        public DCMEqualDistance(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMEqualDistance(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintEqualDistance;
        }
    }
}
