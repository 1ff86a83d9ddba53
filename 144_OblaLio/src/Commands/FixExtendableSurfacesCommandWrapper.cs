using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the surface extensions of the find-and-fix tool as one command, and keeps the
    /// selection points of the problem areas the user excluded and the options the fixes used.
    /// </summary>
    public class FixExtendableSurfacesCommandWrapper : FixArrayCommand
    {
        public FixExtendableSurfacesCommandWrapper(List<IFixCommand> commands, bool showPopupProgressForm, ICollection<ICollection<SelectionPoint>> excludedAreas,
            bool forward, double? maxDistance, bool allowPartialIntersection, bool isDoMerge, bool sameBody, bool extendToCurves)
            : base(commands, showPopupProgressForm, false)
        {
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            Forward = forward;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            IsDoMerge = isDoMerge;
            SameBody = sameBody;
            ExtendToCurves = extendToCurves;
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
    }
}
