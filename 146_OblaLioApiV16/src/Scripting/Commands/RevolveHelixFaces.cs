/*
 * Builds a helical revolve from the selected faces and edges, along with every other selected
 * object, using the given axis, direction, height, pitch, taper, handedness and both-sides flag.
 * It then runs the command through an initializer and reports that initializer's bool as a
 * CommandResult. An ArgumentException reaches the caller, either directly or unwrapped from
 * another exception's InnerException. Any other failure is swallowed, and the result reports not
 * executed.
 */
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using GeometryCommandOptions = OblaLio.Commands.GeometryCommandOptions;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class RevolveHelixFaces
    {
        private RevolveHelixFaces()
        { }

        public static CommandResult Execute(ISelection selTargets, Line revolveAxis, Direction direction, double height, double pitch, double taperAngle,
            bool rightHanded, bool bothSides, RevolveFaceOptions options)
        {
            var executed = false;
            try
            {
                // get the selection
                var faces = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selTargets).Filter<INominalFace>());
                var edges = System.Linq.Enumerable.ToList(SelectionMethods.GetEvaluations(selTargets).Filter<INominalEdge>());
                // Either faces or edges alone is enough to proceed.
                if (!faces.Any() && !edges.Any())
                    throw new ArgumentException("No target selected");

                // collect objects colocated with the inputs
                ICollection<IEvaluation> selPassengers = new Collection<IEvaluation>();
                // The passengers start as the whole selection and then lose every selected face
                // and edge, so only other kinds remain. For example, two faces, one edge and one
                // datum leave just the datum.
                CollectionHelper.AddUnique(selPassengers, SelectionMethods.GetEvaluations(selTargets));
                faces.ForEach(selFace => selPassengers.Remove(selFace));
                edges.ForEach(selEdge => selPassengers.Remove(selEdge));

                // The conversion uses ScriptingHelper.ConvertEnum here instead of parsing the
                // member name.
                OblaLio.Commands.ExtrudeType scApiExtrudeType =
                    ScriptingHelper.ConvertEnum<OblaLio.Commands.ExtrudeType, CommandOptions.ExtrudeType>(options.ExtrudeType);

                // instantiate the command
                var pullOptions = new GeometryCommandOptions(options.KeepMirror, options.KeepLayoutSurfaces, true, options.KeepCompositeFaceRelationships);
                var helixCommand = new RevolveHelixFacesCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                                       faces.Cast<IEvaluation>().ToList(), edges.Cast<IEvaluation>().ToList(), selPassengers,
                           revolveAxis.Unwrap("line"), direction.Unwrap("direction"), height, pitch, taperAngle, rightHanded, bothSides,
                           scApiExtrudeType, pullOptions);
                // executed changes only if Execute returns, so it is still false whenever an
                // exception escapes the try.
                executed = helixCommand.Execute();
            }
            catch (ArgumentException)
            {
                // Argument errors, including the empty-selection check above, pass through with
                // their stack intact.
                throw;
            }
            catch (Exception dex)
            {
                // An inner ArgumentException is rethrown on its own. Any other exception is
                // dropped, and the method returns a result built from executed, which is false.
                var ex = dex.InnerException as ArgumentException;
                if (ex != null)
                    throw ex;
            }

            return new CommandResult(executed);
        }
    }
}
