using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes missing faces: each opening (a chain of laminar edges where a face is missing) is
    /// closed by a new face, as the chosen method makes it: filled (the opening is capped and the
    /// faces around it grow into it), patched (a new surface is fitted to the boundary edges), or
    /// filled and, where that fails, patched.
    /// </summary>
    public sealed class FixMissingFacesCommand : FixCommand
    {
        /// <summary>How the opening is closed.</summary>
        public enum FixMethods
        {
            /// <summary>The opening is capped and the faces around it grow into it.</summary>
            Normal,
            /// <summary>A new surface is fitted to the opening's edges.</summary>
            Patch,
            /// <summary>Filled first; where the fill fails, patched.</summary>
            Multipatch,
            /// <summary>The edges are of several openings: each connected chain is fixed on its own, filled first, else patched.</summary>
            MultipleFaces,
            /// <summary>The API versions' name of <see cref="Normal"/>.</summary>
            Fill = Normal,
            /// <summary>The API versions' name of <see cref="Patch"/>.</summary>
            PatchBlend = Patch,
            /// <summary>The API versions' name of <see cref="Multipatch"/>.</summary>
            TryBoth = Multipatch,
        }

        private readonly ICollection<INominalEdge> edges;
        private readonly FixMethods fixMethod;
        private readonly bool allowMultiPatch;

        /// <summary>
        /// The command for the edges the selection points name. angle and distance are the limits
        /// the opening was found with (radians, model length).
        /// </summary>
        public FixMissingFacesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, FixMethods fixMethod,
            double angle, double distance, bool allowMultiPatch)
            : this(window, SelectionPoint.Evaluations(selectionPoints).OfType<INominalEdge>().ToList(), fixMethod, allowMultiPatch)
        {
            Angle = angle;
            Distance = distance;
        }

        /// <summary>
        /// The command for the edges of one or more openings. With allowMultiPatch each connected
        /// chain of the edges is closed on its own.
        /// </summary>
        public FixMissingFacesCommand(IInteractionWindow window, ICollection<INominalEdge> edges, FixMethods fixMethod, bool allowMultiPatch)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges;
            this.fixMethod = fixMethod;
            this.allowMultiPatch = allowMultiPatch;
        }

        /// <summary>The largest angle the opening was found with, in radians.</summary>
        public double Angle { get; private set; }

        /// <summary>The largest distance the opening was found with.</summary>
        public double Distance { get; private set; }

        /// <summary>How many openings were closed, once the command has run.</summary>
        public int FixedCount { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Missing Face"; }
        }

        public override string NamePlural
        {
            get { return "Fix Missing Faces"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing missing faces..."; }
        }

        public override void Apply()
        {
            FixedCount = 0;
            var byBody = new Dictionary<INominalBody, List<INominalEdge>>();
            foreach (INominalEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted)
                    continue;
                INominalEdge master = Occurrence.GetMaster(edge);
                List<INominalEdge> bodyEdges;
                if (!byBody.TryGetValue(master.Parent, out bodyEdges))
                    byBody[master.Parent] = bodyEdges = new List<INominalEdge>();
                bodyEdges.AddUnique(master);
            }

            foreach (KeyValuePair<INominalBody, List<INominalEdge>> pair in byBody)
            {
                IEnumerable<ICollection<INominalEdge>> openings = allowMultiPatch || fixMethod == FixMethods.MultipleFaces
                    ? ConnectivityHelper.GetConnectedEdgeGroups(pair.Value).Cast<ICollection<INominalEdge>>()
                    : new ICollection<INominalEdge>[] { pair.Value };
                foreach (ICollection<INominalEdge> opening in openings.ToList())
                {
                    if (pair.Key.IsDeleted || opening.Any(e => e.IsDeleted))
                        continue;
                    if (FixOpening(pair.Key, opening))
                        FixedCount++;
                }
            }
        }

        private bool FixOpening(INominalBody nomBody, ICollection<INominalEdge> opening)
        {
            switch (fixMethod)
            {
                case FixMethods.Normal:
                    return PatchHelper.PatchClosedLoop(nomBody, opening);
                case FixMethods.Patch:
                    return PatchHelper.PatchBody(nomBody, opening);
                default:
                    return PatchHelper.PatchClosedLoop(nomBody, opening) || PatchHelper.PatchBody(nomBody, opening);
            }
        }
    }
}
