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
    /// This class contains scripting access to the ComputeBlockingMesh command method.
    /// </summary>
    public class ComputeBlockingMesh
    {
        /// <summary>
        /// Executes the ComputeBlockingMesh Command
        /// </summary>
        /// <param name="blockingSelection">The objects to operate on.</param>
        /// <param name="options">The options to apply to the ComputeBlockingMesh command execution.</param>
        /// <param name="info"> The options applied to this command execution.</param>
        /// <returns>The result of the ComputeBlockingMesh command.</returns>
        [SelectionValidationAttribute2("ComputerBlockingMesh", "blockingSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ComputeBlockingMeshResult Execute(ISelection blockingSelection, ComputeBlockingMeshOptions options, ICommandInfo info = null)
        {
            // Every selected blocking is kept, not just the first, and an empty selection gives an
            // empty list rather than an exception.
            var blocks = blockingSelection.GetEvaluations().OfType<IBlocking>().ToList();

            // A temporary command info fills in for an omitted info.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Options has no default and no null check; both of its flags are read here, so null
            // options throws NullReferenceException.
            var result = new ComputeBlockingMeshCommandInitializer(InteractionWindow.ActiveWindow, blocks, options.CreateRegionMesh, options.HandleUndoRegionMesh, info).Execute();
            return new ComputeBlockingMeshResult(result, info);
        }
    }
}
