using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches an arc about a centre, from a first point round (clockwise or not, about the
    /// normal) to where the second point's direction from the centre crosses it; a full circle
    /// when both points lie the same way.
    /// </summary>
    public class CreateSweepArcCommand : SketchCurveModificationCommand
    {
        public CreateSweepArcCommand(IRootContext rootContext, IInteractionContext context, Point3D centerPoint, Point3D point1, Point3D point2, bool clockWise, Direction dirZ)
            : base(rootContext, Resources.SketchArc, SketchCommandType.Arc, false, CreateCurveTable(centerPoint, point1, point2, clockWise, dirZ))
        {
        }

        private static ModifiedCurveTable CreateCurveTable(Point3D centerPoint, Point3D point1, Point3D point2, bool clockWise, Direction dirZ)
        {
            var table = new ModifiedCurveTable();
            if (point1 == centerPoint || point2 == centerPoint || dirZ.IsZero)
                return table;
            ITrimmedCurve arc = ArcFactory.CreateSweepArc(centerPoint, point1, point2, !clockWise, dirZ);
            if (arc != null)
                table.Add(null, arc);
            return table;
        }
    }
}
