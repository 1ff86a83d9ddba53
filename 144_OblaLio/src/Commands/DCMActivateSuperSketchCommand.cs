using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a super sketch the one the window sketches in: the window's sketch plane is set on the
    /// sketch's plane in sketch mode, the sketch becomes its datum's active sketch, and the datum
    /// becomes the window's active and sketching datum.
    /// </summary>
    public sealed class DCMActivateSuperSketchCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly IDCMSketchCurveContainer container;
        private DCMActivateSuperSketchCommandInitializer initializer;

        public DCMActivateSuperSketchCommand(IInteractionWindow window, IDCMSketchCurveContainer container)
            : base(window)
        {
            this.container = container;
        }

        public string Name
        {
            get { return "Activate Sketch"; }
        }

        public void Prepare()
        {
            if (container == null || container.IsDeleted || !(container.Parent is IDatum))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            var datum = (IDatum)container.Parent;
            IEvalSpace space = datum.Parent as IEvalSpace ?? CurrentPartHelper.GetCurrentPart(Window);
            Window.SetSectionSite(SectionPlane.Create(space, container.Plane));
            Window.SectionMode = SectionMode.Sketch;

            if (!container.ActiveSketch)
                container.Activate();

            Window.ActiveDatum = datum;
            Window.ActiveDatumForSketching = datum;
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
            initializer = new DCMActivateSuperSketchCommandInitializer(Window, container);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
