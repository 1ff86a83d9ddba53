using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Fixed relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMFixed : DCMConstraint
    {
        public DCMFixed(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMFixed(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintFixed;
        }
    }
}
