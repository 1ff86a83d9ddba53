using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a named selection (group) of the objects of each shared contact: one group for each
    /// coincident problem area not excluded, or, without areas, for each list of selection
    /// points; the areas grouped are marked fixed. The groups go into the stored selections of
    /// the active window's root part.
    /// </summary>
    public sealed class CreateSharedContactNamedSelectionCommand : WindowCommand, ICommand
    {
        public CreateSharedContactNamedSelectionCommand(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas)
            : this(window, problemAreas, null, Accuracy.FitTolerance, false)
        {
        }

        private CreateSharedContactNamedSelectionCommand(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas,
            ICollection<ICollection<SelectionPoint>> selections, double tolerance, bool fromSelection)
            : base(window)
        {
            ProblemAreas = problemAreas == null ? new List<ICoincidentProblemArea>() : problemAreas.Where(p => p != null).ToList();
            Selections = selections ?? new List<ICollection<SelectionPoint>>();
            Tolerance = tolerance;
            FromSelection = fromSelection;
            CreatedGroups = new List<INamedSelection>();
        }

        /// <summary>
        /// The command for the problem areas found within the tolerance; selections are the
        /// selection points of the contacts, grouped when there are no areas.
        /// </summary>
        public static CreateSharedContactNamedSelectionCommand Create(IInteractionWindow window, ICollection<ICoincidentProblemArea> problemAreas,
            ICollection<ICollection<SelectionPoint>> selections, double tolerance, bool fromSelection)
        {
            return new CreateSharedContactNamedSelectionCommand(window, problemAreas, selections, tolerance, fromSelection);
        }

        /// <summary>The contacts grouped.</summary>
        public ICollection<ICoincidentProblemArea> ProblemAreas { get; private set; }

        /// <summary>The selection points of each contact.</summary>
        public ICollection<ICollection<SelectionPoint>> Selections { get; private set; }

        /// <summary>The distance within which the contacts were found.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether the contacts come from the selection rather than from a search.</summary>
        public bool FromSelection { get; private set; }

        /// <summary>The groups made.</summary>
        public ICollection<INamedSelection> CreatedGroups { get; private set; }

        public string Name
        {
            get { return "Create Shared Contact Group"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var groups = new List<ICollection<IEvaluation>>();
            var areasGrouped = new List<ICoincidentProblemArea>();
            foreach (ICoincidentProblemArea area in ProblemAreas)
            {
                if (area.IsExcluded || area.IsFixed)
                    continue;
                groups.Add(area.Evals.Where(e => e != null && !e.IsDeleted).ToList());
                areasGrouped.Add(area);
            }
            if (ProblemAreas.Count == 0)
            {
                foreach (ICollection<SelectionPoint> points in Selections)
                    groups.Add(SelectionPoint.Evaluations(points).Where(e => e != null && !e.IsDeleted).ToList());
            }

            IPart part = CurrentPartHelper.GetRootPart(Window);
            if (part == null)
                return;
            IStoredSelectionTable table = StoredSelectionHelper.DemandStoredSelectionTable(part);
            foreach (ICollection<IEvaluation> group in groups.Where(g => g.Count > 0))
            {
                var selections = new List<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>>
                {
                    new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Primary, group),
                    new KeyValuePair<SelectionBucket, ICollection<IEvaluation>>(SelectionBucket.Secondary, new List<IEvaluation>()),
                };
                string name = CaptionHelper.GetUniqueName(table.GetChildren<INamedSelection>(), ObjectNameFactory.Instance.GetName(ObjectNameType.Group));
                INamedSelection created = NamedSelection.Create(table, selections, name);
                if (created != null)
                    CreatedGroups.Add(created);
            }
            foreach (ICoincidentProblemArea area in areasGrouped)
                area.IsFixed = true;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
