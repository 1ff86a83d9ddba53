using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Uses a super sketch for 3D: a layout (drafting) sketch becomes a plain one, whose curves
    /// make 3D geometry, and the sketch becomes the active one.
    /// </summary>
    public sealed class UseSuperSketchFor3DCommand : WindowCommand, ICommand
    {
        private readonly IDCMSketchCurveContainer container;

        public UseSuperSketchFor3DCommand(IInteractionWindow window, IDCMSketchCurveContainer container)
            : base(window)
        {
            Argument.IsNotNull("container", container);
            this.container = container;
        }

        /// <summary>The sketch used for 3D.</summary>
        public IDCMSketchCurveContainer Container
        {
            get { return container; }
        }

        public string Name
        {
            get { return "Use Sketch for 3D"; }
        }

        public void Prepare()
        {
            if (!NominalHelper.IsAlive(container))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            if (container.IsDraftingSketch)
                container.SetIsDrafting(false);
            if (!container.ActiveSketch)
                container.Activate();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
