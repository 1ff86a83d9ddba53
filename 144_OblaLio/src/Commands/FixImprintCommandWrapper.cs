using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Runs the imprint fixes of the find-and-fix tool as one command, and keeps the selection
    /// points of the problem areas the user excluded and the search options.
    /// </summary>
    public class FixImprintCommandWrapper : FixArrayCommand
    {
        public FixImprintCommandWrapper(List<IFixCommand> commands, bool showPopupProgressForm, ICollection<ICollection<SelectionPoint>> excludedAreas,
            double tolerance, bool searchFaces, bool searchEdges, bool searchCurves)
            : base(commands, showPopupProgressForm, false)
        {
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            Tolerance = tolerance;
            SearchFaces = searchFaces;
            SearchEdges = searchEdges;
            SearchCurves = searchCurves;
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
    }
}
