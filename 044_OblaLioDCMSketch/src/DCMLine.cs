/*
 * Presents a straight sketch curve to the solver as a line, with a 2D position and direction taken
 * from the owning proxy. It also scores how attractive each automatic constraint is for the line.
 * The score rises when either line belongs to a DCMAxisProxy, so perpendicular or coincident
 * relations to an axis outrank ordinary ones.
 */
namespace OblaLio.DCMSketch
{
    public class DCMLine : DCMGeometry, IDCMLine, IDCMGeometry, IHasGenericDCMProxy
    {
        public DCMLine(IDCMSketchCurveProxy dcmColl) : base(dcmColl)
        {
        }

        public override DCMGeometryType Identify()
        {
            return DCMGeometryType.dcmGeomLine;
        }

        public override double GetAutoconstrainWeight(DCMConstraintType constraint, IDCMGeometry otherGeometry)
        {
            // A line counts as an axis only by its owner's type, and the other geometry must also
            // identify as a line.
            var isAxis = ownerCollection is DCMAxisProxy;
            var isOtherAxis = otherGeometry.Identify() == DCMGeometryType.dcmGeomLine &&
                              otherGeometry.Owner is DCMAxisProxy;
            switch (constraint)
            {
                case DCMConstraintType.dcmConstraintConcentric:
                    return 3;
                case DCMConstraintType.dcmConstraintParallel:
                    return 3;
                case DCMConstraintType.dcmConstraintPerpendicular:
                    // Two axes score -1 for perpendicular, one axis scores 6 and two plain lines
                    // score 2; for example, a sketch line against an axis scores 6.
                    if (isAxis & isOtherAxis)
                    {
                        return -1;
                    }

                    if (isAxis | isOtherAxis)
                    {
                        return 6;
                    }

                    return 2;
                case DCMConstraintType.dcmConstraintCoincident:
                    if (isAxis | isOtherAxis)
                    {
                        return 6;
                    }

                    return 5;
                case DCMConstraintType.dcmConstraintTangent:
                    return 1;
                case DCMConstraintType.dcmConstraintSymmetric:
                    return -5;
                case DCMConstraintType.dcmConstraintEqualRadius:
                    return 2;
                case DCMConstraintType.dcmConstraintEqualDistance:
                    return 0.75;
                case DCMConstraintType.dcmConstraintMidpoint:
                    return 0.75;
            }

            // Constraint types not listed in the switch fall through to -5, the lowest score in
            // this table.
            return -5;
        }

        public void Position(out double[] pos)
        {
            var dcmPoint = ownerCollection.GetISketchCurve.Origin;
            var vec = new vec_2d(dcmPoint.X, dcmPoint.Y);
            pos = (double[])vec;
        }

        public void Direction(out double[] dir)
        {
            var dcmNorm = ownerCollection.GetISketchCurve.Direction;
            var vec = new vec_2d(dcmNorm.X, dcmNorm.Y);
            dir = (double[])vec;
        }
    }
}
