/*
 * Records and replays the sketching of a regular polygon. GenerateScriptPolygon writes the frame,
 * inner radius and side count of the first recorded curve, followed by a Polygon.Create and
 * SketchPolygon.Create pair. Create converts the polygon into a curve segment and commits it as a
 * SketchPolygon command in the active window's root context.
 */
namespace OblaLio.Api.V16.Scripting.Commands
{
    using System.Linq;
    using System.Text;
    using OblaLio.Api.V16.Geometry;
    using OblaLio.Api.V16.ScriptGeneration;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;
    using ITrimmedCurve = OblaLio.Api.V16.Geometry.ITrimmedCurve;

    public class SketchPolygon
    {
        internal static string GenerateScriptPolygon(IGenerateCurveScript generator)
        {
            var text = new StringBuilder();

            // Returns null when the first table entry is not a polygon, and then writes no script.
            var polygon = generator.Table.Values.First().Curve as OblaLio.Geometry.Polygon;
            if (polygon == null)
                return null;

            text.AppendLine(string.Format("frame = {0}", polygon.Frame.GenerateCodeForParameter()));

            // The inner radius is written as a length literal, while the side count is written as
            // a plain parameter.
            text.AppendLine(string.Format("innerRadius = {0}", polygon.InnerRadius.GenerateCodeForLength()));

            text.AppendLine(string.Format("numSides = {0}", polygon.NumSides.GenerateCodeForParameter()));

            text.AppendLine("polygon = Polygon.Create(frame, innerRadius, numSides)");

            text.AppendLine("result = SketchPolygon.Create(polygon)");

            return text.ToString();
        }

        public static Commands.CommandResults.SketchCurveResult Create(Geometry.Polygon polygon)
        {
            // The segment is unwrapped to the internal trimmed curve that the curve table holds,
            // and the polygon's vertices are passed to the sketch-plane helper.
            var curve = CurveSegment.Create(polygon);
            var geoCurve = ((ITrimmedCurve) curve).Unwrap("curve");
            ScriptSketchHelper.SketchPlaneFromPoints(polygon.Points, true);
            var table = new ModifiedCurveTable();
            table.Add(null, geoCurve);

            var initializer = new SketchCurveModificationCommandInitializer(Window.Unwrap("Window", Window.ActiveWindow).RootContext, SketchCommandType.SketchPolygon, false, table, null);
            return new Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
