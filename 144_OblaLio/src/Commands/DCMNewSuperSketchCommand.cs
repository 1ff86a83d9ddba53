using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Starts a new super sketch on a datum plane: the window's sketch plane is set on the datum's
    /// plane in sketch mode, a new active sketch is made on the datum, and the datum becomes the
    /// window's active and sketching datum. Without a datum the window stops sketching on one.
    /// </summary>
    public sealed class DCMNewSuperSketchCommand : WindowCommand, ICommand, ICommandReplayable
    {
        private readonly IDatum datum;
        private DCMNewSuperSketchCommandInitializer initializer;

        public DCMNewSuperSketchCommand(IInteractionWindow window, IDatum datum)
            : base(window)
        {
            this.datum = datum;
        }

        /// <summary>The sketch made, once the command has run.</summary>
        public IDCMSketchCurveContainer CreatedSketch { get; private set; }

        public string Name
        {
            get { return "New Sketch"; }
        }

        public void Prepare()
        {
            if (datum != null && (datum.IsDeleted || !(datum is IPlanarEvaluation)))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            if (datum == null)
            {
                Window.ActiveDatum = null;
                Window.ActiveDatumForSketching = null;
                return;
            }

            IEvalSpace space = datum.Parent as IEvalSpace ?? CurrentPartHelper.GetCurrentPart(Window);
            Window.SetSectionSite(SectionPlane.Create(space, ((IPlanarEvaluation)datum).Plane));
            Window.SectionMode = SectionMode.Sketch;

            CreatedSketch = DCMSketchCurveContainer.Create(datum, null, false, true);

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
            initializer = new DCMNewSuperSketchCommandInitializer(Window, datum);
            return initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return initializer;
        }

        #endregion
    }
}
