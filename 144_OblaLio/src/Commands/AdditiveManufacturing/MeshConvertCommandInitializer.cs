using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshConvertCommand in the window: the bodies converted (Points) and
    /// the faceting limits (Deviation, Angle in radians, AspectRatio and MaxEdgeLength, -1 for no
    /// limit), and whether the bodies are kept.
    /// </summary>
    public class MeshConvertCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly ICollection<IEvaluation> evaluations;

        public MeshConvertCommandInitializer(IInteractionWindow window, ICollection<IEvaluation> evaluations, double deviation, double angle,
            double aspectRatio, double maxEdgeLength, bool keepOriginal, bool trackEvals = false, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            this.evaluations = evaluations == null ? new List<IEvaluation>() : evaluations.ToList();
            Points = this.evaluations.Select(e => (ISelectionPoint)new SelectionPoint(e)).ToList();
            Deviation = deviation;
            Angle = angle;
            AspectRatio = aspectRatio;
            MaxEdgeLength = maxEdgeLength;
            KeepOriginal = keepOriginal;
        }

        /// <summary>The bodies converted, as selection points.</summary>
        public ICollection<ISelectionPoint> Points { get; private set; }

        public double Deviation { get; private set; }

        public double Angle { get; private set; }

        public double AspectRatio { get; private set; }

        public double MaxEdgeLength { get; private set; }

        public bool KeepOriginal { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshConvertCommand(window, evaluations, Deviation, Angle, AspectRatio, MaxEdgeLength, KeepOriginal);
        }
    }
}
