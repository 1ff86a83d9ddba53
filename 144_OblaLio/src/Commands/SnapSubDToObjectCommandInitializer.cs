using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SnapSubDToObjectCommand in the active window: the SubD bodies, faces,
    /// edges and edge points snapped and the mesh or datum they snap to.
    /// </summary>
    public class SnapSubDToObjectCommandInitializer : EvalTrackerCommandInitializer
    {
        public SnapSubDToObjectCommandInitializer(ICollection<IEvaluation> selection, ICommandInfo info = null)
            : base(info != null, info)
        {
            Selection = selection ?? new List<IEvaluation>();
        }

        /// <summary>The items snapped, then the object they snap to.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        public override ICommand GetCommand()
        {
            return new SnapSubDToObjectCommand(InteractionWindow.ActiveWindow, Selection);
        }
    }
}
