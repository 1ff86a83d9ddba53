using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Unshares the topology of each shared problem area not excluded (or, without areas, of each
    /// list of selection points): the faces of the area - and, when lower topology is unshared,
    /// the faces of its edges - are taken out of the shared topology face groups of the active
    /// window's root part that hold them. The areas unshared are marked fixed.
    /// </summary>
    public sealed class UnshareTopologyCommand : WindowCommand, ICommand
    {
        /// <summary>The command for the problem areas found.</summary>
        public UnshareTopologyCommand(IInteractionWindow window, ICollection<ISharedProblemArea> problemAreas, bool includeGroups, bool unshareLowerTopology)
            : this(window, problemAreas, null, includeGroups, unshareLowerTopology, false)
        {
        }

        private UnshareTopologyCommand(IInteractionWindow window, ICollection<ISharedProblemArea> problemAreas, ICollection<ICollection<SelectionPoint>> selections,
            bool includeGroups, bool unshareLowerTopology, bool fromSelection)
            : base(window)
        {
            ProblemAreas = problemAreas == null ? new List<ISharedProblemArea>() : problemAreas.Where(p => p != null).ToList();
            Selections = selections ?? new List<ICollection<SelectionPoint>>();
            IncludeGroups = includeGroups;
            UnshareLowerTopology = unshareLowerTopology;
            FromSelection = fromSelection;
        }

        /// <summary>
        /// The command for the problem areas found; selections are the selection points of the
        /// shared objects, unshared when there are no areas.
        /// </summary>
        public static UnshareTopologyCommand Create(IInteractionWindow window, ICollection<ISharedProblemArea> problemAreas,
            ICollection<ICollection<SelectionPoint>> selections, bool includeGroups, bool unshareLowerTopology, bool fromSelection)
        {
            return new UnshareTopologyCommand(window, problemAreas, selections, includeGroups, unshareLowerTopology, fromSelection);
        }

        /// <summary>The shared areas unshared.</summary>
        public ICollection<ISharedProblemArea> ProblemAreas { get; private set; }

        /// <summary>The selection points of each shared area.</summary>
        public ICollection<ICollection<SelectionPoint>> Selections { get; private set; }

        /// <summary>Whether the areas were searched for with the shared groups included.</summary>
        public bool IncludeGroups { get; private set; }

        /// <summary>Whether the topology below the faces (their edges) is unshared too.</summary>
        public bool UnshareLowerTopology { get; private set; }

        /// <summary>Whether the areas come from the selection rather than from a search.</summary>
        public bool FromSelection { get; private set; }

        public string Name
        {
            get { return "Unshare Topology"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var areas = new List<ICollection<IEvaluation>>();
            var areasUnshared = new List<ISharedProblemArea>();
            foreach (ISharedProblemArea area in ProblemAreas)
            {
                if (area.IsExcluded || area.IsFixed || area.Evals == null)
                    continue;
                areas.Add(area.Evals);
                areasUnshared.Add(area);
            }
            if (ProblemAreas.Count == 0)
            {
                foreach (ICollection<SelectionPoint> points in Selections)
                    areas.Add(SelectionPoint.Evaluations(points));
            }

            IPart part = CurrentPartHelper.GetRootPart(Window);
            if (part == null)
                return;
            foreach (ICollection<IEvaluation> evals in areas)
            {
                var faces = new List<INominalFace>();
                foreach (IEvaluation eval in evals.Where(e => e != null && !e.IsDeleted))
                {
                    var face = eval as INominalFace;
                    var edge = eval as INominalEdge;
                    if (face != null)
                        faces.Add(Occurrence.GetMaster(face));
                    else if (edge != null && UnshareLowerTopology)
                        faces.AddRange(Occurrence.GetMaster(edge).Faces);
                }
                foreach (IGrouping<ISharedTopologyFaceGroup, INominalFace> byGroup in faces.Distinct()
                    .GroupBy(f => SharedTopologyFaceGroup.GetControl(part, f)).Where(g => g.Key != null))
                    byGroup.Key.RemoveFaces(byGroup.ToList());
            }
            foreach (ISharedProblemArea area in areasUnshared)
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
