using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The API method for creating a round.
    /// </summary>
    [ScriptGeneratorType(typeof(ConstantFilletCommandInitializer))]
    public class ConstantRound
    {
        /// <summary>
        /// Static-only command class; the constructor stays private so it cannot be instantiated.
        /// </summary>
        private ConstantRound()
        {
        }

        /// <summary>
        /// What to call when Executing a script setting different options that on how the round is created
        /// </summary>
        /// <remarks>
        /// Syncronous API call
        /// </remarks>
        /// <param name="selection">The selection consiting of edges and faces</param>
        /// <param name="radius">The radius of the fillet</param>
        /// <param name="options">The round options as an object, CommandOptions.ConstantRoundOptions</param>
        /// <param name="info">The commandInfo that later can be track and get the guid of</param>
        public static ConstantRoundResult Execute(ISelection selection, double radius, ConstantRoundOptions options, ICommandInfo info = null)
        {
            // CAE-3721 - don't error during script generation
            if (radius <= 0.0 || OblaLio.Api.V16.Geometry.Accuracy.EqualLengths(radius, 0.0))
            {
                // A zero or negative radius, or one equal to zero within length accuracy, returns
                // success without changing the model. This lets script generation run without
                // raising an error.
                return new ConstantRoundResult(true, null, null);
            }

            // The fourth option is always true here and is not exposed through
            // ConstantRoundOptions.
            ModificationOptions modificationOptions = new ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            // Every evaluation is passed through, edges as well as faces, despite the wording of
            // the error message below.
            ICollection<IEvaluation> evals = SelectionMethods.GetEvaluations(selection);
            if (!evals.Any<OblaLio.IEvaluation>())
                throw new ArgumentException("No faces selected");

            ConstantFilletCommandInitializer commandInitializer = new ConstantFilletCommandInitializer(InteractionWindow.ActiveWindow, evals.Select<IEvaluation, SelectionPoint>(eval => new SelectionPoint(eval)).ToList<SelectionPoint>(), modificationOptions, false, info);
                        
            // The radius is applied to the initializer before Execute runs.
            commandInitializer.Update(radius);

            // When AddedItems is null, the face and edge lists in the result are null rather than
            // empty.
            return new ConstantRoundResult(
                commandInitializer.Execute(),
                commandInitializer.AddedItems == null ? null : commandInitializer.AddedItems.OfType<OblaLio.INominalFace>().ToList(),
                commandInitializer.AddedItems == null ? null : commandInitializer.AddedItems.OfType<OblaLio.INominalEdge>().ToList()
                );
        }

        /// <summary>
        /// Executes a script with the specified radius and options with a symbol as a result. Do not printout the selectObject into a file as it creates a long selectstring.
        /// </summary>
        /// <param name="selectObject">Selection object</param>
        /// <param name="roundRadius">Radius of round</param>
        /// <param name="commandInfo">Command info object</param>
        /// <returned>Command result</returned>
        public static ConstantRoundResult Execute(ISelection selectObject, double roundRadius, ICommandInfo commandInfo = null)
        {
            // This overload uses default ConstantRoundOptions.
            return Execute(selectObject, roundRadius, new ConstantRoundOptions(), commandInfo);
        }


    }
}
