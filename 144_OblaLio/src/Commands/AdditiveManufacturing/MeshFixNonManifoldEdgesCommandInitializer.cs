using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshFixNonManifoldEdgesCommand in the window: the meshes (or their
    /// points) mended, and whether every over-connection found is fixed (FixAll) rather than the
    /// ones given; the script generators read both.
    /// </summary>
    public class MeshFixNonManifoldEdgesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public MeshFixNonManifoldEdgesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool fixAll, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            SelectionPoints = selectionPoints == null ? new List<SelectionPoint>() : selectionPoints.ToList();
            FixAll = fixAll;
        }

        /// <summary>The meshes or mesh points to mend, as picked.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>Whether every over-connection found is fixed.</summary>
        public bool FixAll { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshFixNonManifoldEdgesCommand(window, SelectionPoints);
        }
    }
}
