using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches an arc from a start point to an end point that leaves the start tangent to a
    /// direction: the one given, else the tangent of the start curve at the start point. In
    /// polyline mode the arc carries on out of the start curve; otherwise arcSense picks the
    /// minor arc (true) or the major arc (false) of the circle.
    /// </summary>
    public class CreateTangentArcCommand : SketchCurveModificationCommand
    {
        public CreateTangentArcCommand(IRootContext rootContext, IInteractionContext context, IEvaluation startCurve, Direction tangentDir,
            Point3D startVertex, Point3D endVertex, bool polylineMode, bool arcSense)
            : base(rootContext, Resources.SketchArc, SketchCommandType.Arc, false, CreateCurveTable(startCurve, tangentDir, startVertex, endVertex, polylineMode, arcSense))
        {
        }

        private static ModifiedCurveTable CreateCurveTable(IEvaluation startCurve, Direction tangentDir, Point3D start, Point3D end, bool polylineMode, bool arcSense)
        {
            var table = new ModifiedCurveTable();
            Direction tangent = tangentDir;
            ITrimmedCurve curve;
            if (tangent.IsZero && startCurve is ISegment segment && segment.TryGetTrimmedCurve(out curve))
            {
                tangent = curve.ProjectPoint(start).Tangent;
                // Carrying on out of the curve: at its start point the curve runs the other way.
                if (polylineMode && (curve.StartPoint - start).Magnitude < (curve.EndPoint - start).Magnitude)
                    tangent = -tangent;
            }
            if (tangent.IsZero)
                return table;

            if (!polylineMode)
            {
                double ahead = Vector.Dot(tangent.UnitVector, end - start);
                if ((arcSense && ahead < 0) || (!arcSense && ahead > 0))
                    tangent = -tangent;
            }

            ITrimmedCurve arc = ArcFactory.CreateTangentArc(tangent, start, end);
            if (arc != null)
                table.Add(null, arc);
            return table;
        }
    }
}
