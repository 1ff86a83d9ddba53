using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Copies objects to the clipboard (see ClipboardHelper.Copy): the context's selection when none
    /// are given, with the additional objects after them. Special is the copy-special form of the
    /// command, which copies the same objects.
    /// </summary>
    public class CopyToClipboardCommand : ICommand, ICommandReplayable
    {
        private readonly IRootContext context;
        private readonly ICollection<IEvaluation> evals;
        private readonly ICollection<IEvaluation> additionalEvals;
        private CopyToClipboardCommandInitializer initializer;

        public CopyToClipboardCommand(IRootContext context, ICollection<IEvaluation> evals, ICollection<IEvaluation> additionalEvals, bool special)
        {
            Argument.IsNotNull("context", context);
            this.context = context;
            this.evals = evals;
            this.additionalEvals = additionalEvals;
            Special = special;
        }

        public bool Special { get; private set; }

        public static bool Execute(IRootContext context, bool special)
        {
            return Session.Current.ExecuteCommand(new CopyToClipboardCommand(context, null, null, special));
        }

        public string Name
        {
            get { return "Copy"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<IEvaluation> objects = evals ?? context.Selection;
            if (additionalEvals != null && additionalEvals.Count > 0)
            {
                var all = new List<IEvaluation>(objects);
                foreach (IEvaluation eval in additionalEvals)
                {
                    if (!all.Contains(eval))
                        all.Add(eval);
                }
                objects = all;
            }
            ClipboardHelper.Copy(context, false, objects);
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
            var objects = new List<IEvaluation>(evals ?? context.Selection);
            if (additionalEvals != null)
            {
                foreach (IEvaluation eval in additionalEvals)
                {
                    if (!objects.Contains(eval))
                        objects.Add(eval);
                }
            }
            initializer = new CopyToClipboardCommandInitializer(context, objects);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }
    }
}
