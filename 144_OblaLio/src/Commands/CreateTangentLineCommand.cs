using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a line tangent to a start curve, an end curve, or both, near the picked points
    /// (TangencyHelper): with both curves the line touches each; with one, it runs from the other
    /// point to where it touches that curve. An end that is no curve stays at its point.
    /// </summary>
    public class CreateTangentLineCommand : SketchCurveModificationCommand
    {
        public CreateTangentLineCommand(IRootContext rootContext, IInteractionContext context, IEvaluation startCurve, IEvaluation endCurve, Point3D startVertex, Point3D endVertex)
            : base(rootContext, Resources.SketchLine, SketchCommandType.Line, false, CreateCurveTable(startCurve, endCurve, startVertex, endVertex))
        {
        }

        private static ModifiedCurveTable CreateCurveTable(IEvaluation startCurve, IEvaluation endCurve, Point3D start, Point3D end)
        {
            ITrimmedCurve startTrimmed = GetCurve(startCurve);
            ITrimmedCurve endTrimmed = GetCurve(endCurve);

            if (startTrimmed != null && endTrimmed != null)
            {
                var first = new TangencyHelper.TangentTicket(FilletHelper.GetCurveParamPoint(startTrimmed, start), start);
                var second = new TangencyHelper.TangentTicket(FilletHelper.GetCurveParamPoint(endTrimmed, end), end);
                if (TangencyHelper.GetTangentPosition(ref first, ref second))
                {
                    start = first.ResultPoint;
                    end = second.ResultPoint;
                }
            }
            else if (startTrimmed != null)
            {
                var ticket = new TangencyHelper.TangentTicket(FilletHelper.GetCurveParamPoint(startTrimmed, start), end);
                if (TangencyHelper.GetTangentPosition(end, ref ticket))
                    start = ticket.ResultPoint;
            }
            else if (endTrimmed != null)
            {
                var ticket = new TangencyHelper.TangentTicket(FilletHelper.GetCurveParamPoint(endTrimmed, end), start);
                if (TangencyHelper.GetTangentPosition(start, ref ticket))
                    end = ticket.ResultPoint;
            }

            var table = new ModifiedCurveTable();
            if (start != end)
                table.Add(null, new LineSegment(start, end));
            return table;
        }

        private static ITrimmedCurve GetCurve(IEvaluation eval)
        {
            ITrimmedCurve curve;
            if (eval is ISegment segment && segment.TryGetTrimmedCurve(out curve))
                return curve;
            return null;
        }
    }
}
