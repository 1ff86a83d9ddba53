using System.Collections.Generic;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Methods for running the Share Prep command.
    /// </summary>
    public class SharePrep
    {
        private SharePrep()
        {
        }

        /// <summary>
        /// Executes the Share Prep command with the specified options.
        /// </summary>
        /// <param name="targetBodySel">The selection of bodies to operate on. Can be empty if no change is desired.</param>
        /// <param name="options">The options for this Share Prep command.</param>
        /// <param name="info">Object containing information for the executing command. If not provided a new one will be created.</param>
        public static SharePrepResult Execute(ISelection targetBodySel, SharePrepOptions options, ICommandInfo info = null)
        {
            // A caller-supplied info is reused so the result below reports on the same command
            // object the caller holds.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            ICollection<SelectionPoint> selectedBodies = new List<SelectionPoint>();

            // A null or empty selection still runs the command, with an empty body list.
            if (targetBodySel != null && targetBodySel.GetEvaluations().Count > 0)
            {
                foreach (var evaluation in targetBodySel.GetEvaluations())
                {
                    // Only nominal bodies are passed on; any other selected object is dropped
                    // without error.
                    if (evaluation is INominalBody nominalbody)
                    {
                        selectedBodies.Add(new SelectionPoint(nominalbody));
                    }
                }
            }

            // The option values are passed positionally, so their order must match the
            // initializer's parameters.
            CommandInitializer init = new ModelCleanUpForShareCommandInitializer(
                InteractionWindow.ActiveWindow,
                selectedBodies,
                options.SeparateOverlaps,
                options.RemoveShortEdges,
                options.RemoveSlivers,
                options.StitchBodies,
                options.Tolerance,
                info);

            var result = init.Execute();

            // The same info passed to the command is handed back with its result.
            return new SharePrepResult(result, info);
        }
    }
}
