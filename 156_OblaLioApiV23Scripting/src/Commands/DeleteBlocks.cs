/*
 * Deletes blocks from a selection that may hold two kinds of input. Blocking objects take
 * priority, and block volumes are used only when no blocking objects are present.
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
    /// The DeleteBlocks API for deleting various blocks
    /// </summary>
    public class DeleteBlocks
    {
        [SelectionValidation("DeleteBlocks", "blocks", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptBlocks", null, "ScriptSelectionError")]
        public static DeleteBlocksResult Execute(ISelection blocks, ICommandInfo info = null)
        {
            var selectionBlocks = new List<OblaLio.IBlockVolume>(from c in blocks.GetEvaluations().OfType<OblaLio.IBlockVolume>() select c);
            // The selection is evaluated a second time, once for each type filter.
            var evalBlocks = new List<OblaLio.IBlocking>(from c in blocks.GetEvaluations().OfType<OblaLio.IBlocking>() select c);
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // Example: a selection with one blocking object and three volumes deletes only the
            // blocking object; an empty selection, or one with only volumes, takes the second
            // branch, and its volume list may be empty.
            CommandInitializer command = evalBlocks.Any()
                ? new DeleteBlocksCommandInitializer(InteractionWindow.ActiveWindow, evalBlocks, true, null, info)
                : new DeleteBlocksCommandInitializer(InteractionWindow.ActiveWindow, selectionBlocks, true, null, info);
            var result = command.Execute();
            return new DeleteBlocksResult(result, info);
        }
    }
}
