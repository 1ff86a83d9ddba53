/*
 * Scripting entry point that sweeps points along trajectories. From each selected evaluation it
 * takes one location keyed by that evaluation: a datum point's position, a segment point's
 * position, or the start of a sketch curve's trimmed curve. It also remembers a parent part. It
 * then runs SweepPointCommandInitializer on the active window with these points, the trajectory
 * evaluations, the distance and the options, and wraps the outcome with the info.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IDatumPoint = OblaLio.IDatumPoint;

    [ScriptGeneratorType(typeof(SweepPointCommandInitializer))]
    public class SweepPoints
    {
        private SweepPoints() { }
        public static SweepPointsCommandResult Execute(Scripting.Selection.ISelection selection, Scripting.Selection.ISelection trajectories, double distance, SweepPointCommandOptions options, ICommandInfo info = null)
        {
            // A zero distance, within tolerance, returns success with a null info and skips all
            // point collection.
            if (Accuracy.EqualDoubles(distance, 0))
                return new SweepPointsCommandResult(true, null);

            // just before executing, get a temp info if needed
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This ends as the parent of the last evaluation whose Parent is an IPart, and stays
            // null if no evaluation has one.
            OblaLio.IPart parentPart = null;

            var backwards = options.Backwards;
            var bothSides = options.BothSides;

            // Evaluations that match none of the three type checks add no point but can still set
            // parentPart.
            Dictionary<OblaLio.IEvaluation, Point3D> points = new Dictionary<OblaLio.IEvaluation, Point3D>();
            var evals = SelectionMethods.GetEvaluations(selection);
            foreach (var eval in evals)
            {
                var datumPoint = eval as IDatumPoint;
                if (datumPoint != null)
                    points.Add(eval, datumPoint.Point);
                var curvePointEval = eval as ISegmentPoint;
                if (curvePointEval != null)
                    points.Add(eval, curvePointEval.Point);
                var sketchCurve = eval as OblaLio.Sketch.SketchCurve;
                var startPoint = new Point3D(0, 0, 0);
                if (sketchCurve != null)
                {
                    startPoint = sketchCurve.TrimmedCurve.StartPoint;
                    points.Add(eval, startPoint);
                }

                var part = eval.Parent as OblaLio.IPart;
                if (part != null)
                    parentPart = part;
            }
            return new SweepPointsCommandResult(new SweepPointCommandInitializer(
            InteractionWindow.ActiveWindow,
            parentPart,
            points,
            trajectories == null ? null : SelectionMethods.GetEvaluations(trajectories),
            distance,
            backwards,
            false,
            true,
            bothSides,
            info).Execute(),
            info);
        }
    }
}
