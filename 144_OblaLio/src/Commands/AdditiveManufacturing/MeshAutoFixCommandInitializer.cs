using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands.AdditiveManufacturing
{
    /// <summary>
    /// Records and replays a MeshAutoFixCommand in the window on the meshes the selection points
    /// name; the script generators read the selection points.
    /// </summary>
    public class MeshAutoFixCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public MeshAutoFixCommandInitializer(IInteractionWindow window, ICollection<ISelectionPoint> selectionPoints, bool trackEvals, ICommandInfo info = null)
            : base(trackEvals, info)
        {
            Argument.IsNotNull("window", window);
            this.window = window;
            SelectionPoints = selectionPoints == null ? new List<ISelectionPoint>() : selectionPoints.ToList();
        }

        /// <summary>The meshes to mend, as picked.</summary>
        public ICollection<ISelectionPoint> SelectionPoints { get; private set; }

        public override ICommand GetCommand()
        {
            return new MeshAutoFixCommand(window, SelectionPoints);
        }
    }
}
