/*
 * Scripting entry point that sweeps faces, sketch curves and edges along trajectory segments, with
 * or without an explicit distance. Both overloads walk the selection into three target lists and
 * the trajectories into segments. They convert the scripting options to the internal
 * SweepFaceCommandOptions and run SweepFacesCommandInitializer against the active window's root
 * context. ArgumentExceptions reach the caller, either directly or unwrapped from another
 * exception's inner exception; any other exception is swallowed and reported as an unsuccessful
 * result.
 */
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Linq;
using Sc = OblaLio.Api.V17.Scripting;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptGeneratorType(typeof(SweepFacesCommandInitializer))]
    public class SweepFaces
    {
        /// <summary>
        /// The private constructor means the class is used only through its static Execute methods.
        /// </summary>
        private SweepFaces() { }

        [ScriptGeneratorMethodId(1)]
        public static SweepFacesCommandResult Execute(Sc.Selection.ISelection selection, Sc.Selection.ISelection trajectories, double distance, CommandOptions.SweepFaceCommandOptions options, ICommandInfo info = null)
        {
            // A zero distance, compared within Accuracy's tolerance, counts as a no-op: success is
            // returned with a null info, the selection is not checked and no temporary info is
            // created.
            if (Accuracy.EqualDoubles(distance, 0))
                return new SweepFacesCommandResult(true, null);

            // just before executing, get a temp info if needed
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // This stays false when a non-argument exception is caught, so the result reports
            // failure instead of throwing.
            bool success = false;
            try
            {
                // Each filter calls selection.GetEvaluations() again and walks the result, picking
                // out faces, sketch curves and edges separately.
                var targetFaces = Walk.Filter<OblaLio.INominalFace>(selection.GetEvaluations()).ToList();
                var targetSketches = Walk.Filter<ISketchCurve>(selection.GetEvaluations()).ToList();
                var targetEdges = Walk.Filter<OblaLio.INominalEdge>(selection.GetEvaluations()).ToList();

                // The call throws only when all three lists are empty, so one kind of target is
                // enough.
                if (!targetFaces.Any() && !targetSketches.Any() && !targetEdges.Any())
                    throw new ArgumentException("No target selected");

                var targetTrajectories = Walk.Filter<OblaLio.ISegment>(trajectories.GetEvaluations()).ToList();
                // The extrude type crosses from the scripting enum to the internal enum by name,
                // using ToString and Enum.Parse. Both enums must keep matching member names, or
                // Enum.Parse throws an ArgumentException that is rethrown below. The fifth flag is
                // always false.
                OblaLio.Commands.SweepFaceCommandOptions options1 = new OblaLio.Commands.SweepFaceCommandOptions((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString()),
                    options.SweepNormalTrajectory, options.KeepMirror, options.KeepLayoutSurfaces, false, options.KeepCompositeFaceRelationships);

                // The typed lists are cast to IEvaluation lists, and a fresh PullResults is passed
                // on every call.
                success = new SweepFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                         targetFaces.ToList().Cast<OblaLio.IEvaluation>().ToList(), targetTrajectories.ToList().Cast<OblaLio.IEvaluation>().ToList(), distance, options1, new PullResults(), targetSketches.ToList().Cast<OblaLio.IEvaluation>().ToList(), targetEdges.ToList().Cast<OblaLio.IEvaluation>().ToList(), info)
                         .Execute();
            }
            catch (ArgumentException)
            {
                // A bare throw rethrows argument errors, including "No target selected", with
                // their original stack trace.
                throw;
            }
            catch (Exception ex)
            {
                // When another exception wraps an ArgumentException, the inner one is thrown so
                // callers see the argument error itself. Any other exception falls through, and
                // success stays false.
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SweepFacesCommandResult(success, info);
        }

        /// <summary>
        /// Unlike the distance overload, this one has no zero shortcut and takes the temporary info
        /// before validating the selection, so an empty selection still creates a temp info before
        /// throwing.
        /// </summary>
        [ScriptGeneratorMethodId(2)]
        public static SweepFacesCommandResult Execute(Sc.Selection.ISelection selection, Sc.Selection.ISelection trajectories, CommandOptions.SweepFaceCommandOptions options, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            bool success = false;
            try
            {
                // get the selected evaluations and walk them to gather the individual target faces
                var targetFaces = Walk.Filter<OblaLio.INominalFace>(selection.GetEvaluations()).ToList();
                var targetSketches = Walk.Filter<ISketchCurve>(selection.GetEvaluations()).ToList();
                var targetEdges = Walk.Filter<OblaLio.INominalEdge>(selection.GetEvaluations()).ToList();

                if (!targetFaces.Any() && !targetSketches.Any() && !targetEdges.Any())
                    throw new System.ArgumentException("No target selected");

                var targetTrajectories = Walk.Filter<OblaLio.ISegment>(trajectories.GetEvaluations()).ToList();
                OblaLio.Commands.SweepFaceCommandOptions options1 = new OblaLio.Commands.SweepFaceCommandOptions((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString()),
                    options.SweepNormalTrajectory, options.KeepMirror, options.KeepLayoutSurfaces, false, options.KeepCompositeFaceRelationships);
                // Same initializer as above, but without the distance argument.
                success = new SweepFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                         targetFaces.ToList().Cast<OblaLio.IEvaluation>().ToList(), targetTrajectories.ToList().Cast<OblaLio.IEvaluation>().ToList(), options1, new PullResults(), targetSketches.ToList().Cast<OblaLio.IEvaluation>().ToList(), targetEdges.ToList().Cast<OblaLio.IEvaluation>().ToList(), info)
                         .Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                {
                    throw ex.InnerException;
                }
            }

            return new SweepFacesCommandResult(success, info);
        }
    }
}
