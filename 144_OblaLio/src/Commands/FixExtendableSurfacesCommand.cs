using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Extends surfaces at laminar edges: each laminar edge chain holding a picked edge is
    /// extended until its faces meet the body; with merge, the bodies extended are then merged
    /// with the bodies they meet.
    /// </summary>
    public sealed class FixExtendableSurfacesCommand : FixCommand
    {
        private FixExtendableSurfacesCommand(IInteractionWindow window, ICollection<SelectionPoint> edges, bool forward, double? maxDistance,
            bool allowPartialIntersection, bool isDoMerge, bool sameBody, bool extendToCurves, ICollection<Pair<ISketchCurve, INominalEdge>> uptoSketchCurves)
            : base(window)
        {
            Edges = edges ?? new List<SelectionPoint>();
            Forward = forward;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            IsDoMerge = isDoMerge;
            SameBody = sameBody;
            ExtendToCurves = extendToCurves;
            UptoSketchCurves = uptoSketchCurves;
        }

        /// <summary>
        /// The command for the laminar edges the selection points name. forward keeps the surface
        /// (extends only, no trim); uptoSketchCurves pairs a sketch curve with the edge extended
        /// up to it, or is null.
        /// </summary>
        public static FixExtendableSurfacesCommand Create(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool forward, double? maxDistance,
            bool allowPartialIntersection, bool isDoMerge, bool sameBody, bool extendToCurves, ICollection<Pair<ISketchCurve, INominalEdge>> uptoSketchCurves)
        {
            List<SelectionPoint> edges = (selectionPoints ?? new List<SelectionPoint>()).Where(p => p.Target is INominalEdge).ToList();
            return new FixExtendableSurfacesCommand(window, edges, forward, maxDistance, allowPartialIntersection, isDoMerge, sameBody, extendToCurves, uptoSketchCurves);
        }

        /// <summary>The laminar edges extended, as picked.</summary>
        public ICollection<SelectionPoint> Edges { get; private set; }

        /// <summary>Whether the surface is kept (extended forward only) rather than trimmed.</summary>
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

        /// <summary>The sketch curves extended up to, each with its edge; or null.</summary>
        public ICollection<Pair<ISketchCurve, INominalEdge>> UptoSketchCurves { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Extendable Surface"; }
        }

        public override string NamePlural
        {
            get { return "Fix Extendable Surfaces"; }
        }

        public override string ProgressMessage
        {
            get { return "Extending surfaces..."; }
        }

        public override void Apply()
        {
            var byBody = new Dictionary<INominalBody, List<IEdge>>();
            foreach (INominalEdge edge in SelectionPoint.Evaluations(Edges).OfType<INominalEdge>())
            {
                if (edge.IsDeleted)
                    continue;
                INominalEdge master = Occurrence.GetMaster(edge);
                if (master.ModelerEdge.Type != EdgeType.Laminar)
                    continue;
                List<IEdge> bodyEdges;
                if (!byBody.TryGetValue(master.Parent, out bodyEdges))
                    byBody[master.Parent] = bodyEdges = new List<IEdge>();
                bodyEdges.AddUnique(master.ModelerEdge);
            }

            var extended = new List<INominalBody>();
            foreach (KeyValuePair<INominalBody, List<IEdge>> pair in byBody)
            {
                if (pair.Key.IsDeleted)
                    continue;
                var picked = new HashSet<IEdge>(pair.Value);
                List<IList<IEdge>> loops = pair.Key.Form.Body.GetLaminarEdgeChains().Where(chain => chain.Any(e => picked.Contains(e))).ToList();
                if (loops.Count == 0)
                    continue;
                var results = new List<ICollection<IEdge>>();
                if (pair.Key.Form.Body.ExtendEdgesUptoBody(loops, loops.Select(l => false).ToList(), ExtendFacesetType.Unknown, results, new BodyTracker(pair.Key)))
                    extended.Add(pair.Key);
            }

            if (IsDoMerge && extended.Count > 0)
            {
                IDesignContext context = Window.GetActiveContext<IDesignContext>();
                if (context != null)
                    PullHelper.MergeEverything(context, extended, true, null);
            }
        }
    }
}
