using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SubDCreaseCommand in the active window: the SubD edges and vertex
    /// edge points creased and the crease factor.
    /// </summary>
    public class SubDCreaseCommandInitializer : EvalTrackerCommandInitializer
    {
        public SubDCreaseCommandInitializer(ICollection<IEvaluation> selection, int creaseFactor, ICommandInfo info = null)
            : base(info != null, info)
        {
            Selection = selection ?? new List<IEvaluation>();
            CreaseFactor = creaseFactor;
        }

        /// <summary>The SubD edges and vertex edge points creased, as given.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        /// <summary>1 (soft) to 7 (sharp) creases; -1 to -7 smooths.</summary>
        public int CreaseFactor { get; private set; }

        public override ICommand GetCommand()
        {
            return new SubDCreaseCommand(InteractionWindow.ActiveWindow, Selection, CreaseFactor);
        }
    }
}
