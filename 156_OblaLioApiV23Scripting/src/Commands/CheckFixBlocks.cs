namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    using IBlocking = OblaLio.IBlocking;
    using System.Linq;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Api.V23.Scripting.Commands.CommandResults;
    using OblaLio.Api.V23.Scripting.Selection;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Scripting;
    using OblaLio.UserInterface;

    /// <summary>
    /// This class contains scripting access to the CheckFixBlocks command method.
    /// </summary>
    public class CheckFixBlocks
    {
        /// <summary>
        /// Executes the CheckFixBlocks Command.
        /// </summary>
        /// <param name="blockingSelection">The obects to operate on.</param>
        /// <param name="info">The options to be applied to this command execution.</param>
        /// <returns>The result of the CheckFixBlocks command.</returns>
        [SelectionValidationAttribute2("CheckFixBlocks", "BlockingSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        public static CheckFixBlocksResult Execute(ISelection blockingSelection, ICommandInfo info = null)
        {
            // First() throws when no IBlocking is selected, and only one blocking is checked.
            var blockings = blockingSelection.GetEvaluations().OfType<IBlocking>().First();

            // A temporary command info is used when the script omits one.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The check and repair run in the active interaction window.
            var result = new CheckFixBlocksCommandInitializer(InteractionWindow.ActiveWindow, blockings, info).Execute();
            return new CheckFixBlocksResult(result, info);
        }
    }
}
