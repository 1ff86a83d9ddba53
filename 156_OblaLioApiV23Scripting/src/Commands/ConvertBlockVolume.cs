/*
 * Converts block volumes by filtering the first selection to block volumes and the second to block
 * faces. The optional convert type and element shape are translated into the block modeler's own
 * enums, and a conversion command runs on the active window. The command result and the info it
 * recorded are returned together.
 */
using System.Collections.Generic;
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
    /// The ConvertBlockVolume API for converting block volumes.
    /// </summary>
    public class ConvertBlockVolume
    {
        [SelectionValidation("ConvertBlockVolume", "blocksVolumes", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidation("ConvertBlockVolume", "sweepBlockFaces", SelectionType.All, SelectionType.None, ValidationComparer.AnyAccept, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static ConvertBlockVolumeResult Execute(ISelection blocksVolumes, ISelection sweepBlockFaces, ConvertBlockVolumeOptions options = null, ICommandInfo info = null)
        {
            // OfType drops items of other types, so a selection with no block volumes yields an
            // empty list rather than an error.
            var blocks = new List<OblaLio.IBlockVolume>(from c in blocksVolumes.GetEvaluations().OfType<OblaLio.IBlockVolume>() select c);
            var faces = new List<OblaLio.IBlockFace>(from c in sweepBlockFaces.GetEvaluations().OfType<OblaLio.IBlockFace>() select c);
            // When options is null or ConvertType is unset, null is passed through for the command
            // to handle; otherwise the value is cast by its underlying number, so both enums must
            // share numeric values.
            var convType  = (options?.ConvertType == null) ? (OblaLio.BlockModeler.ConvertBlockType?)null : (OblaLio.BlockModeler.ConvertBlockType)options.ConvertType.GetValueOrDefault();
            // The element shape gets the same null-propagating translation.
            var shape = (options?.ElementShape == null) ? (OblaLio.ElementShapeType?)null : (OblaLio.ElementShapeType)options.ElementShape.GetValueOrDefault();
            info ??= Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CommandInitializer command = new ConvertBlockVolumeCommandInitializer(
                InteractionWindow.ActiveWindow,
                blocks, 
                faces, 
                convType,
                shape, info);
            var result = command.Execute();
            return new ConvertBlockVolumeResult(result, info);
        }
    }
}
