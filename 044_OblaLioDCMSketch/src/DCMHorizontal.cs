using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Horizontal relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMHorizontal : DCMConstraint
    {
        public DCMHorizontal(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMHorizontal(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintHorizontal;
        }
    }
}
