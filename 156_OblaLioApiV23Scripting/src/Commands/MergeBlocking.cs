using OblaLio.Commands.Script;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class MergeBlocking
    {
        /// <summary>
        /// This script command will merge all blocking objects in the current selection into a single subset.
        /// </summary>
        /// <param name="blockingSelection" type="ISelection" default="{}">
        /// Select the blocking objects to be merged.
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="MergeBlockingResult">
        /// Returns the result of the MergeBlocking command
        /// </returns>

        [SelectionValidation("MergeBlocking", "blockingSelection", "ScriptSelection", "ScriptSelectionError")]
        static public MergeBlockingResult Execute(ISelection blockingSelection, ICommandInfo info=null)
        {
            // Non-blocking evaluations are filtered out, and every remaining blocking object is
            // passed on to be merged into a single subset.
            var items = SelectionMethods.GetEvaluations(blockingSelection).OfType<OblaLio.IBlocking>().ToList();
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // An empty list still reaches the initializer, so the outcome for an empty selection
            // rests with the command and shows in the returned boolean.
            OblaLio.Commands.MergeBlockingsCommandInitializer initializer = new OblaLio.Commands.MergeBlockingsCommandInitializer(InteractionWindow.ActiveWindow, items, commandInfo);
            bool resultBool = initializer.Execute();
            return new MergeBlockingResult(resultBool, commandInfo);
        }


    }
}
