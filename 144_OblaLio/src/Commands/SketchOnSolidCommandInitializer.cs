using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SketchOnSolidCommand: the curve, the points picked with the objects
    /// they lie on, the body, and whether the curve is closed.
    /// </summary>
    public class SketchOnSolidCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private SketchOnSolidCommand command;

        public SketchOnSolidCommandInitializer(IInteractionWindow window, ITrimmedCurve curve, IList<KeyValuePair<Point3D, IEvaluation>> vertices,
            INominalBody nomBody, bool isPeriodic, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Curve = curve;
            Vertices = vertices ?? new List<KeyValuePair<Point3D, IEvaluation>>();
            NomBody = nomBody;
            IsPeriodic = isPeriodic;
            Name = "Sketch on Solid";
        }

        /// <summary>The curve sketched.</summary>
        public ITrimmedCurve Curve { get; private set; }

        /// <summary>The points picked, each with the object it lies on.</summary>
        public IList<KeyValuePair<Point3D, IEvaluation>> Vertices { get; private set; }

        /// <summary>The body sketched on.</summary>
        public INominalBody NomBody { get; private set; }

        /// <summary>Whether the curve is closed.</summary>
        public bool IsPeriodic { get; private set; }

        /// <summary>The sketch curves made, once the command has run (empty before).</summary>
        public ICollection<ISketchCurve> CreateCurves
        {
            get
            {
                if (command != null)
                    return command.CreatedCurves;
                return new List<ISketchCurve>();
            }
        }

        public override ICommand GetCommand()
        {
            command = new SketchOnSolidCommand(InteractionWindow.ActiveWindow ?? window, Curve, Vertices, NomBody, IsPeriodic);
            return command;
        }
    }
}
