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
    /// This class contains scripting access to the FixInvertedBlocks command method.
    /// </summary>
    public class FixInvertedBlocks
    {
        /// <summary>
        /// Executes the FixInvertedBlocks command
        /// </summary>
        /// <param name="blockingSelection">The objects to operate on.</param>
        /// <param name="info"> The options applied to this command execution.</param>
        /// <returns>The result of the FixInvertedBlocks command.</returns>
        [SelectionValidationAttribute2("FixInvertedBlocks", "blockingSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptBlockingSelection", errorKey = "ScriptSelectionError")]
        public static FixInvertedBlocksResult Execute(ISelection blockingSelection, ICommandInfo info = null)
        {
            // First() throws when the selection holds no IBlocking, and only the first blocking is
            // repaired even if several are selected.
            var blockings = blockingSelection.GetEvaluations().OfType<IBlocking>().First();

            // A temporary command info is created when the script passes none, so the result
            // always carries one.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The repair runs in the active interaction window.
            var result = new FixInvertedBlocksCommandInitializer(InteractionWindow.ActiveWindow, blockings, info).Execute();
            return new FixInvertedBlocksResult(result, info);
        }
    }
}
