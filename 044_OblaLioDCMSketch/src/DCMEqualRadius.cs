using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Equal-radius relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMEqualRadius : DCMConstraint
    {
        public DCMEqualRadius(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMEqualRadius(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintEqualRadius;
        }
    }
}
