using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a ThreePointArcCommand: the three points (start, end, through) and, when
    /// they were picked, the picks.
    /// </summary>
    public sealed class ThreePointArcCommandInitializer : ContextCommandInitializer
    {
        private readonly IInteractionContext interactionContext;
        private ThreePointArcCommand command;

        public ThreePointArcCommandInitializer(IRootContext rootContext, IInteractionContext context, IList<Point3D> vertices)
            : base(rootContext)
        {
            Argument.IsNotNull("vertices", vertices);
            interactionContext = context ?? rootContext;
            Vertices = vertices;
        }

        public ThreePointArcCommandInitializer(IRootContext rootContext, IInteractionContext context, IList<SelectionPoint> selectionPoints)
            : this(rootContext, context, selectionPoints.Select(p => p.RefinedPoint ?? p.ApproximatePoint ?? Point3D.Origin).ToList())
        {
            SelectionPoints = selectionPoints;
        }

        /// <summary>The three points: start, end, through.</summary>
        public IList<Point3D> Vertices { get; private set; }

        /// <summary>The picks the points came from; null when points were given.</summary>
        public IList<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The sketch curves made; null until the command is made.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return command == null ? null : command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            command = new ThreePointArcCommand(Context, interactionContext, Vertices);
            return command;
        }
    }
}
