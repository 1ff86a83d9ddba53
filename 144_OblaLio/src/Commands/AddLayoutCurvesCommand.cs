using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the adding of layout curves on or off for the sketches of a datum: with it on, the
    /// curves drawn in the datum's sketches are kept as layout curves.
    /// </summary>
    public class AddLayoutCurvesCommand : WindowCommand, ICommand
    {
        private readonly IDatum datum;
        private readonly bool addLayoutCurves;

        /// <summary>
        /// Runs the command in the session and returns what the session reports.
        /// </summary>
        public static bool Execute(IInteractionWindow window, IDatum datum, bool addLayoutCurves)
        {
            return Session.Current.ExecuteCommand(new AddLayoutCurvesCommand(window, datum, addLayoutCurves));
        }

        internal AddLayoutCurvesCommand(IInteractionWindow window, IDatum datum, bool addLayoutCurves)
            : base(window)
        {
            Argument.IsNotNull("datum", datum);
            this.datum = datum;
            this.addLayoutCurves = addLayoutCurves;
        }

        public string Name
        {
            get { return "Add Layout Curves"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (ISketchCurveContainer child in this.datum.GetChildren<ISketchCurveContainer>())
            {
                ISketch sketch = child as ISketch;
                if (sketch != null)
                    sketch.AddLayoutCurves = this.addLayoutCurves;
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
