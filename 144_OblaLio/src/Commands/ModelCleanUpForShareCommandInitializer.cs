using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays share preparation (<see cref="ModelCleanUpForShareCommand"/>): the
    /// bodies as picked, the four options and the tolerance.
    /// </summary>
    public class ModelCleanUpForShareCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModelCleanUpForShareCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selPointBodies, bool intersectBodies,
            bool removeShortEdges, bool removeSlivers, bool stitchBodies, double tolerance, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            SelPointBodies = selPointBodies ?? new List<SelectionPoint>();
            IntersectBodies = intersectBodies;
            RemoveShortEdges = removeShortEdges;
            RemoveSlivers = removeSlivers;
            StitchBodies = stitchBodies;
            Tolerance = tolerance;
        }

        /// <summary>The bodies, as picked.</summary>
        public ICollection<SelectionPoint> SelPointBodies { get; private set; }

        /// <summary>Whether bodies whose volumes overlap are separated.</summary>
        public bool IntersectBodies { get; private set; }

        /// <summary>Whether short edges are removed.</summary>
        public bool RemoveShortEdges { get; private set; }

        /// <summary>Whether sliver faces are removed.</summary>
        public bool RemoveSlivers { get; private set; }

        /// <summary>Whether the bodies are stitched.</summary>
        public bool StitchBodies { get; private set; }

        /// <summary>The tolerance of the clean-up.</summary>
        public double Tolerance { get; private set; }

        public override ICommand GetCommand()
        {
            List<INominalBody> bodies = SelectionPoint.Evaluations(SelPointBodies).OfType<INominalBody>().ToList();
            return new ModelCleanUpForShareCommand(window ?? InteractionWindow.ActiveWindow, bodies, IntersectBodies, RemoveShortEdges,
                RemoveSlivers, StitchBodies, Tolerance);
        }
    }
}
