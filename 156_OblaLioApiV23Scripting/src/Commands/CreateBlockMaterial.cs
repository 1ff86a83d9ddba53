/*
 * Creates materials for the selected block volumes from a comma-separated list of names and runs
 * the command. It then registers both the created materials and the affected blocks with the
 * command info, so callers see them as created objects.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// The CreateBlockMaterial API for creating various Materials objects
    /// </summary>
    public class CreateBlockMaterial
    {
        [SelectionValidation("CreateBlockMaterial", "blockSelection", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("MatList", "ScriptMatList")]
        public static CreateBlockMaterialResult Execute(ISelection blockSelection, string matList, ICommandInfo info = null)
        {
            var blocks = new List<OblaLio.IBlockVolume>(from c in blockSelection.GetEvaluations().OfType<OblaLio.IBlockVolume>() select c);
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The split does not trim, so "a, b" gives "a" and " b"; a null list stays null and is
            // passed on as null.
            var matsArray = matList?.Split(',');
            var command = new CreateBlockMaterialCommandInitializer(InteractionWindow.ActiveWindow, blocks, matsArray, info);
            var result = command.Execute();
            // The info may still be null when the temporary object is not an ICommandInfo, so each
            // registration is guarded; empty collections are skipped.
            if (command.CreatedMaterials.Any() && (info != null))
                info.AddToCreated(command.CreatedMaterials.Cast<OblaLio.IEvaluation>().ToList());
            if (command.Blocks.Any() && (info != null))
                info.AddToCreated(command.Blocks.Cast<OblaLio.IEvaluation>().ToList());
            return new CreateBlockMaterialResult(result, info);
        }

    }
}
