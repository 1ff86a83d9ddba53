/*
 * Deletes block meshes for a selection. Execute passes every evaluation in the selection, with no
 * type filtering, together with the DeleteMeshSettings from options, to a
 * DeleteBlockMeshCommandInitializer in the active window. The outcome comes back with the command
 * info in a DeleteBlockMeshResult.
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
    public class DeleteBlockMesh
    {
        [SelectionValidationAttribute2("DeleteBlockMesh", "selection", SelectionType.AnyEvalEntity, 0, ValidationComparer.AtLeast,
            "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static DeleteBlockMeshResult Execute(ISelection selection, DeleteBlockMeshOptions options, ICommandInfo info = null)
        {
            // All evaluations are kept regardless of type.
            var selEvals = selection.GetEvaluations().ToList();

            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            var deleteMeshSettings = options.DeleteMeshSettings;

            // The boolean argument is fixed at false.
            return new DeleteBlockMeshResult(new DeleteBlockMeshCommandInitializer(InteractionWindow.ActiveWindow,
                selEvals, deleteMeshSettings,
                false,
                info).Execute(), info);
        }
    }
}
