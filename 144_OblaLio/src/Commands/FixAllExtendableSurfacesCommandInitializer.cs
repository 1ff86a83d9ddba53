using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a find-and-fix of extendable surfaces: the fixes run together, the
    /// selection points of the excluded problem areas and the options the surfaces were found
    /// and extended with.
    /// </summary>
    public class FixAllExtendableSurfacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly List<IFixCommand> commands;

        public FixAllExtendableSurfacesCommandInitializer(IEnumerable<IFixCommand> commands, ICollection<ICollection<SelectionPoint>> excludedAreas, bool forward,
            double? maxDistance, bool allowPartialIntersection, bool isDoMerge, bool sameBody, bool extendToCurves, bool showPopupProgressForm, ICommandInfo info = null)
            : base(true, info)
        {
            this.commands = commands == null ? new List<IFixCommand>() : commands.Where(c => c != null).ToList();
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            Forward = forward;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            IsDoMerge = isDoMerge;
            SameBody = sameBody;
            ExtendToCurves = extendToCurves;
            ShowPopupProgressForm = showPopupProgressForm;
        }

        /// <summary>The selection points of each excluded problem area.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>Whether the surfaces are kept (extended forward only) rather than trimmed.</summary>
        public bool Forward { get; private set; }

        /// <summary>The largest distance an edge is extended by, or null for the default.</summary>
        public double? MaxDistance { get; private set; }

        /// <summary>Whether an extension may meet the other face only in part.</summary>
        public bool AllowPartialIntersection { get; private set; }

        /// <summary>Whether the bodies extended are merged with the bodies they meet.</summary>
        public bool IsDoMerge { get; private set; }

        /// <summary>Whether extensions to the same body count.</summary>
        public bool SameBody { get; private set; }

        /// <summary>Whether edges may be extended up to sketch curves.</summary>
        public bool ExtendToCurves { get; private set; }

        /// <summary>Whether the fixes show the progress form while they run.</summary>
        public bool ShowPopupProgressForm { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixExtendableSurfacesCommandWrapper(commands, ShowPopupProgressForm, ExcludedAreas, Forward, MaxDistance, AllowPartialIntersection, IsDoMerge,
                SameBody, ExtendToCurves);
        }
    }
}
