/*
 * Vertical constraint built either from geometries and help points, user-defined by default, or
 * from an owning proxy; the base class does the rest.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMVertical : DCMConstraint
    {
        public DCMVertical(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMVertical(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintVertical;
        }
    }
}
