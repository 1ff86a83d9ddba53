using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches the circle through three points.
    /// The curve is made in the sketch of the context by a sketch curve modification command.
    /// </summary>
    public sealed class ThreePointCircleCommand : ICommand, IHasCreatedOrModifiedCurves
    {
        private readonly IRootContext rootContext;
        private readonly IInteractionContext context;
        private readonly IList<Point3D> vertices;
        private SketchCurveModificationCommand command;

        /// <summary>The three points as picked: the point of each pick (its refined point where it has one).</summary>
        public ThreePointCircleCommand(IRootContext rootContext, IInteractionContext context, IList<SelectionPoint> selectionPoints)
            : this(rootContext, context, selectionPoints.Select(p => p.RefinedPoint ?? p.ApproximatePoint ?? Point3D.Origin).ToList())
        {
        }

        public ThreePointCircleCommand(IRootContext rootContext, IInteractionContext context, IList<Point3D> vertices)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("vertices", vertices);
            this.rootContext = rootContext;
            this.context = context;
            this.vertices = vertices;
        }

        /// <summary>The sketch curves made, once the command has run; else null.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return command == null ? null : command.CreatedOrModifiedCurves; }
        }

        public string Name
        {
            get { return Properties.Resources.SketchCircleCommand; }
        }

        public void Prepare()
        {
            if (vertices.Count < 3)
                throw CommandException.Create(Name);
            ITrimmedCurve curve = FullCircle(ArcFactory.CreateThreePointArc(vertices[0], vertices[1], vertices[2]));
            if (curve == null)
                throw CommandException.Create(Name);
            var table = new ModifiedCurveTable();
            table.Add(null, curve);
            command = SketchCurveModificationCommand.GetModificationCommand(context, table, rootContext, Name, SketchCommandType.ThreePointCircle);
            command.Prepare();
        }

        public void Apply()
        {
            command.Apply();
        }

        public void Complete()
        {
            command.Complete();
        }

        public void Finally(bool succeeded)
        {
            if (command != null)
                command.Finally(succeeded);
        }

        public bool IsAborted
        {
            get { return command != null && command.IsAborted; }
        }

        /// <summary>
        /// The whole circle of the arc through the three points; null when the points lie on a
        /// line (the arc is then no arc).
        /// </summary>
        private static ITrimmedCurve FullCircle(ITrimmedCurve arc)
        {
            ICircle circle = arc == null ? null : arc.GetCurve<ICircle>();
            return circle == null ? null : TrimmedCurve.Create(circle);
        }
    }
}
