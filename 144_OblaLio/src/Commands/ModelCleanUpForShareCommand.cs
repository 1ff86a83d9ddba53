using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Prepares bodies for share topology, in this order as each option asks: bodies whose volumes
    /// overlap are separated (the smaller is cut by the larger, as the interference fix does),
    /// edges shorter than the tolerance are removed, faces narrower than the tolerance (slivers)
    /// are removed, and the bodies are stitched where their edges lie within the tolerance. The
    /// faces of the bodies that were not there before are the changed faces.
    /// </summary>
    public sealed class ModelCleanUpForShareCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly List<INominalFace> changedFaces = new List<INominalFace>();

        public ModelCleanUpForShareCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool intersectBodies, bool removeShortEdges,
            bool removeSlivers, bool stitchBodies, double tolerance)
            : base(window)
        {
            this.bodies = bodies == null ? new List<INominalBody>() : bodies.Where(b => b != null).Distinct().ToList();
            IntersectBodies = intersectBodies;
            RemoveShortEdges = removeShortEdges;
            RemoveSlivers = removeSlivers;
            StitchBodies = stitchBodies;
            Tolerance = tolerance;
        }

        /// <summary>Whether bodies whose volumes overlap are separated.</summary>
        public bool IntersectBodies { get; private set; }

        /// <summary>Whether edges shorter than the tolerance are removed.</summary>
        public bool RemoveShortEdges { get; private set; }

        /// <summary>Whether faces narrower than the tolerance are removed.</summary>
        public bool RemoveSlivers { get; private set; }

        /// <summary>Whether the bodies are stitched within the tolerance.</summary>
        public bool StitchBodies { get; private set; }

        /// <summary>The length below which edges are short and faces are slivers; the largest stitch gap.</summary>
        public double Tolerance { get; private set; }

        /// <summary>The faces of the bodies that the command made, once it has run.</summary>
        public ICollection<INominalFace> GetChangedFaces
        {
            get { return changedFaces; }
        }

        public string Name
        {
            get { return "Share Prep"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            changedFaces.Clear();
            List<INominalBody> live = Live(bodies);
            var before = new HashSet<INominalFace>(live.SelectMany(b => b.Faces));

            if (IntersectBodies && live.Count > 1)
            {
                foreach (IntersectHelper.VolumeIntersectionResult result in FindFixHelper.FindInterferenceBodies(live, null).ToList())
                {
                    List<INominalBody> interfering = Live(result.InterferingBodies);
                    if (interfering.Count > 1)
                        new FixInterferenceCommand(Window, Points(interfering), true).Apply();
                }
                live = Live(Survivors(live));
            }

            if (RemoveShortEdges)
            {
                List<INominalEdge> edges = FindFixHelper.FindShortEdges(live, Tolerance).ToList();
                if (edges.Count > 0)
                    new FixShortEdgesCommand(Window, Points(edges), Tolerance).Apply();
                live = Live(Survivors(live));
            }

            if (RemoveSlivers)
            {
                List<INominalFace> slivers = live.SelectMany(b => FindFixHelper.FindSliverFacesUsingAcisDetect(b, Tolerance)).ToList();
                if (slivers.Count > 0)
                    new FixSmallFacesCommand(Window, Points(slivers), null, Tolerance).Apply();
                live = Live(Survivors(live));
            }

            if (StitchBodies && live.Count > 0)
            {
                new StitchWithToleranceCommand(Window, Points(live), Tolerance, true, false, false).Apply();
                live = Live(Survivors(live));
            }

            changedFaces.AddRange(live.SelectMany(b => b.Faces).Where(f => !before.Contains(f)));
        }

        private static List<INominalBody> Live(IEnumerable<INominalBody> nomBodies)
        {
            return nomBodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
        }

        /// <summary>The bodies, or the bodies they became.</summary>
        private static IEnumerable<INominalBody> Survivors(IEnumerable<INominalBody> nomBodies)
        {
            return nomBodies.SelectMany(b => b.WalkSelfOrSurvivors.OfType<INominalBody>());
        }

        private static ICollection<SelectionPoint> Points(IEnumerable<IEvaluation> evals)
        {
            return evals.Select(e => new SelectionPoint(e)).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
