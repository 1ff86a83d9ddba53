using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    /// <summary>
    /// Concentric relation on the geometries passed to the base constraint.
    /// </summary>
    public class DCMConcentric : DCMConstraint
    {
        public DCMConcentric(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMConcentric(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintConcentric;
        }
    }
}
