using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches an arc from a start point to an end point through a third point (the points in
    /// that order).
    /// The curve is made in the sketch of the context by a sketch curve modification command.
    /// </summary>
    public sealed class ThreePointArcCommand : ICommand, IHasCreatedOrModifiedCurves
    {
        private readonly IRootContext rootContext;
        private readonly IInteractionContext context;
        private readonly IList<Point3D> vertices;
        private SketchCurveModificationCommand command;

        /// <summary>The three points as picked: the point of each pick (its refined point where it has one).</summary>
        public ThreePointArcCommand(IRootContext rootContext, IInteractionContext context, IList<SelectionPoint> selectionPoints)
            : this(rootContext, context, selectionPoints.Select(p => p.RefinedPoint ?? p.ApproximatePoint ?? Point3D.Origin).ToList())
        {
        }

        public ThreePointArcCommand(IRootContext rootContext, IInteractionContext context, IList<Point3D> vertices)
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
            get { return Properties.Resources.SketchThreePointArcCommandName; }
        }

        public void Prepare()
        {
            if (vertices.Count < 3)
                throw CommandException.Create(Name);
            ITrimmedCurve curve = ArcFactory.CreateThreePointArc(vertices[0], vertices[1], vertices[2]);
            if (curve == null)
                throw CommandException.Create(Name);
            var table = new ModifiedCurveTable();
            table.Add(null, curve);
            command = SketchCurveModificationCommand.GetModificationCommand(context, table, rootContext, Name, SketchCommandType.ThreePointArc);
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
    }
}
