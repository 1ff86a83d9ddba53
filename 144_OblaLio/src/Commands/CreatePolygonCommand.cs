using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a regular polygon about a centre (SketchHelper's polygon curve): the end point is
    /// a corner, or the middle of a side when the internal radius is used.
    /// </summary>
    public class CreatePolygonCommand : SketchCurveModificationCommand
    {
        public CreatePolygonCommand(IRootContext rootContext, IInteractionContext context, Point3D startVertex, Point3D endVertex, bool useInternalRadius,
            int vertexCount, int polygonSides, Direction dirZ)
            : base(rootContext, Resources.SketchPolygon, SketchCommandType.Polygon, false, CreateCurveTable(startVertex, endVertex, useInternalRadius, vertexCount, polygonSides, dirZ))
        {
        }

        private static ModifiedCurveTable CreateCurveTable(Point3D startVertex, Point3D endVertex, bool useInternalRadius, int vertexCount, int polygonSides, Direction dirZ)
        {
            var table = new ModifiedCurveTable();
            ITrimmedCurve curve = SketchHelper.GetPolygonCurve(startVertex, endVertex, useInternalRadius, vertexCount, polygonSides, dirZ);
            if (curve != null)
                table.Add(null, curve);
            return table;
        }
    }
}
