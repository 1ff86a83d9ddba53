using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.PolylineCurveFitter;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fits lines, arcs and splines to the mesh section polylines of the selected mesh points
    /// (CurveFitter, at the window's mesh section fit tolerance and auto-merge) and adds the fitted
    /// curves as new sketch curves.
    /// </summary>
    public class MeshFitCurvesCommand : SketchCurveModificationCommand
    {
        public MeshFitCurvesCommand(IInteractionWindow window, ICollection<IEvaluation> selection)
            : base(window.RootContext, "Fit Curves", SketchCommandType.None, false,
                FitMeshPoints(selection, DefaultTolerance, window.MeshSectionManager != null && window.MeshSectionManager.FitAutoMerge))
        {
        }

        /// <summary>The fit tolerance (the mesh section manager's default setting).</summary>
        internal const int DefaultTolerance = 10;

        /// <summary>
        /// A table that adds, as new curves, the curves fitted to the polyline of each mesh point
        /// of the selection (other items and points without a polyline are skipped).
        /// </summary>
        internal static ModifiedCurveTable FitMeshPoints(ICollection<IEvaluation> selection, int tolerance, bool autoMerge)
        {
            var fitted = new List<ITrimmedCurve>();
            foreach (IMeshPoint meshPoint in (selection ?? new List<IEvaluation>()).OfType<IMeshPoint>())
            {
                CurveFitter curveFitter = CurveFitterHelper.CreateCurveFitter(meshPoint);
                if (curveFitter == null)
                    continue;
                fitted.AddRange(CurveFitterHelper.FitCurvesToMeshPoint(curveFitter, tolerance, autoMerge)
                    .Where(c => c != null && !TrimmedCurve.IsBelowMinimumUISize(c)));
            }
            var table = new ModifiedCurveTable();
            table.AddRange(null, fitted);
            return table;
        }
    }
}
