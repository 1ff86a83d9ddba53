using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDSmoothCommand in the active window: the SubD body and the mesh
    /// it is smoothed to, picked together (the first SubD body and the first mesh are used).
    /// </summary>
    public class SubDSmoothCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDSmoothCommandInitializer(ICollection<IEvaluation> selection, ICommandInfo info = null)
            : base(info != null, info)
        {
            Selection = selection ?? new List<IEvaluation>();
        }

        /// <summary>The SubD body and the mesh, as given.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDSmoothCommand(InteractionWindow.ActiveWindow, Selection.OfType<INominalBody>().FirstOrDefault(),
                Selection.OfType<IMesh>().FirstOrDefault());
        }
    }
}
