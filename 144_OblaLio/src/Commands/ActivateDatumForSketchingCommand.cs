using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a datum plane the one the window sketches on: the window's sketch plane is set on the
    /// datum's plane in sketch mode, the datum's active sketch (else its first, else a new one)
    /// becomes active, and the datum becomes the window's active and sketching datum.
    /// </summary>
    public class ActivateDatumForSketchingCommand : WindowCommand, ICommand
    {
        private readonly IDatum datum;

        public ActivateDatumForSketchingCommand(IInteractionWindow window, IDatum datum)
            : base(window)
        {
            this.datum = datum;
        }

        public string Name
        {
            get { return "Activate Datum for Sketching"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPlanarEvaluation planar = datum as IPlanarEvaluation;
            if (datum == null || datum.IsDeleted || planar == null)
                throw CommandException.Create(Name);

            IEvalSpace space = datum.Parent as IEvalSpace ?? CurrentPartHelper.GetCurrentPart(Window);
            Window.SetSectionSite(SectionPlane.Create(space, planar.Plane));
            Window.SectionMode = SectionMode.Sketch;

            var sketches = datum.GetChildren<IDCMSketchCurveContainer>();
            IDCMSketchCurveContainer sketch = sketches.FirstOrDefault(s => s.ActiveSketch) ?? sketches.FirstOrDefault();
            if (sketch == null)
                DCMSketchCurveContainer.Create(datum, null, false, true);
            else if (!sketch.ActiveSketch)
                sketch.Activate();

            Window.ActiveDatum = datum;
            Window.ActiveDatumForSketching = datum;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
