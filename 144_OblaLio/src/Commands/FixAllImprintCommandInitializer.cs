using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of imprints: the fixes run together, the selection
    /// points of the excluded problem areas and the search options.
    /// </summary>
    public class FixAllImprintCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<IFixCommand> commands;

        public FixAllImprintCommandInitializer(IEnumerable<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas, double tolerance,
            bool searchFaces, bool searchEdges, bool searchCurves, bool showPopupProgressForm, ICommandInfo info = null)
            : base(true, info)
        {
            this.commands = commands == null ? new List<IFixCommand>() : commands.Where(c => c != null).ToList();
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            Tolerance = tolerance;
            SearchFaces = searchFaces;
            SearchEdges = searchEdges;
            SearchCurves = searchCurves;
            ShowPopupProgressForm = showPopupProgressForm;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>The distance within which a curve or point counts as lying on a target.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether faces were searched for imprints.</summary>
        public bool SearchFaces { get; private set; }

        /// <summary>Whether edges were searched for imprints.</summary>
        public bool SearchEdges { get; private set; }

        /// <summary>Whether beams and curves were searched for imprints.</summary>
        public bool SearchCurves { get; private set; }

        /// <summary>Whether the fixes show the progress form while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixImprintCommandWrapper(commands, ShowPopupProgressForm, ExcludedAreas, Tolerance, SearchFaces, SearchEdges, SearchCurves);
        }
    }
}
