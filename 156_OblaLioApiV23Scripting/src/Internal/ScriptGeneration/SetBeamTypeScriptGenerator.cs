/*
 * Records a set-beam-type command as a beams selection line followed by a SetType call. The
 * selection uses the recorder's current selection mode, and both branches emit the same call.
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
    public class SetBeamTypeScriptGenerator : ScriptGenerator<SetBeamTypeCommandInitializer>
    {
        public override string? GenerateScript(SetBeamTypeCommandInitializer initializer)
        {
            var result = new StringBuilder();
            // ScriptingContext is read without a null check, so it must be set when this runs.
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                result.AppendLine(
                    $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, ScriptSelectionMode.Geometry)}");
                // The type enum's name is written after "Beam.Type.", so every enum name must
                // exist in the scripting API under that same spelling.
                result.AppendLine($"result = Beam.SetType(beams, Beam.Type.{initializer.type})");
            }
            else
            {
                result.AppendLine(
                    $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, selectionMode)}");
                result.AppendLine($"result = Beam.SetType(beams, Beam.Type.{initializer.type})");
            }

            return result.ToString();
        }
    }
}
