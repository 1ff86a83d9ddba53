using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a RevolveHelixFacesCommand in the active window: the faces, split edges and
    /// passengers, the axis line, the direction of the helix handle, the helix (height, pitch, taper
    /// angle, handedness, both sides), the extrude type and geometry options.
    /// </summary>
    public class RevolveHelixFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public RevolveHelixFacesCommandInitializer(IRootContext context, ICollection<IEvaluation> faces, ICollection<IEvaluation> splitEdges,
            ICollection<IEvaluation> passengers, ILine axis, Direction direction, double height, double pitch, double taperAngle, bool rightHanded,
            bool bothSides, ExtrudeType extrudeType, GeometryCommandOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            NomFaces = faces == null ? new List<IEvaluation>() : faces.ToList();
            SplitEdges = splitEdges == null ? new List<IEvaluation>() : splitEdges.ToList();
            Passengers = passengers == null ? new List<IEvaluation>() : passengers.ToList();
            RevolveLine = axis;
            Direction = direction;
            Height = height;
            Pitch = pitch;
            TaperAngle = taperAngle;
            RightHanded = rightHanded;
            BothSides = bothSides;
            Op = extrudeType;
            CommandOptions = options;
            Name = "Revolve Helix Faces";
        }

        public ICollection<IEvaluation> NomFaces { get; private set; }

        public ICollection<IEvaluation> SplitEdges { get; private set; }

        public ICollection<IEvaluation> Passengers { get; private set; }

        public ILine RevolveLine { get; private set; }

        /// <summary>The direction of the helix handle.</summary>
        public Direction Direction { get; private set; }

        public double Height { get; private set; }

        public double Pitch { get; private set; }

        public double TaperAngle { get; private set; }

        public bool RightHanded { get; private set; }

        public bool BothSides { get; private set; }

        public ExtrudeType Op { get; private set; }

        public GeometryCommandOptions CommandOptions { get; private set; }

        public override ICommand GetCommand()
        {
            IRootContext rootContext = InteractionWindow.ActiveWindow != null ? InteractionWindow.ActiveWindow.RootContext : context;
            return new RevolveHelixFacesCommand(rootContext, NomFaces.OfType<INominalFace>().ToList(), SplitEdges.OfType<INominalEdge>().ToList(), Passengers,
                RevolveLine, Direction, Height, Pitch, TaperAngle, RightHanded, BothSides, Op, CommandOptions, new PullResults());
        }
    }
}
