/*
 * Deletes mesh objects for a selection. Execute passes every evaluation of the selection
 * unfiltered, plus the DeleteMeshSettings from options, to an
 * AmiDeleteMeshObjectsCommandInitializer in the active window. The outcome is returned with the
 * command info in a DeleteMeshResult.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class DeleteMesh
    {
        [SelectionValidationAttribute2("DeleteMesh", "selection", SelectionType.AnyEvalEntity, 0, ValidationComparer.AtLeast,
            "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static DeleteMeshResult Execute(ISelection selection, DeleteMeshOptions options, ICommandInfo info = null)
        {
            // No type filter is applied, so every selected evaluation goes to the command.
            var selEvals = selection.GetEvaluations().ToList();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var deleteMeshSettings = options.DeleteMeshSettings;

            // Both boolean arguments are fixed at false.
            return new DeleteMeshResult(new AmiDeleteMeshObjectsCommandInitializer(InteractionWindow.ActiveWindow,
                selEvals, deleteMeshSettings,
                false,
                false,
                info).Execute(), info);
        }
    }
}
