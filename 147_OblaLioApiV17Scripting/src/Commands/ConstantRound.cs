using System;
using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script wrapper around the constant fillet command; only the static Execute overloads are
    /// used.
    /// </summary>
    [ScriptGeneratorType(typeof(ConstantFilletCommandInitializer))]
    public class ConstantRound
    {
        private ConstantRound()
        {
        }

        /// <summary>
        /// Create a rolling ball round on one or more selected edges. The new round inherits the round radius or blend curve shape from the adjacent rolling ball round, if there is exactly one.
        /// </summary>
        /// <param name="selection">A selection of faces or edges.</param>
        /// <param name="radius">The uniform fillet radius.</param>
        /// <param name="options">Set of options to perform the round command</param>
        /// <returns>Whether the command completed and the command used.</returns>
        public static ConstantRoundResult Execute(ISelection selection, double radius, ConstantRoundOptions options,
          ICommandInfo info = null)
        {
            // A zero or negative radius, or one within length tolerance of zero, is a no-op
            // reported as success.
            if (radius <= 0 || Accuracy.EqualLengths(radius, 0d))
                return new ConstantRoundResult(true);
            // The three relationship flags come from the options; the fourth is always passed as
            // true.
            var modOptions = new global::OblaLio.ModificationOptions(options.MaintainMirrorRelationships, options.MaintainConnectivity, options.MaintainOffsetRelationships, true);

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            var selectedEntities = selection.GetEvaluations();
            // An empty selection is rejected, although the message mentions faces and edges are
            // also accepted.
            if (!selectedEntities.Any())
                throw new ArgumentException("No faces selected");
            var command = new ConstantFilletCommandInitializer(InteractionWindow.ActiveWindow,
              selectedEntities.Select(eval => new SelectionPoint(eval)).ToList(), modOptions, false, info);
            // The radius has to be applied through Update before Execute, because the constructor
            // takes no radius.
            command.Update(radius);
            return new ConstantRoundResult(command.Execute(), info);
        }

        /// <summary>
        /// Create a rolling ball round on one or more selected edges. The new round inherits the round radius or blend curve shape from the adjacent rolling ball round, if there is exactly one.
        /// </summary>
        /// <param name="selectObject">A selection of faces or edges.</param>
        /// <param name="roundRadius">The uniform fillet radius.</param>
        /// <returns>Whether the command completed and the command used.</returns>
        public static ConstantRoundResult Execute(ISelection selectObject, double roundRadius, ICommandInfo info = null)
        {
            // Default options are used when none are given.
            return Execute(selectObject, roundRadius, new ConstantRoundOptions(), info);
        }
    }
}
