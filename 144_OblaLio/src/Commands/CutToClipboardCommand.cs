using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Copies objects to the clipboard as a cut (so that the next paste moves them) and deletes them
    /// from the active window: the context's selection when none are given. Special is the
    /// cut-special form of the command, which cuts the same objects.
    /// </summary>
    public class CutToClipboardCommand : ICommand, ICommandReplayable
    {
        private readonly IRootContext context;
        private readonly ICollection<IEvaluation> evals;
        private CutToClipboardCommandInitializer initializer;

        public CutToClipboardCommand(IRootContext context, bool special, ICollection<IEvaluation> evals)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            this.evals = evals;
            Special = special;
        }

        public bool Special { get; private set; }

        public static bool Execute(IRootContext context, bool special, ICollection<IEvaluation> evals = null)
        {
            return Session.Current.ExecuteCommand(new CutToClipboardCommand(context, special, evals));
        }

        public string Name
        {
            get { return "Cut"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> objects = new List<IEvaluation>(evals ?? context.Selection);
            ClipboardHelper.Copy(context, true, objects);
            DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, objects);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new CutToClipboardCommandInitializer(context, new List<IEvaluation>(evals ?? context.Selection));
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }
    }
}
