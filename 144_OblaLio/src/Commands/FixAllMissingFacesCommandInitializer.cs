using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of missing faces over the active window's part: the
    /// selection points of the excluded problem areas, the limits the openings are found with and
    /// how they are closed. Each opening found in the bodies of the part, less the excluded ones,
    /// gets its fix when the command is made.
    /// </summary>
    public class FixAllMissingFacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixAllMissingFacesCommandInitializer(IInteractionWindow window, ICollection<ICollection<SelectionPoint>> excludedAreas, FixMissingFacesCommand.FixMethods fixMethod,
            double angle, double distance, bool allowMultiPatch, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            FixMethod = fixMethod;
            Angle = angle;
            Distance = distance;
            AllowMultiPatch = allowMultiPatch;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>How the openings are closed.</summary>
        public FixMissingFacesCommand.FixMethods FixMethod { get; private set; }

        /// <summary>The largest angle the openings are found with, in radians.</summary>
        public double Angle { get; private set; }

        /// <summary>The largest distance the openings are found with.</summary>
        public double Distance { get; private set; }

        /// <summary>Whether each connected chain of an opening's edges is closed on its own.</summary>
        public bool AllowMultiPatch { get; private set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = window ?? InteractionWindow.ActiveWindow;
            var excluded = new HashSet<IEvaluation>(ExcludedAreas.SelectMany(a => SelectionPoint.Evaluations(a)));
            var commands = new List<IFixCommand>();
            foreach (INominalBody body in CurrentPartHelper.GetRootPart(activeWindow).Bodies)
            {
                foreach (ICollection<INominalEdge> opening in FindFixHelper.FindMissingFaces(body, Angle, Distance, new FindInterruptor(null)))
                {
                    if (!opening.Any(e => excluded.Contains(e)))
                        commands.Add(new FixMissingFacesCommand(activeWindow, SelectionPoint.CreateCollection(opening.Cast<IEvaluation>()), FixMethod, Angle, Distance, AllowMultiPatch));
                }
            }
            return new FixMissingFacesCommandWrapper(commands, true, ExcludedAreas);
        }
    }
}
