using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the connection of beams across one gap (<see cref="FixConnectBeamsCommand"/>):
    /// the table of the sketch curves changed, the selection points the fix was picked with, and,
    /// for the script, the gap and the map of its curves to their sketch curves.
    /// </summary>
    public class FixConnectBeamsCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixConnectBeamsCommandInitializer(IInteractionWindow window, ModifiedCurveTable curveTable, ICollection<SelectionPoint> selectionPoints,
            FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> curveMap, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            CurveTable = curveTable;
            SelectionPoints = selectionPoints ?? new List<SelectionPoint>();
            Gap = gap;
            CurveMap = curveMap ?? new Dictionary<ITrimmedCurve, ISketchCurve>();
        }

        /// <summary>The sketch curves changed, each with the curves it becomes.</summary>
        public ModifiedCurveTable CurveTable { get; private set; }

        /// <summary>The selection points the fix was picked with.</summary>
        public ICollection<SelectionPoint> SelectionPoints { get; private set; }

        /// <summary>The gap fixed (null when not known).</summary>
        public FixCurveGapsHelper.Gap Gap { get; private set; }

        /// <summary>The gap's curves, each with the sketch curve it is the shape of.</summary>
        public Dictionary<ITrimmedCurve, ISketchCurve> CurveMap { get; private set; }

        public override ICommand GetCommand()
        {
            return new FixConnectBeamsCommand(window ?? InteractionWindow.ActiveWindow, CurveTable ?? new ModifiedCurveTable());
        }
    }
}
