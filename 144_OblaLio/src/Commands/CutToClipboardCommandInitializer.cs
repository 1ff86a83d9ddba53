using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CutToClipboardCommand: the objects cut (copied to the clipboard and
    /// deleted).
    /// </summary>
    public class CutToClipboardCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public CutToClipboardCommandInitializer(IRootContext context, ICollection<IEvaluation> toDelete, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            ToDelete = toDelete;
        }

        /// <summary>The objects cut.</summary>
        public ICollection<IEvaluation> ToDelete { get; private set; }

        public override ICommand GetCommand()
        {
            return new CutToClipboardCommand(this.context ?? InteractionWindow.ActiveWindow.RootContext, false, ToDelete);
        }
    }
}
