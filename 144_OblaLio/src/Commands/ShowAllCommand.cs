using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows everything in the window: every object of the window's design that carries a
    /// visibility is made visible through the window's visual overrides.
    /// </summary>
    public sealed class ShowAllCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private ShowAllCommandInitializer initializer;

        public ShowAllCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Show All"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHasVisualOverride overrides = Window.RootContext.VisualOverrides;
            foreach (IHasVisibility eval in WalkDesign(Window, e => true).OfType<IHasVisibility>().ToList())
            {
                if (!AppearanceHelper.IsVisible(eval, overrides))
                    AppearanceHelper.SetVisible(eval, true, overrides);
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
            this.initializer = new ShowAllCommandInitializer();
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }

        /// <summary>
        /// The objects under the root part of the window's design, depth first; the children of an
        /// object are walked only when enter says so for it.
        /// </summary>
        internal static IEnumerable<IEvaluation> WalkDesign(IInteractionWindow window, Func<IEvaluation, bool> enter)
        {
            var designContext = window == null ? null : window.RootContext.GetActiveContext<IDesignContext>();
            if (designContext == null || designContext.RootPart == null)
                yield break;
            var pending = new Stack<IEvaluation>(designContext.RootPart.GetChildren<IEvaluation>().Reverse());
            while (pending.Count > 0)
            {
                IEvaluation eval = pending.Pop();
                if (eval == null || eval.IsDeleted)
                    continue;
                yield return eval;
                if (enter(eval))
                {
                    foreach (IEvaluation child in eval.GetChildren<IEvaluation>().Reverse())
                        pending.Push(child);
                }
            }
        }
    }
}
