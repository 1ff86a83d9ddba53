using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of beam splits: the fixes run together, whether they
    /// came from the selection, the intersections fixed from a selection (include) or left out
    /// (exclude points), and the search options.
    /// </summary>
    public class FixAllSplitBeamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<IFixCommand> commands;

        public FixAllSplitBeamsCommandInitializer(IEnumerable<IFixCommand> commands, bool fromSelection, ICollection<IHasBeamIntersection> include,
            bool ignoreEndCases, double similarityValue, ICollection<IHasBeamIntersection> excludePoints, bool showPopupProgressForm, ICommandInfo info = null)
            : base(true, info)
        {
            this.commands = commands == null ? new List<IFixCommand>() : commands.ToList();
            FromSelection = fromSelection;
            Include = include ?? new List<IHasBeamIntersection>();
            IgnoreEndCases = ignoreEndCases;
            SimilarityValue = similarityValue;
            ExcludePoints = excludePoints ?? new List<IHasBeamIntersection>();
            ShowPopupProgressForm = showPopupProgressForm;
        }

        /// <summary>Whether the fixes come from the selection rather than from found problem areas.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>The intersections fixed, when from the selection.</summary>
        public ICollection<IHasBeamIntersection> Include { get; private set; }

        /// <summary>Whether beams meeting end to end are left alone.</summary>
        public bool IgnoreEndCases { get; private set; }

        /// <summary>The proportion within which intersections count as the same.</summary>
        public double SimilarityValue { get; private set; }

        /// <summary>The intersections left out of a find-and-fix.</summary>
        public ICollection<IHasBeamIntersection> ExcludePoints { get; private set; }

        /// <summary>Whether the fixes show the progress form while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixArrayCommand(commands, ShowPopupProgressForm, FromSelection);
        }
    }
}
