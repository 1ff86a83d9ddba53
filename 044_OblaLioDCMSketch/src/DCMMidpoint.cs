/*
 * Midpoint constraint over the given geometries, built either from geometries and help points or
 * from an owning proxy.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMMidpoint : DCMConstraint
    {
        public DCMCoincident InternalCoincidentConstraint { get; private set; }
        /// <summary>
        /// Only the reference is stored; the caller's variable is left unchanged, and the property
        /// stays null until this is called.
        /// </summary>
        public void SetInternalCoincidenceConstraint(ref DCMCoincident conincidentConstraint)
        {
            InternalCoincidentConstraint = conincidentConstraint;
        }

        public DCMMidpoint(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMMidpoint(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintMidpoint;
        }
    }
}
