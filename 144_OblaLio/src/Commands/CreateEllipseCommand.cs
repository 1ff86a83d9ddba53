using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches an ellipse about a centre with a major and a minor axis (SketchHelper's ellipse
    /// curves: a line when one axis is zero).
    /// </summary>
    public class CreateEllipseCommand : SketchCurveModificationCommand
    {
        public CreateEllipseCommand(IRootContext rootContext, IInteractionContext context, Vector majorAxis, Vector minorAxis, Point3D centerPoint)
            : base(rootContext, Resources.SketchEllipse, SketchCommandType.Ellipse, false, CreateCurveTable(majorAxis, minorAxis, centerPoint))
        {
        }

        private static ModifiedCurveTable CreateCurveTable(Vector majorAxis, Vector minorAxis, Point3D centerPoint)
        {
            var table = new ModifiedCurveTable();
            foreach (ITrimmedCurve curve in SketchHelper.GetEllipseCurves(majorAxis, minorAxis, centerPoint))
                table.Add(null, curve);
            return table;
        }
    }
}
