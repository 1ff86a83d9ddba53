/*
 * Provides two Execute overloads that script a sweep of faces, sketch curves or edges along
 * trajectory segments; one takes an explicit distance and the other does not. Both validate the
 * target and trajectory selections by parameter name against their own attributes, split the
 * targets by kind and translate the scripting options into SweepFaceCommandOptions. They then run
 * a SweepFacesCommandInitializer on the active window's root context. A command info is created
 * when the caller passes none, so the returned SweepCommandResult can carry it. ArgumentExceptions
 * reach the caller, including ones found as the inner exception of another exception.
 */
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Reflection;
using S = OblaLio.Sketch;
using SG = OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using ExtrudeType = OblaLio.Commands.ExtrudeType;
    /// <unsafe/>
    [ScriptGeneratorType(typeof(SweepFacesCommandInitializer))]
    public class Sweep
    {
        // This class is never instantiated ... it is provided as a namespace for scripting methods
        // Allowing us to have Command.Method() rather than Commands_Method() in our Scripting methods
        // All the methods here are static - so they are effectively extension methods in their own namespace.
        private Sweep()
        { }
        /// <summary>
        /// Pulls faces along a trajectory.
        /// </summary>
        /// <param name="selection">Selected Faces.</param>
        /// <param name="trajectories">Selected Trajectory.</param>
        /// <param name="distance">Distance to pull.</param>
        /// <param name="options">The options used to execute the command.</param>
        /// <param name="info">Command info.</param>
        /// <returns>Returns OblaLio.Api.V23.Scripting.Commands.CommandResults.SweepCommandResult</returns>
        /// <task>SelectionTest</task>
        [ScriptGeneratorMethodId(1)]
        [SelectionValidationAttribute2(
            "SweepFaces",
            "selection",
            SelectionType.Faces | SelectionType.CurvesAndEdges,
            0,
            ValidationComparer.Equals,
            "ScriptSelection",
            null,
            "ScriptFaceCurveEdgeSelectionError"
        )]
        [SelectionValidationAttribute2(
            "SweepFaces",
            "trajectories",
            SelectionType.CurvesAndEdges,
            0,
            ValidationComparer.Equals,
            "ScriptSecondarySelection",
            null,
            "ScriptCurveEdgeSelectionError"
        )]
        [ValueParameter("distance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptDistance", null)]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static SweepCommandResult Execute(ISelection selection, ISelection trajectories, double distance, SweepCommandOptions options, ICommandInfo info = null)
        {
            // The attribute list holds both the "selection" and "trajectories" rules, and the
            // parameter name passed to each SelectionValid call decides which rule applies.
            var selectionFilter = (MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList();
            // Both selections are validated before the zero-distance check, so an invalid
            // selection is still reported when the distance is zero.
            var selectionObjects = SelectionValidation.SelectionValid(selectionFilter, selection, "selection");
            var trajectoriesObjects = SelectionValidation.SelectionValid(selectionFilter, trajectories, "trajectories");

            // The early exit returns success with a null info, because it comes before the
            // temporary command info is created.
            if (Accuracy.EqualDoubles(distance, 0))
            {
                //lets not attempt a sweep faces if distance is 0
                return new SweepCommandResult(true, null);
            }

            // When the caller supplies no info, a temporary one comes from the session's script
            // object manager. The as-cast leaves info null if the created object does not
            // implement ICommandInfo.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Stays false unless the initializer's Execute completes, which is the value returned
            // when a non-argument exception is caught below.
            bool result = false;
            try
            {
                // The three lists come from the same validated selection, split by type, and are
                // passed to the initializer as separate arguments.
                var faces = selectionObjects.Filter<INominalFace>().ToList();
                var curves = selectionObjects.Filter<S.ISketchCurve>().ToList();
                var edges = selectionObjects.Filter<INominalEdge>().ToList();

                // The check only requires one of the three kinds, so a selection of edges alone is
                // accepted.
                if (!faces.Any() && !curves.Any() && !edges.Any())
                {
                    throw new ArgumentException("No target selected");
                }

                // Only objects that are ISegment are kept as trajectories, and this list may be
                // empty.
                var segments = trajectoriesObjects.Filter<ISegment>().ToList();

                // Enum.Parse maps the scripting ExtrudeType to the command ExtrudeType by member
                // name. A name missing from the command enum raises an ArgumentException, which
                // the catch below rethrows. The fifth constructor argument is always false here.
                SweepFaceCommandOptions commandOptions = new SweepFaceCommandOptions(
                    (ExtrudeType)Enum.Parse(typeof(ExtrudeType), options.ExtrudeType.ToString()),
                    options.SweepNormalTrajectory,
                    options.KeepMirror,
                    options.KeepLayoutSurfaces,
                    false,
                    options.KeepCompositeFaceRelationships
                );

                // Every list is cast to IEvaluation to fit the initializer's signature. A fresh
                // PullResults instance is created for each call.
                result = new SweepFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                    faces.Cast<IEvaluation>().ToList(),
                    segments.Cast<IEvaluation>().ToList(),
                    distance,
                    commandOptions,
                    new PullResults(),
                    curves.Cast<IEvaluation>().ToList(),
                    edges.Cast<IEvaluation>().ToList(),
                    info).Execute();
            }
            catch (ArgumentException)
            {
                // Rethrown with its original stack, so argument errors from validation, the target
                // check or Enum.Parse reach the script unchanged.
                throw;
            }
            catch (Exception ex)
            {
                // Only an ArgumentException found as the inner exception is raised again. Any
                // other exception ends here, and the method returns with result still false.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }
            // The info returned is the one passed in or the temporary one created above.
            return new SweepCommandResult(result, info);
        }

        /// <summary>
        /// Pulls faces along a trajectory.
        /// </summary>
        /// <param name="selection">Selected Faces.</param>
        /// <param name="trajectories">Selected Trajectory.</param>
        /// <param name="options">The options used to execute the command.</param>
        /// <param name="info">Command info.</param>
        /// <returns>Returns OblaLio.Api.V23.Scripting.Commands.CommandResults.SweepCommandResult</returns>
        /// <task>Sweep</task>
        [ScriptGeneratorMethodId(2)]
        [SelectionValidationAttribute2(
            "SweepFaces",
            "selection",
            SelectionType.Faces | SelectionType.CurvesAndEdges,
            0,
            ValidationComparer.Equals,
            "ScriptSelection",
            null,
            "ScriptFaceCurveEdgeSelectionError"
        )]
        [SelectionValidationAttribute2(
            "SweepFaces",
            "trajectories",
            SelectionType.CurvesAndEdges,
            0,
            ValidationComparer.Equals,
            "ScriptSecondarySelection",
            null,
            "ScriptCurveEdgeSelectionError"
        )]
        [LocalizedParameter("options", "ScriptOptions", null)]
        public static SweepCommandResult Execute(ISelection selection, ISelection trajectories, SweepCommandOptions options, ICommandInfo info = null)
        {
            // Same attribute lookup as the distance overload, read from this overload's own
            // attributes.
            var selectionFilter = (MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>()).ToList();
            var selectionObjects = SelectionValidation.SelectionValid(selectionFilter, selection, "selection");
            var trajectoriesObjects = SelectionValidation.SelectionValid(selectionFilter, trajectories, "trajectories");

            // This overload has no zero-distance early exit, so info is always created when none
            // is given.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            bool result = false;
            try
            {
                var faces = selectionObjects.Filter<INominalFace>().ToList();
                var curves = selectionObjects.Filter<S.ISketchCurve>().ToList();
                var edges = selectionObjects.Filter<INominalEdge>().ToList();

                if (!faces.Any() && !curves.Any() && !edges.Any())
                {
                    throw new ArgumentException("No target selected");
                }

                var segments = trajectoriesObjects.Filter<ISegment>().ToList();

                SweepFaceCommandOptions commandOptions = new SweepFaceCommandOptions(
                    (ExtrudeType)Enum.Parse(typeof(ExtrudeType), options.ExtrudeType.ToString()),
                    options.SweepNormalTrajectory,
                    options.KeepMirror,
                    options.KeepLayoutSurfaces,
                    false,
                    options.KeepCompositeFaceRelationships
                );

                // Same arguments as the distance overload minus the distance, which selects the
                // initializer constructor that takes no distance.
                result = new SweepFacesCommandInitializer(((IHasRootContext)InteractionWindow.ActiveWindow).RootContext,
                    faces.Cast<IEvaluation>().ToList(),
                    segments.Cast<IEvaluation>().ToList(),
                    commandOptions,
                    new PullResults(),
                    curves.Cast<IEvaluation>().ToList(),
                    edges.Cast<IEvaluation>().ToList(),
                    info).Execute();
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Same handling as the distance overload: a wrapped ArgumentException is rethrown
                // and every other exception leaves result false.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
            }
            // Returns the execution outcome together with the info used for the command.
            return new SweepCommandResult(result, info);
        }
    }
}
