using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives a sketched spline new spline options (end tangencies and tangents, periodicity):
    /// the spline is rebuilt through its own points with the options and the sketch curve is
    /// modified the way every sketch curve modification is, under the name "Spline".
    /// </summary>
    public class ChangeSplineOptionsCommand : SketchCurveModificationCommand
    {
        public ChangeSplineOptionsCommand(IRootContext context, ISketchCurve curve, SplineOptions options, ISketchCurveModifiedOptions modifiedOptions)
            : base(context, Resources.Spline, SketchCommandType.Sketch, false, CreateTable(curve, options), modifiedOptions)
        {
        }

        private static ModifiedCurveTable CreateTable(ISketchCurve curve, SplineOptions options)
        {
            Argument.IsNotNull("curve", curve);
            ISpline spline = curve.TrimmedCurve.GetGeometry<ISpline>();
            Argument.IsNotNull("spline", spline);
            ModifiedCurveTable table = new ModifiedCurveTable();
            table.Add(curve, SplineCurve.GetModifiedSpline(spline, spline.GetPoints(), options));
            return table;
        }
    }
}
