/*
 * Sweeps the selected faces, sketch curves or edges along the segments picked as paths. It
 * converts the scripting options into the host's sweep options and runs a sweep initializer,
 * reporting its bool as a CommandResult. An ArgumentException reaches the caller, directly or
 * unwrapped from another exception's InnerException. Other failures are swallowed and reported as
 * not executed.
 */
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using System;
using System.Linq;
using SCommands = OblaLio.Commands;
using SSketch = OblaLio.Sketch;
using SUserInterface = OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class SweepFaces
    {
        private SweepFaces()
        { }

        public static CommandResult Execute(ISelection selTargets, ISelection paths,
                                            double distance, SweepFaceCommandOptions options)
        {
            var executed = false;
            try
            {
                // get the selection
                var faces = SelectionMethods.GetEvaluations(selTargets).Filter<INominalFace>().ToList();
                // The target selection is queried separately for each of the three kinds.
                var sketchcurve = SelectionMethods.GetEvaluations(selTargets).Filter<SSketch.ISketchCurve>().ToList();
                var edges = SelectionMethods.GetEvaluations(selTargets).Filter<INominalEdge>().ToList();
                // Any one of the three kinds is enough. The paths are not checked here, so an
                // empty segment list is passed on to the initializer.
                if (!faces.Any() && !sketchcurve.Any() && !edges.Any())
                    throw new ArgumentException("No target selected");

                // get the path
                var segmentpaths = SelectionMethods.GetEvaluations(paths).Filter<ISegment>().ToList();

                // The extrude type is mapped to the host enum by member name through Enum.Parse.
                // The fifth option is fixed at false; the rest come from the caller's options.
                var scApiOptions = new SCommands.SweepFaceCommandOptions((OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), options.ExtrudeType.ToString()), 
                                                                              options.SweepNormalTrajectory, options.KeepMirror, options.KeepLayoutSurfaces, false, options.KeepCompositeFaceRelationships);

                var sweepCommand = new SCommands.SweepFacesCommandInitializer(SUserInterface.InteractionWindow.ActiveWindow.RootContext,
                                                                faces.Cast<IEvaluation>().ToList(), segmentpaths.Cast<IEvaluation>().ToList(), distance, 
                                                                scApiOptions, new SCommands.PullResults(),
                                                                sketchcurve.Cast<IEvaluation>().ToList(), edges.Cast<IEvaluation>().ToList());

                // executed changes only if Execute returns, so it is still false when an exception
                // escapes the try.
                executed = sweepCommand.Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception dex)
            {
                // Only an ArgumentException wrapped as the inner exception is rethrown; any other
                // failure falls through and returns false.
                var ex = dex.InnerException as ArgumentException;
                if (ex != null)
                    throw ex;
            }

            return new CommandResult(executed);
        }
    }
}
