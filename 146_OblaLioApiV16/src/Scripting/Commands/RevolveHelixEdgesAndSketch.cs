/*
 * Wraps the helix revolve command for scripting by splitting the selection into nominal edges and
 * sketch curves, building a RevolveHelixEdgesAndSketchCommand on the active window's root context
 * and running it through the current session. An ArgumentException, whether thrown directly or
 * wrapped as an inner exception, reaches the caller; any other exception is swallowed and reported
 * as a false result.
 */
using System;
using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class RevolveHelixEdgesAndSketch
    {
        /// <summary>
        /// This constructor is private as users should not be instantiating this class.
        /// </summary>
        private RevolveHelixEdgesAndSketch()
        {
        }

        public static CommandResult Execute(
            ISelection selTargets                 ,
            Geometry.Line revolveAxis,
            double height,
            double pitch,
            double taperAngle,
            bool rightHanded,
            bool bothSides)
        {
            // Starts false so that a swallowed exception still yields a CommandResult of false.
            bool result = false;
            try
            {
                var selEvaluations = SelectionMethods.GetEvaluations(selTargets);
                var selTargetsNominalEdges = selEvaluations.Filter<INominalEdge>().ToList();
                var selTargetsSketchCurves = selEvaluations.Filter<ISketchCurve>().ToList();

                // Throws only when both lists are empty, so edges alone or curves alone are enough
                // to proceed.
                if (!selTargetsSketchCurves.Any() && !selTargetsNominalEdges.Any())
                {
                    throw new ArgumentException("No target selected");
                }

                var command = new RevolveHelixEdgesAndSketchCommand(
                    InteractionWindow.ActiveWindow.RootContext,
                    selTargetsNominalEdges,
                    selTargetsSketchCurves,
                    Geometry.Line.Unwrap("line", revolveAxis),
                    height, pitch, taperAngle,
                    rightHanded, bothSides,
                    new PullResults()
                );
                result = Session.Current.ExecuteCommand(command);
            }
            // This command intentionally throws exceptions as part of its flow
            // Need to bypass this for script execution
            catch (ArgumentException)
            {
                // Without this clause the general handler below would swallow a direct
                // ArgumentException, since its inner exception is usually not an
                // ArgumentException.
                throw;
            }
            catch (Exception e)
            {
                    if (e.InnerException is ArgumentException)
                    {
                        throw e.InnerException;
                    }
            }
            return new CommandResult(result);
        }
    }
}
