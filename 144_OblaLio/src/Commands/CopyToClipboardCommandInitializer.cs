using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a CopyToClipboardCommand: the objects copied to the clipboard.
    /// </summary>
    public class CopyToClipboardCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public CopyToClipboardCommandInitializer(IRootContext context, ICollection<IEvaluation> selection, ICommandInfo info = null)
            : base(false, info)
        {
            this.context = context;
            Selection = selection;
        }

        /// <summary>The objects copied.</summary>
        public ICollection<IEvaluation> Selection { get; private set; }

        public override ICommand GetCommand()
        {
            return new CopyToClipboardCommand(this.context ?? InteractionWindow.ActiveWindow.RootContext, Selection, null, false);
        }
    }
}
