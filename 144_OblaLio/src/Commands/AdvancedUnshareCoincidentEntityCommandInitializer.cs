using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the unsharing of picked objects (<see cref="UnshareTopologyCommand"/>):
    /// the edges, beams, faces, edge points and beam points as picked, and whether the topology
    /// below them (handled as children) is unshared too. The picks are unshared as one area.
    /// </summary>
    public class AdvancedUnshareCoincidentEntityCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public AdvancedUnshareCoincidentEntityCommandInitializer(IInteractionWindow window, IList<SelectionPoint> edgesToUnshare, IList<SelectionPoint> beamsToUnshare,
            IList<SelectionPoint> facesToUnshare, IList<SelectionPoint> edgePointsToUnshare, IList<SelectionPoint> beamPointsToUnshare, bool handleChildren,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            EdgesToUnshare = edgesToUnshare ?? new List<SelectionPoint>();
            BeamsToUnshare = beamsToUnshare ?? new List<SelectionPoint>();
            FacesToUnshare = facesToUnshare ?? new List<SelectionPoint>();
            EdgePointsToUnshare = edgePointsToUnshare ?? new List<SelectionPoint>();
            BeamPointsToUnshare = beamPointsToUnshare ?? new List<SelectionPoint>();
            HandleChildren = handleChildren;
        }

        /// <summary>The edges, as picked.</summary>
        public IList<SelectionPoint> EdgesToUnshare { get; private set; }

        /// <summary>The beams, as picked.</summary>
        public IList<SelectionPoint> BeamsToUnshare { get; private set; }

        /// <summary>The faces, as picked.</summary>
        public IList<SelectionPoint> FacesToUnshare { get; private set; }

        /// <summary>The edge points, as picked.</summary>
        public IList<SelectionPoint> EdgePointsToUnshare { get; private set; }

        /// <summary>The beam end points, as picked.</summary>
        public IList<SelectionPoint> BeamPointsToUnshare { get; private set; }

        /// <summary>Whether the topology below the picks is unshared too.</summary>
        public bool HandleChildren { get; private set; }

        public override ICommand GetCommand()
        {
            var points = new List<SelectionPoint>();
            points.AddRange(EdgesToUnshare);
            points.AddRange(BeamsToUnshare);
            points.AddRange(FacesToUnshare);
            points.AddRange(EdgePointsToUnshare);
            points.AddRange(BeamPointsToUnshare);
            var selections = new List<ICollection<SelectionPoint>> { points.Where(p => p.Target != null).ToList() };
            return UnshareTopologyCommand.Create(window ?? InteractionWindow.ActiveWindow, null, selections, true, HandleChildren, true);
        }
    }
}
