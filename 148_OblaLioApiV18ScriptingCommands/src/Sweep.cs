/*
 * Provides two static scripting entry points that sweep faces, edges or sketch curves along
 * trajectory curves or edges; one takes an explicit distance and the other does not. Each overload
 * reads its own SelectionValidation attributes by reflection and validates both selections against
 * them. It then splits the targets by kind, converts the scripting options into command options
 * and runs a SweepFacesCommandInitializer. When the caller passes no command info, a temporary one
 * is created, and that info is returned in the result. ArgumentExceptions reach the caller,
 * including one wrapped one level deep; any other exception is swallowed and yields a result
 * flagged as failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V18.Geometry;
using OblaLio.Commands;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using GeoDirection = OblaLio.Geometry.Direction;
using GeoPoint = OblaLio.Geometry.Point3D;
using GeoVector = OblaLio.Geometry.Vector;
using ExtrudeType = OblaLio.Api.V18.Scripting.Commands.CommandOptions.ExtrudeType;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary> Used to create Sweep instances </summary>
    [ScriptGeneratorType(typeof(SweepFacesCommandInitializer))]
    public class Sweep
    {
        // do not let anyone create this by any means.
        private Sweep() { }

        /// <summary>
        /// Executes Sweep.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="trajectories">The trajectories.</param>
        /// <param name="distance">Value of the distance.</param>
        /// <param name="options">An instance of SweepCommandOptions.</param>
        /// <param name="info">Command Info passed to the script manager.</param>
        /// <returns>SweepCommandResult</returns>
        [SelectionValidation("SweepFaces", "selection", "Select Faces, Edges or Curves to sweep", SelectionType.FacesEdgesAndCurves, Name = "The SweepFaces command must include a Face, Edge, or Curve selection")]
        [SelectionValidation("SweepFaces", "trajectories", "Select continuous Curves or Edges for trajectories", SelectionType.Curves | SelectionType.Edges, Name = "The trajectories selection must include a continous set of Curves or Edges")]
        [ScriptGeneratorMethodId(0x1)]
        public static CommandResults.SweepCommandResult Execute(ISelection selection, ISelection trajectories, double distance, 
            SweepCommandOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // The attributes are read from the executing method, so this overload validates
            // against its own pair. Their parameter names must match the strings passed to
            // SelectionValid below.
            List<SelectionValidationAttribute> validation = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                                            .Cast<SelectionValidationAttribute>().ToList();

            // The last argument picks which attribute applies: "selection" here, "trajectories" on
            // the next line.
            ICollection<OblaLio.IEvaluation> coTargetEvals = SelectionValidation.SelectionValid(validation, selection, "selection");
            ICollection<OblaLio.IEvaluation> coTrajEvals = SelectionValidation.SelectionValid(validation, trajectories, "trajectories");

            // A distance within tolerance of zero runs no command and returns success with a null
            // info. Validation above still runs first, so invalid selections throw even for a zero
            // distance.
            if (Accuracy.EqualDoubles(distance, 0))
                return new SweepCommandResult(true, null);

            // If the created object is not an ICommandInfo, the as cast leaves info null.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;
            
            // The flag starts false, so a swallowed non-argument exception produces a failed
            // result.
            bool succeeded = false;

            try
            {
                List<OblaLio.INominalFace> faces = System.Linq.Enumerable.ToList(coTargetEvals.Filter<OblaLio.INominalFace>());
                List<OblaLio.Sketch.ISketchCurve> otherTargets = System.Linq.Enumerable.ToList(coTargetEvals.Filter<ISketchCurve>());
                List<OblaLio.INominalEdge> edges = System.Linq.Enumerable.ToList(coTargetEvals.Filter<OblaLio.INominalEdge>());

                // This throws only when all three lists are empty; one kind of target is enough.
                if (!faces.Any() && !otherTargets.Any() && !edges.Any())
                    throw new ArgumentException("No target selected");
                
                // Only segments from the trajectory selection are passed on, and an empty list is
                // not rejected here.
                List<ISegment> coTrajectories = System.Linq.Enumerable.ToList(coTrajEvals.Filter<ISegment>());

                // The scripting ExtrudeType is mapped to the command ExtrudeType by name through
                // Enum.Parse. Each scripting member therefore needs a command member of the same
                // name, otherwise Parse throws an ArgumentException that the catch below passes
                // on.
                SweepFaceCommandOptions sweepCmdOption = new SweepFaceCommandOptions((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString()), options.SweepNormalTrajectory, options.KeepMirror, options.KeepLayoutSurfaces, false, options.KeepCompositeFaceRelationships);

                // The initializer receives a fresh PullResults and the shared info, and its
                // Execute return value becomes the success flag.
                succeeded = new SweepFacesCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext, faces.Cast<OblaLio.IEvaluation>().ToList(), coTrajectories.Cast<OblaLio.IEvaluation>().ToList(), distance, sweepCmdOption, new OblaLio.Commands.PullResults(), otherTargets.Cast<OblaLio.IEvaluation>().ToList(), edges.Cast<OblaLio.IEvaluation>().ToList() , info).Execute();                   
            }
            catch (ArgumentException)
            {
                // A bare throw keeps the original stack trace for argument errors.
                throw;
            }
            catch (Exception e)
            {
                // An ArgumentException nested one level inside another exception is unwrapped so
                // that script callers see the argument error itself. Deeper nesting is not
                // unwrapped, and other exceptions fall through.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }
            
            // The info is returned whether or not the sweep succeeded.
            return new CommandResults.SweepCommandResult(succeeded, info);
        }
        
        /// <summary>
        /// Executes Sweep.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="trajectories">The trajectories.</param>
        /// <param name="options">An instance of SweepCommandOptions.</param>
        /// <param name="info">Command Info passed to the script manager.</param>
        /// <returns>SweepCommandResult</returns>
        [SelectionValidation("SweepFaces", "selection", "Select Faces, Edges or Curves to sweep", SelectionType.FacesEdgesAndCurves, Name = "The SweepFaces command must include a Face, Edge, or Curve selection")]
        [SelectionValidation("SweepFaces", "trajectories", "Select continuous Curves or Edges for trajectories", SelectionType.Curves | SelectionType.Edges, Name = "The trajectories selection must include a continous set of Curves or Edges")]
        [ScriptGeneratorMethodId(0x2)]
        public static CommandResults.SweepCommandResult Execute(ISelection selection, ISelection trajectories, 
            SweepCommandOptions options, OblaLio.Commands.Script.ICommandInfo info = null)
        {
            // This overload carries its own copy of the attributes, and they are read the same way
            // as in the distance overload.
            List<SelectionValidationAttribute> validation = MethodInfo.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute))
                                            .Cast<SelectionValidationAttribute>().ToList();

            ICollection<OblaLio.IEvaluation> coTargetEvals = SelectionValidation.SelectionValid(validation, selection, "selection");
            ICollection<OblaLio.IEvaluation> coTrajEvals = SelectionValidation.SelectionValid(validation, trajectories, "trajectories");

            // Unlike the distance overload, there is no zero-distance shortcut, so a command info
            // is always prepared here.
            info = info ?? UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            bool succeeded = false;
            try
            {

                List<OblaLio.INominalFace> faces = System.Linq.Enumerable.ToList(coTargetEvals.Filter<OblaLio.INominalFace>());
                List<OblaLio.Sketch.ISketchCurve> otherTargets = System.Linq.Enumerable.ToList(coTargetEvals.Filter<ISketchCurve>());
                List<OblaLio.INominalEdge> edges = System.Linq.Enumerable.ToList(coTargetEvals.Filter<OblaLio.INominalEdge>());

                // The same rule applies here: at least one face, curve or edge must remain after
                // filtering.
                if (!faces.Any() && !otherTargets.Any() && !edges.Any())
                    throw new ArgumentException("No target selected");
                
                List<ISegment> coTrajectories = System.Linq.Enumerable.ToList(coTrajEvals.Filter<ISegment>());

                SweepFaceCommandOptions sweepCmdOption = new SweepFaceCommandOptions((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString()), options.SweepNormalTrajectory, options.KeepMirror, options.KeepLayoutSurfaces, false, options.KeepCompositeFaceRelationships);
                // No distance is passed, so this uses the initializer constructor without a
                // distance argument.
                succeeded = new SweepFacesCommandInitializer(UserInterface.InteractionWindow.ActiveWindow.RootContext, faces.Cast<OblaLio.IEvaluation>().ToList(), coTrajectories.Cast<OblaLio.IEvaluation>().ToList(), sweepCmdOption, new OblaLio.Commands.PullResults(), otherTargets.Cast<OblaLio.IEvaluation>().ToList(), edges.Cast<OblaLio.IEvaluation>().ToList(), info).Execute();                

            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // As in the other overload, only a directly wrapped ArgumentException is rethrown;
                // anything else leaves succeeded false.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }
            
            // A failed run still returns the info alongside the false flag.
            return new CommandResults.SweepCommandResult(succeeded, info);
        }
    }
}
