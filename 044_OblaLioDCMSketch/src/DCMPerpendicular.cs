/*
 * Perpendicular constraint built from geometries and help points or from a proxy, which also
 * reports whether its pair of geometries calls for a normal constraint instead.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.DCMSketch
{
    public class DCMPerpendicular : DCMConstraint
    {
        public DCMPerpendicular(IDCMGeometry[] geoms, IList<Point3D?> helpPoints,
                          DCMConstraintCreationType constraintCreationType = DCMConstraintCreationType.dcmUserdefined) : base(geoms, helpPoints, constraintCreationType) { }

        public DCMPerpendicular(IDCMConstraintProxy constraintOwner) : base(constraintOwner) { }


        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintPerpendicular;
        }

        /// <summary>
        /// The answer depends only on the count and types of the stored geometries.
        /// </summary>
        public bool ShouldUseNormalConstraint()
        {
            // Any count other than two, for example three geometries, gives false.
            if (this._constraintGeoms.Count != 2) { return false; }

            IDCMGeometry geom1 = this._constraintGeoms[0];
            IDCMGeometry geom2 = this._constraintGeoms[1];

            // Two lines or two ellipses are the only pairs that give false; a line with an ellipse
            // in either order, and every other pair, give true.
            if ((geom1.Identify() == DCMGeometryType.dcmGeomLine && geom2.Identify() == DCMGeometryType.dcmGeomLine) ||
                 (geom1.Identify() == DCMGeometryType.dcmGeomEllipse && geom2.Identify() == DCMGeometryType.dcmGeomEllipse))
            {
                return false;
            }
            else if (geom1.Identify() == DCMGeometryType.dcmGeomLine && geom2.Identify() == DCMGeometryType.dcmGeomEllipse)
            {
                return true;
            }
            else if (geom1.Identify() == DCMGeometryType.dcmGeomEllipse && geom2.Identify() == DCMGeometryType.dcmGeomLine)
            {
                return true;
            }
            return true;
        }
    }
}
