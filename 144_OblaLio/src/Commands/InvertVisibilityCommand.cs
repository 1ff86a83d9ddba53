using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inverts the visibility of the window's design: every object that carries a visibility and
    /// holds none below it (the bodies, curves and other leaves of the design tree) is hidden when
    /// it shows and shown when it is hidden, through the window's visual overrides.
    /// </summary>
    public sealed class InvertVisibilityCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private InvertVisibilityCommandInitializer initializer;

        public InvertVisibilityCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Invert Visibility"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IHasVisualOverride overrides = Window.RootContext.VisualOverrides;
            List<IHasVisibility> leaves = ShowAllCommand.WalkDesign(Window, e => true)
                .Where(e => !e.GetChildren<IEvaluation>().OfType<IHasVisibility>().Any())
                .OfType<IHasVisibility>().ToList();
            if (leaves.Count == 0)
                throw CommandException.Create(Name);
            var visible = leaves.ToDictionary(eval => eval, eval => AppearanceHelper.IsVisible(eval, overrides));
            foreach (IHasVisibility eval in leaves)
                AppearanceHelper.SetVisible(eval, !visible[eval], overrides);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = new InvertVisibilityCommandInitializer();
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
