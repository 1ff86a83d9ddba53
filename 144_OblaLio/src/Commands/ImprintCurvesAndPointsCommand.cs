using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Imprints the curves and points of many imprint problem areas onto their targets, one area
    /// after another (see <see cref="ImprintCurveOrPointCommand"/>); areas fixed are marked so.
    /// Keeps the search options the areas were found with, for the record.
    /// </summary>
    public sealed class ImprintCurvesAndPointsCommand : FixCommand
    {
        public ImprintCurvesAndPointsCommand(IInteractionWindow window, ICollection<IImprintProblemArea> problemAreas, double tolerance, ImprintInstanceType instanceType)
            : this(window, problemAreas, null, true, true, true, tolerance, instanceType)
        {
        }

        private ImprintCurvesAndPointsCommand(IInteractionWindow window, ICollection<IImprintProblemArea> problemAreas, ICollection<ICollection<SelectionPoint>> excludedAreas,
            bool searchFaces, bool searchEdges, bool searchCurves, double tolerance, ImprintInstanceType instanceType)
            : base(window)
        {
            ProblemAreas = problemAreas == null ? new List<IImprintProblemArea>() : problemAreas.Where(p => p != null).ToList();
            ExcludedAreas = excludedAreas ?? new List<ICollection<SelectionPoint>>();
            SearchFaces = searchFaces;
            SearchEdges = searchEdges;
            SearchCurves = searchCurves;
            Tolerance = tolerance;
            InstanceType = instanceType;
        }

        /// <summary>
        /// The command for the problem areas found with the given options; excludedAreas are the
        /// selection points of the areas left out, for the record.
        /// </summary>
        public static ImprintCurvesAndPointsCommand Create(IInteractionWindow window, ICollection<IImprintProblemArea> problemAreas, ICollection<ICollection<SelectionPoint>> excludedAreas,
            bool searchFaces, bool searchEdges, bool searchCurves, double tolerance, ImprintInstanceType instanceType)
        {
            return new ImprintCurvesAndPointsCommand(window, problemAreas, excludedAreas, searchFaces, searchEdges, searchCurves, tolerance, instanceType);
        }

        /// <summary>The areas imprinted.</summary>
        public ICollection<IImprintProblemArea> ProblemAreas { get; private set; }

        /// <summary>The selection points of each area left out.</summary>
        public ICollection<ICollection<SelectionPoint>> ExcludedAreas { get; private set; }

        /// <summary>Whether faces were searched for imprints.</summary>
        public bool SearchFaces { get; private set; }

        /// <summary>Whether edges were searched for imprints.</summary>
        public bool SearchEdges { get; private set; }

        /// <summary>Whether beams and curves were searched for imprints.</summary>
        public bool SearchCurves { get; private set; }

        /// <summary>The distance within which a curve or point counts as lying on a target.</summary>
        public double Tolerance { get; private set; }

        /// <summary>How instances are treated.</summary>
        public ImprintInstanceType InstanceType { get; private set; }

        public override string NameSingular
        {
            get { return "Imprint Curve or Point"; }
        }

        public override string NamePlural
        {
            get { return "Imprint Curves and Points"; }
        }

        public override string ProgressMessage
        {
            get { return "Imprinting..."; }
        }

        public override void Apply()
        {
            foreach (IImprintProblemArea area in ProblemAreas)
            {
                if (!area.IsFixed && ImprintCurveOrPointCommand.Imprint(area, Tolerance))
                    area.IsFixed = true;
            }
        }
    }
}
