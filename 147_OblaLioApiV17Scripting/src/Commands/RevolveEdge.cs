using System;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting.Attributes;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Sketch;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Provides commands for the revolve command.
    /// </summary>
    [Scripting("CommandRevolveEdge", Exposure = Exposure.Internal)]
    public class RevolveEdge
    {
        /// <summary>
        /// The private constructor keeps this a static holder of script entry points.
        /// </summary>
        private RevolveEdge()
        { }

        #region Api methods
        /// <summary>
        /// This command creates a revolved surface by revolving edges using the line selected for the
        /// axis of the revolve.  The revolve angle controls the amount the edges and sketches are revolved.
        /// </summary>
        /// <param name="selectObject">The set of edge(s) or 2D shape(s) to revolve.</param>
        /// <param name="revolveAxis">The line that is the axis of revolution.</param>
        /// <param name="angle">The angle to revolve, in radians.</param>
        /// <param name="symmetric">Option to perform a symmetric revolve.
        /// A symmetric revolve creates a revolved surface above and below the sketch plane.</param>
        /// <param name="extrudeType">Type of command to perform.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Revolved body.</returns>
        [Interaction(GroupName = "GeometryCommands", FriendlyName = "Revolve Edges")]
        public static RevolveEdgesResult Execute(ISelection selectObject, Line revolveAxis, double angle, bool symmetric, CommandOptions.ExtrudeType extrudeType, ICommandInfo info = null)
        {
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Edges and sketch curves are collected separately; other selected entities are
            // ignored.
            var edges = selectObject.GetEvaluations().Filter<INominalEdge>().Cast<IEvaluation>().ToList();
            var sketches = selectObject.GetEvaluations().Filter<ISketchCurve>().Cast<IEvaluation>().ToList();

            // At least one edge or sketch curve is required; an empty selection throws instead of
            // returning a failed result.
            if (!sketches.Any() && !edges.Any())
            {
                throw new ArgumentException("No target selected");
            }

            PullResults pullResults = new PullResults();

            var type = ExtrudeTypeHelper.GetInternal(extrudeType);
            // The extrude type is converted to the internal enum and then passed through a
            // same-type conversion before reaching the command.
            CommandInitializer commandInitializer = new RevolveEdgesAndSketchCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, edges, sketches, Line.Unwrap("line", revolveAxis), angle, symmetric, pullResults, ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, OblaLio.Commands.ExtrudeType>(type), info);
            bool bSucceededInDo = commandInitializer.Execute();

            return new RevolveEdgesResult(bSucceededInDo, info);
        }

        /// <summary>
        /// This command creates a revolved surface by revolving edges using the line selected for the
        /// axis of the revolve.  The revolve angle controls the amount the edges and sketches are revolved.
        /// </summary>
        /// <param name="selectObject">The set of edge(s) or 2D shape(s) to revolve.</param>
        /// <param name="revolveAxis">The line that is the axis of revolution.</param>
        /// <param name="upToEntity">Revolves up to this geometry. Currently supported are the following entity types: face, facetshape, plane.</param>
        /// <param name="extrudeType">Type of command to perform.</param>
        /// <param name="info">The command info.</param>
        /// <returns>Revolved body.</returns>
        public static RevolveEdgesResult Execute(ISelection selectObject, Line revolveAxis, ISelection upToEntity, CommandOptions.ExtrudeType extrudeType, ICommandInfo info = null)
        {
            // Temporary command info is created up front, so every return carries a non-null info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            var edges = selectObject.GetEvaluations().Filter<INominalEdge>().Cast<IEvaluation>().ToList();
            var sketches = selectObject.GetEvaluations().Filter<ISketchCurve>().Cast<IEvaluation>().ToList();

            if (!sketches.Any() && !edges.Any())
            {
                throw new ArgumentException("No target selected");
            }

            // Only the first up-to entity is used; any others are ignored.
            var upToEntities = upToEntity.GetEvaluations().Filter<IEvaluation>().ToList();
            if (!upToEntities.Any())
            {
                // This check is about the up-to selection, although its message mentions edges.
                throw new ArgumentException("No edges selected");
            }
            PullResults pullResults = new PullResults();

            var type = ExtrudeTypeHelper.GetInternal(extrudeType);
            // Unlike the angle overload, the internal extrude type is passed directly, and the
            // command takes no angle or symmetry flag.
            CommandInitializer commandInitializer = new RotateEdgesUpToCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, edges, sketches, new SelectionPoint(upToEntities.First()), Line.Unwrap("line", revolveAxis), pullResults, type, info);
            bool bSucceededInDo = commandInitializer.Execute();

            return new RevolveEdgesResult(bSucceededInDo, info);
        }
        #endregion
    }
}
