using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Hides everything in the window but the given objects: the objects stay visible, and so do
    /// the components that hold them; every other object of the design that carries a visibility
    /// is hidden through the window's visual overrides.
    /// </summary>
    public sealed class HideOthersCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly ICollection<IEvaluation> evals;
        private HideOthersCommandInitializer initializer;

        public HideOthersCommand(IInteractionWindow window, ICollection<IEvaluation> evals)
            : base(window)
        {
            this.evals = evals ?? new List<IEvaluation>();
        }

        public string Name
        {
            get { return "Hide Others"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IEvaluation> keep = this.evals.Where(e => e != null && !e.IsDeleted).ToList();
            if (keep.Count == 0)
                throw CommandException.Create(Name);
            IHasVisualOverride overrides = Window.RootContext.VisualOverrides;
            var toHide = new List<IHasVisibility>();
            foreach (IEvaluation eval in ShowAllCommand.WalkDesign(Window, e => keep.Any(k => e.IsParentOf(k))))
            {
                if (keep.Contains(eval) || keep.Any(k => eval.IsParentOf(k)) || keep.Any(k => k.IsParentOf(eval)))
                    continue;
                var hasVisibility = eval as IHasVisibility;
                if (hasVisibility != null)
                    toHide.Add(hasVisibility);
            }
            foreach (IHasVisibility eval in keep.OfType<IHasVisibility>())
                AppearanceHelper.SetVisible(eval, true, overrides);
            foreach (IHasVisibility eval in toHide)
                AppearanceHelper.SetVisible(eval, false, overrides);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new HideOthersCommandInitializer(this.evals.ToArray());
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
