using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting.Attributes;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Linq;
using OblaLio.Collections;



namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Provides commands for the revolve command. Camel case naming related to globally used terms.
    /// </summary>
    [Scripting("CommandRevolveHelixEdgesAndSketch", Exposure = Exposure.Internal)]
    public class RevolveHelixEdgesAndSketch
    {
        /// <summary>
        /// The private constructor keeps this a static holder of script entry points.
        /// </summary>
        private RevolveHelixEdgesAndSketch()
        { }

        #region Api methods
        /// <summary>
        /// This command revolves edges on a line and creates a helix body.
        /// A revolve around the axis of revolution and a sweep or extrude along the axis of
        /// revolution create the helix body.  The taper angle affects the amount the edges
        /// are swept or extruded.
        /// </summary>
        /// <param name="selTargets">The edge(s) or sketch(e) to revolve</param>
        /// <param name="revolveAxis">The axis to revolve around.</param>
        /// <param name="height">The length along the axis of revolution.</param>
        /// <param name="pitch">The distance the helical body moves for each revolution about the axis</param>
        /// <param name="taperAngle">The angle the edges are swept along or extruded along the axis. 0 radians is an extrude</param>
        /// <param name="rightHanded">	If true, angle to revolve edges is positive; otherwise, set to negative.</param>
        /// <param name="bothSides">If true, the edges are revolved and swept symmetrically in the plus and minus directions</param>
        /// <param name="info">The command info.</param>
        /// <returns>Revolved body.</returns>
        public static RevolveEdgesResult Execute(ISelection selTargets, OblaLio.Api.V17.Geometry.Line revolveAxis, double height, 
            double pitch, double taperAngle, bool rightHanded, bool bothSides, ICommandInfo info = null)
        {
            bool bResult = false;

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            try
            {
                var edges = selTargets.GetEvaluations().Filter<INominalEdge>().Cast<IEvaluation>().ToList();
                var sketches = selTargets.GetEvaluations().Filter<ISketchCurve>().Cast<IEvaluation>().ToList();

                if (!sketches.Any() && !edges.Any())
                {
                    throw new ArgumentException("No target selected");
                }

                // The angle is fixed at pi and symmetry is off; the helix shape comes from height,
                // pitch, taper and handedness.
                double angle = Math.PI;

                // The helix is always built with Add, as the interactive helix tool builds it.
                CommandInitializer commandInitializer =
                    new RevolveHelixEdgesAndSketchCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow, 
                                                                ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext, 
                                                                edges, sketches, 
                                                                Line.Unwrap("line", revolveAxis), angle, false /*symmetric*/,
                                                                height, pitch, taperAngle, rightHanded, bothSides, 
                                                                new PullResults(),
                                                                OblaLio.Commands.ExtrudeType.Add, info);

                bResult = commandInitializer.Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors, including an empty selection, reach the caller unchanged.
                throw;
            }
            catch (Exception e)
            {
                // Argument errors wrapped by the command are unwrapped and rethrown, which resets
                // their stack trace. Any other exception is swallowed, and the call returns false.
                if(e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
            }

            return new RevolveEdgesResult(bResult, info);
        }


        #endregion
    }
}
