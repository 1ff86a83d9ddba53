/*
 * Provides a scripting entry point that sweeps points or curves along trajectory curves or edges
 * by a given distance. After validating both selections against its own attributes, it turns each
 * target into a seed point. Datum points and segment points contribute their own point, and sketch
 * curves contribute the start of their trimmed curve. The last target whose parent is a part
 * becomes the target part. The seeds, trajectories, distance and option flags then go to a
 * SweepPointCommandInitializer, whose result is returned together with the command info.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using GeoDirection = OblaLio.Geometry.Direction;
using GeoPoint = OblaLio.Geometry.Point3D;
using GeoVector = OblaLio.Geometry.Vector;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary> Used to create Sweep instances </summary>
    [ScriptGeneratorType(typeof(SweepPointCommandInitializer))]
    public class SweepPoints
    {
        // do not let anyone create this by any means.
        private SweepPoints() { }
        
        /// <summary>
        /// Executes Sweep Points.
        /// </summary>
        /// <param name="options">An instance of SweepCommandOptions.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="trajectories">The trajectories.</param>
        /// <param name="distance">Value of the distance.</param>
        /// <param name="info">Command Info passed to the script manager.</param>
        /// <returns>SweepCommandResult</returns>
        [SelectionValidation("SweepPoints", "selection", "Select Points or Curves to sweep", SelectionType.Curves | SelectionType.Points, Name = "The SweepPoints command must include a Curve or Point selection")]
        [SelectionValidation("SweepPoints", "trajectories", "Select continuous Curves or Edges for trajectories", SelectionType.Curves | SelectionType.Edges, Name = "The trajectories must include a continuous set of Curves or Edges")]
        public static CommandResults.SweepPointsCommandResult Execute(ISelection selection, ISelection trajectories, double distance,
            SweepPointCommandOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            List<SelectionValidationAttribute> validation = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                                            .Cast<SelectionValidationAttribute>().ToList();

            ICollection<OblaLio.IEvaluation> coTargetEvals = SelectionValidation.SelectionValid(validation, selection, "selection");
            ICollection<OblaLio.IEvaluation> coTrajEvals = SelectionValidation.SelectionValid(validation, trajectories, "trajectories");

            // A near-zero distance returns success with a null info and runs nothing.
            if (Accuracy.EqualDoubles(distance, 0))
                return new SweepPointsCommandResult(true,null);

            // If the created object is not an ICommandInfo, the as cast leaves info null.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            
            // This stays null when no target's parent is an IPart, and it is passed to the
            // initializer as null in that case.
            OblaLio.IPart targetPart = null;
            bool backwards = options.Backwards;
            bool bothSides = options.BothSides;

            // Keys are the selected evaluations. Dictionary.Add throws on a duplicate key, so an
            // evaluation matching more than one of the checks below would throw.
            Dictionary<OblaLio.IEvaluation, OblaLio.Geometry.Point3D> seedPoints = new Dictionary<OblaLio.IEvaluation, OblaLio.Geometry.Point3D>();

            //Change evaluation objects into geometry points and add them to dictionary along with evaluation objects as keys
            foreach (var selectedTarget in coTargetEvals)
            {
                // The checks are independent ifs, not else-ifs, so every test runs for each
                // target. A target matching none of them adds no seed.
                var selectedDatumPointEval = selectedTarget as OblaLio.IDatumPoint;
                if (selectedDatumPointEval != null)
                {
                    seedPoints.Add(selectedTarget, selectedDatumPointEval.Point);
                }

                var segmentPointEval = selectedTarget as OblaLio.ISegmentPoint;
                if (segmentPointEval != null)
                {
                    seedPoints.Add(selectedTarget, segmentPointEval.Point);
                }

                OblaLio.Sketch.SketchCurve curveEvaluation = selectedTarget as OblaLio.Sketch.SketchCurve;
                // This default is used only inside the curve branch, where it is overwritten
                // before use.
                GeoPoint pointEval = new GeoPoint(0,0,0);
                if (curveEvaluation != null)
                {
                    // A curve is seeded from the start point of its trimmed curve only.
                    pointEval = curveEvaluation.TrimmedCurve.StartPoint;
                    seedPoints.Add(selectedTarget, pointEval);
                }                                    

                // This check runs for every target, including ones that added no seed, and a later
                // match overwrites an earlier one.
                OblaLio.IPart selectedTargetParentPart = selectedTarget.Parent as OblaLio.IPart;
                if (selectedTargetParentPart != null)
                {
                    targetPart = selectedTargetParentPart;
                }
            }

            return new SweepPointsCommandResult(new OblaLio.Commands.SweepPointCommandInitializer(UserInterface.InteractionWindow.ActiveWindow, targetPart, seedPoints,
              coTrajEvals, distance, backwards, false, true, bothSides, info).Execute(), info);
        }
    }
}
