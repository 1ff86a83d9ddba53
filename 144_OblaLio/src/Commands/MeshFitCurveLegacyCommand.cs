using System.Collections.Generic;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The earlier form of MeshFitCurvesCommand (LegacyBehavior 1.275): the curves fitted to the
    /// mesh section polylines of the selected mesh points are added as new sketch curves, each
    /// polyline fitted on its own (no auto-merge) at the default fit tolerance.
    /// </summary>
    public class MeshFitCurveLegacyCommand : SketchCurveModificationCommand
    {
        public MeshFitCurveLegacyCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window.RootContext, "Fit Curves", SketchCommandType.None, false,
                MeshFitCurvesCommand.FitMeshPoints(selection, MeshFitCurvesCommand.DefaultTolerance, false))
        {
        }
    }
}
