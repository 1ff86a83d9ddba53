using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a MakeShellCommand in the active window: the picked bodies (a closed
    /// shell each) or faces (removed from their body's shell) and the offset, negative inward.
    /// </summary>
    public class MakeShellCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        /// <summary>
        /// evaluations are targets given besides the selection points (null for none);
        /// createRelationships gives each wall and its offset face an offset relationship.
        /// </summary>
        public MakeShellCommandInitializer(IInteractionWindow window, double offset, ICollection<SelectionPoint> selectionPoints,
            IEnumerable<IEvaluation> evaluations, bool createRelationships, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Offset = offset;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            Evaluations = evaluations != null ? evaluations.ToList() : new List<IEvaluation>();
            CreateRelationships = createRelationships;
            NomBody = Targets.OfType<INominalBody>().FirstOrDefault();
        }

        /// <summary>The shell's offset, negative inward.</summary>
        public double Offset { get; private set; }

        /// <summary>The bodies or faces picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>Targets given besides the selection points.</summary>
        public ICollection<IEvaluation> Evaluations { get; private set; }

        /// <summary>Whether offset relationships are made.</summary>
        public bool CreateRelationships { get; private set; }

        /// <summary>The body shelled closed, when a body (not faces) was picked.</summary>
        public INominalBody NomBody { get; private set; }

        private IEnumerable<IEvaluation> Targets
        {
            get { return SelectionPoints.Select(p => p.Target).Concat(Evaluations).Where(e => e != null); }
        }

        public override ICommand GetCommand()
        {
            IInteractionWindow target = window ?? InteractionWindow.ActiveWindow;
            if (NomBody != null)
                return new MakeShellCommand(target, Offset, NomBody, CreateRelationships);
            return new MakeShellCommand(target, Offset, Targets.OfType<INominalFace>().ToList(), CreateRelationships);
        }
    }
}
