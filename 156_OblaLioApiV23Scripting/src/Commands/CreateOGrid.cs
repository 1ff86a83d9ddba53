/*
 * Builds an O-grid around the selected blocks. Every evaluation in the selection is forwarded
 * unfiltered, and the offset value, offset method, modify flag and link-shape flag are read from
 * options, which must be non-null. The command's result is wrapped with its command info.
 */
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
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
    /// The API for creating O-Grid Blocking
    /// </summary>
    public class CreateOGrid
    {
        [SelectionValidation("CreateOGrid", "blockSelection", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptBlockSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static CreateOGridResult Execute(ISelection blockSelection, CreateOGridOptions options, ICommandInfo info = null)
        {
            // The evaluations are passed as the returned sequence and are not copied into a list
            // here.
            var blocks = blockSelection.GetEvaluations();
            double offsetValue = options.OffsetValue;
            // The method enum is reduced to one flag: true only for OGridLayerMethod.Absolute,
            // false for every other method.
            bool offsetMethodPercent = (options.OffsetMethod == OGridLayerMethod.Absolute);
            bool modify = options.Modify;
            bool linkShape = options.LinkShape;
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CommandInitializer command = new CreateOGridCommandInitializer(
                InteractionWindow.ActiveWindow, 
                blocks, 
                offsetValue,
                offsetMethodPercent, 
                modify, 
                linkShape, info);
            var result = command.Execute();
            return new CreateOGridResult(result, info);
        }
    }
}
