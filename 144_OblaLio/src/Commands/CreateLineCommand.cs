using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a line from a start to an end point. As a centre line the start point is the
    /// middle of the line, which then runs from the start mirrored through it to the end. A
    /// construction line is made construction geometry.
    /// </summary>
    public class CreateLineCommand : SketchCurveModificationCommand
    {
        private readonly bool isConstruction;

        /// <summary>The line between the snapped points of two picks.</summary>
        public CreateLineCommand(IRootContext rootContext, IInteractionContext context, SelectionPoint start, SelectionPoint end, bool centerLine, bool isConstruction)
            : this(rootContext, context, GetPoint(start), GetPoint(end), centerLine, isConstruction)
        {
        }

        /// <summary>
        /// The line between two points; context is the context the line is drawn in (the sketch it
        /// goes in is found from the root context).
        /// </summary>
        public CreateLineCommand(IRootContext rootContext, IInteractionContext context, Point3D start, Point3D end, bool centerLine, bool isConstruction)
            : base(rootContext, Resources.SketchLine, SketchCommandType.Line, false, CreateCurveTable(start, end, centerLine))
        {
            this.isConstruction = isConstruction;
        }

        protected override void CreationAction(ICollection<ISketchCurve> results)
        {
            if (!isConstruction)
                return;
            foreach (ISketchCurve curve in results)
                curve.IsConstruction = true;
        }

        private static Point3D GetPoint(SelectionPoint point)
        {
            return point.ApproximatePoint ?? point.RefinedPoint ?? Point3D.Origin;
        }

        private static ModifiedCurveTable CreateCurveTable(Point3D start, Point3D end, bool centerLine)
        {
            var table = new ModifiedCurveTable();
            Point3D from = centerLine ? start + (start - end) : start;
            if (from != end)
                table.Add(null, new LineSegment(from, end));
            return table;
        }
    }
}
