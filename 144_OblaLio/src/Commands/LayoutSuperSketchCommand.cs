using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a super sketch a layout (drafting) sketch or a plain one: the container's drafting
    /// state becomes the value given.
    /// </summary>
    public sealed class LayoutSuperSketchCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly IDCMSketchCurveContainer container;
        private readonly bool layout;
        private LayoutSuperSketchCommandInitializer initializer;

        public LayoutSuperSketchCommand(IInteractionWindow window, IDCMSketchCurveContainer container, bool layout)
            : base(window)
        {
            Argument.IsNotNull("container", container);
            this.container = container;
            this.layout = layout;
        }

        /// <summary>The sketch changed.</summary>
        public IDCMSketchCurveContainer Container
        {
            get { return container; }
        }

        /// <summary>Whether the sketch is made a layout sketch.</summary>
        public bool Layout
        {
            get { return layout; }
        }

        public string Name
        {
            get { return "Layout Sketch"; }
        }

        public void Prepare()
        {
            if (!NominalHelper.IsAlive(container))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            if (container.IsDraftingSketch != layout)
                container.SetIsDrafting(layout);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #region ICommandReplayable Members

        public IHasExecutableCommand StartExecutableCommand()
        {
            initializer = new LayoutSuperSketchCommandInitializer(Window, container, layout);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
