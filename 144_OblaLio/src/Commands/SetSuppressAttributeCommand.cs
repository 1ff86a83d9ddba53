using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Suppresses objects for physics (analysis), or makes them active again: suppress sets the
    /// suppressed attribute on each object that can carry it, else the attribute is removed.
    /// </summary>
    public sealed class SetSuppressAttributeCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly bool suppress;
        private SetSuppressAttributeCommandInitializer initializer;

        public SetSuppressAttributeCommand(IInteractionWindow window, ICollection<IEvaluation> evals, bool suppress)
            : base(window)
        {
            Argument.IsNotNull("evals", evals);
            this.evals = evals;
            this.suppress = suppress;
        }

        /// <summary>Sets or removes the suppressed attribute of the objects in the window's session.</summary>
        public static bool Execute(IInteractionWindow window, ICollection<IEvaluation> evals, bool suppress)
        {
            return Session.Current.ExecuteCommand(new SetSuppressAttributeCommand(window, evals, suppress));
        }

        public string Name
        {
            get { return this.suppress ? "Suppress for Physics" : "Activate for Physics"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation eval in this.evals.Where(e => e != null && !e.IsDeleted && SuppressAttributeHelper.CanSuppress(e)).ToList())
            {
                if (this.suppress)
                    SuppressAttributeHelper.SetSuppressAttribute(eval, true);
                else
                    SuppressAttributeHelper.RemoveSuppressAttribute(eval);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new SetSuppressAttributeCommandInitializer(Window, this.evals.Select(e => new SelectionPoint(e)).ToList(), this.suppress);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
