/*
 * Records a beam reversal as two script lines: a beams variable holding the selection, then a
 * ReverseBeam call with the reversed flag. The selection is generated in the recorder's current
 * selection mode. Both branches emit the same call, and they differ only in whether the mode is
 * passed as the Geometry constant or as the value that was read.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ReverseBeamScriptGenerator : ScriptGenerator<ReverseBeamCommandInitializer>
    {
        public override string? GenerateScript(ReverseBeamCommandInitializer initializer)
        {
            var result = new StringBuilder();
            // ScriptingContext is read without a null check, so this generator must only run while
            // a scripting context exists.
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;

            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                result.AppendLine(
                    $"beams = {ScriptingHelper.GenerateSelection(initializer.Beams, ScriptSelectionMode.Geometry)}");
                result.AppendLine(
                    $"result = Beam.ReverseBeam(beams, {ScriptingHelper.GenerateCodeForParameter(initializer.IsReversed)})");
            }
            else
            {
                result.AppendLine(
                    $"beams = {ScriptingHelper.GenerateSelection(initializer.Beams, selectionMode)}");
                result.AppendLine(
                    $"result = Beam.ReverseBeam(beams, {ScriptingHelper.GenerateCodeForParameter(initializer.IsReversed)})");
            }

            return result.ToString();
        }
    }
}
