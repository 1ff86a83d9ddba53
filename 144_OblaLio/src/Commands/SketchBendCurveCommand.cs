using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Bends a sketch curve into an arc between its own end points, which stay. Dragged by a point
    /// of the curve (dragByOrigin false), the arc passes through the drag point (a point on the
    /// chord gives the straight line back); dragged by its origin, the arc is centred on the drag
    /// point moved onto the chord's perpendicular bisector. Of the two arcs about a centre, a curve
    /// that started as a line or an ellipse (isOriginallyTrueMirror) takes the one on the side of
    /// the chord away from the centre, as a bent line bulges; an arc keeps the side it bulges to.
    /// Both points are taken in the plane through the curve's start normal to dirZ.
    /// </summary>
    public class SketchBendCurveCommand : SketchCurveModificationCommand
    {
        public SketchBendCurveCommand(IInteractionWindow window, ISketchCurve curve, Direction dirZ, Point3D dragPoint, bool dragByOrigin, bool isOriginallyTrueMirror = false)
            : base(window.RootContext, "Bend", SketchCommandType.Sketch, false, CreateTable(curve, dirZ, dragPoint, dragByOrigin, isOriginallyTrueMirror))
        {
            DragByOrigin = dragByOrigin;
            IsOriginallyTrueMirror = isOriginallyTrueMirror;
        }

        public bool DragByOrigin { get; private set; }

        public bool IsOriginallyTrueMirror { get; private set; }

        private static ModifiedCurveTable CreateTable(ISketchCurve curve, Direction dirZ, Point3D dragPoint, bool dragByOrigin, bool isOriginallyTrueMirror)
        {
            var table = new ModifiedCurveTable();
            ITrimmedCurve bent = curve == null || curve.IsDeleted ? null : Bend(curve.TrimmedCurve, dirZ, dragPoint, dragByOrigin, isOriginallyTrueMirror);
            if (bent != null)
                table.Add(curve, bent);
            return table;
        }

        private static ITrimmedCurve Bend(ITrimmedCurve current, Direction dirZ, Point3D dragPoint, bool dragByOrigin, bool isOriginallyTrueMirror)
        {
            Point3D start = current.StartPoint;
            Point3D end = current.EndPoint;
            if (start == end || dirZ.IsZero)
                return null;
            IPlane plane = new Plane(start, dirZ);
            Point3D point = plane.ProjectPoint(dragPoint).Point;
            if (!dragByOrigin)
                return ArcFactory.CreateThreePointArc(start, end, point);

            Point3D mid = Point3D.GetMidPoint(start, end);
            Direction bisector = Direction.Cross(dirZ, (end - start).Direction);
            if (bisector.IsZero)
                return null;
            Point3D center = mid + Vector.Dot(point - mid, bisector) * bisector.UnitVector;

            ITrimmedCurve arc = new Arc(center, start, end, dirZ);
            ITrimmedCurve other = new Arc(center, start, end, -dirZ);
            Point3D arcMid = MidPoint(arc);
            Point3D otherMid = MidPoint(other);
            if (isOriginallyTrueMirror)
            {
                // Away from the centre: the arc whose middle is farther from it across the chord.
                Vector away = mid - center;
                if (Accuracy.LengthIsZero(away.Magnitude))
                    return arc;
                return Vector.Dot(arcMid - mid, away) >= Vector.Dot(otherMid - mid, away) ? arc : other;
            }
            Point3D currentMid = MidPoint(current);
            return (arcMid - currentMid).Magnitude <= (otherMid - currentMid).Magnitude ? arc : other;
        }

        private static Point3D MidPoint(ITrimmedCurve curve)
        {
            Interval interval = curve.Interval;
            return curve.Evaluate((interval.Start + interval.End) / 2).Point;
        }
    }
}
