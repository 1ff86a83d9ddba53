using OblaLio.Api.V16.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;

    /// <summary>
    /// Static entry points that scripts call to revolve edges and sketch curves. Every overload
    /// throws ArgumentException when the selection holds neither nominal edges nor sketch curves.
    /// </summary>
    public class RevolveEdge
    {
        /// <summary>
        /// This constructor is private as users should not be instantiating this class.
        /// </summary>
        private RevolveEdge()
        {
        }

        /// <summary>
        /// Revolves selected edges around a line.
        /// </summary>
        /// <param name="selectObject">Edges to be revolved.</param>
        /// <param name="revolveAxis">Axis of revolution.</param>
        /// <param name="angle">Revolve angle.</param>
        /// <param name="symmetric">Determines if edges are revolved symmetrically.</param>
        /// <param name="extrudeType"> Extrude type</param>
        /// <returns>true if revolve was executed.</returns>
        public static CommandResult Execute(
            ISelection selectObject, 
            Line revolveAxis, 
            double angle,
            bool symmetric,
            CommandOptions.ExtrudeType extrudeType
            )
        {
            // The selection is resolved once, then split by type. Any evaluation that is neither
            // an edge nor a sketch curve is silently dropped.
            var selEvaluations = SelectionMethods.GetEvaluations(selectObject);
            List<INominalEdge> selTargetsNominalEdges = System.Linq.Enumerable.ToList(selEvaluations.Filter<INominalEdge>());
            List<ISketchCurve> selTargetsSketchCurves = System.Linq.Enumerable.ToList(selEvaluations.Filter<ISketchCurve>());


            // The command runs if either list is non-empty, so a mix of edges and curves, or only
            // one kind, is accepted.
            if (!selTargetsSketchCurves.Any()
                && !selTargetsNominalEdges.Any())
            {
                throw new ArgumentException("No target selected");
            }

            // Local convert
            var localExtrudeType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(extrudeType);
            // The command is built against the root context of the active window, so a window must
            // be open when a script calls this.
            var rotateEdgesAndSketch = new OblaLio.Commands.RevolveEdgesAndSketchCommand(
                InteractionWindow.ActiveWindow.RootContext,
                selTargetsNominalEdges,
                selTargetsSketchCurves,
                OblaLio.Api.V16.Geometry.Line.Unwrap("line", revolveAxis),
                angle, 
                symmetric,
                new PullResults(),
                ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, OblaLio.Commands.ExtrudeType>(localExtrudeType)
                );
            // The outcome of the session's command execution is passed straight back. A failed
            // revolve yields a false result instead of an exception.
            bool result =
                Session.Current.ExecuteCommand(
                    rotateEdgesAndSketch);
            return new CommandResult(result);
        }

        /// <summary>
        /// Revolves selected edges around a line to up to a selected entity.
        /// </summary>
        /// <param name="selectObject">Edges to be revolved.</param>
        /// <param name="revolveAxis">Axis of revolution.</param>
        /// <param name="upToEntity">Entity that edges will be revolved up to.</param>
        /// <param name="extrudeType"> Extrude type</param>
        /// <returns>true if revolve was executed.</returns>
        public static CommandResult Execute(
            ISelection selectObject,
            Line revolveAxis,
            ISelection upToEntity,
            CommandOptions.ExtrudeType extrudeType
        )
        {
            var selEvaluations = SelectionMethods.GetEvaluations(selectObject);
            List<INominalEdge> selTargetsNominalEdges = System.Linq.Enumerable.ToList(selEvaluations.Filter<INominalEdge>());
            List<ISketchCurve> selTargetsSketchCurves = System.Linq.Enumerable.ToList(selEvaluations.Filter<ISketchCurve>());

            if (!selTargetsSketchCurves.Any()
                && !selTargetsNominalEdges.Any())
            {
                throw new ArgumentException("No target selected");
            }

            // Only the first evaluation of the up-to selection is used as the target. Any further
            // ones are ignored.
            var selUpToEntityEvaluations = SelectionMethods.GetEvaluations(upToEntity);
            List<IEvaluation> evaluationsForEntity = System.Linq.Enumerable.ToList(selUpToEntityEvaluations.Filter<IEvaluation>());
            // An up-to selection that resolves to nothing is rejected before any command is built.
            if (!evaluationsForEntity.Any())
            {
                throw new ArgumentException("No edges selected");
            }

            // Local convert
            var localExtrudeType = ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(extrudeType);
            // This overload has no angle or symmetric flag because the sweep extent comes from the
            // target entity.
            var rotateEdgesAndSketch = new OblaLio.Commands.RotateEdgesUpToCommand(
                InteractionWindow.ActiveWindow.RootContext,
                selTargetsNominalEdges,
                selTargetsSketchCurves,
                new SelectionPoint(evaluationsForEntity.First(), null), // Derived from the evaluation
                OblaLio.Api.V16.Geometry.Line.Unwrap("line", revolveAxis),
                new PullResults(),
                localExtrudeType
            );
            bool result =
                Session.Current.ExecuteCommand(
                    rotateEdgesAndSketch);
            return new CommandResult(result);
        }
    }
}
