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
    /// This class contains scripting access to the SaveBlocking Command method.
    /// </summary>
    public class SaveBlocking
    {
        /// <summary>
        /// Executes the SaveBlocking Command.
        /// </summary>
        /// <param name="blockingSelection">The objects to operate on.</param>
        /// <param name="fileName">The name of the file as string.</param>
        /// <param name="fileFormat">The format of the file to be saved as a string.</param>
        /// <param name="info">The options to be applied to this method execution.</param>
        /// <returns>The result of the SaveBlocking Command.</returns>
        [SelectionValidationAttribute2("SaveBlocking", "blockingSelection", validSelectionType = Private.AllSelectTypes,
            resources = typeof(Properties.Resources), validationDescription = "ScriptSelection", errorKey = "ScriptSelectionError")]
        [LocalizedParameter("fileName", "ScriptFileName")]
        [LocalizedParameter("fileFormat", "ScriptFileFormat")]
        public static SaveBlockingResult Execute(ISelection blockingSelection, string fileName, string fileFormat, ICommandInfo info = null)
        {
            // Only the first selected blocking is saved, and First() throws if there is none.
            var blockings = blockingSelection.GetEvaluations().OfType<IBlocking>().First();

            // A temporary command info is created when none is given.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The file name and format strings are passed through unchecked, so their validity
            // rests with the initializer.
            var result = new SaveBlockingCommandInitializer(InteractionWindow.ActiveWindow, blockings, fileName, fileFormat, info).Execute();
            return new SaveBlockingResult(result, info);
        }
    }
}
