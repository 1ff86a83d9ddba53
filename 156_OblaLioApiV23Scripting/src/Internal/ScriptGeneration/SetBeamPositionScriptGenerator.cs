/*
 * Records a set-beam-position command as script text: a beams selection line followed by a
 * SetPosition call. ByCoordinates decides whether the call takes explicit x and y lengths or a
 * named anchor position. In both cases the selection is written in the recorder's current
 * selection mode, and the Geometry branch differs only in passing that mode as a constant.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class SetBeamPositionScriptGenerator : ScriptGenerator<SetBeamPositionCommandInitializer>
    {
        public override string? GenerateScript(SetBeamPositionCommandInitializer initializer)
        {
            var result = new StringBuilder();
            // ScriptingContext is read without a null check, so a scripting context must exist
            // when this runs.
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;

            if (initializer.ByCoordinates)
            {
                // Both coordinates are formatted as length values, and they are computed once for
                // whichever selection branch follows.
                var x = ScriptingHelper.GenerateCodeForParameter(initializer.x_position,
                        ScriptValueType.Length);
                var y = ScriptingHelper.GenerateCodeForParameter(initializer.y_position,
                        ScriptValueType.Length);

                if (selectionMode == ScriptSelectionMode.Geometry)
                {
                    result.AppendLine(
                        $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, ScriptSelectionMode.Geometry)}");
                    result.AppendLine(
                        $"result = Beam.SetPosition(beams, {x}, {y})");
                }
                else
                {
                    result.AppendLine(
                        $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, selectionMode)}");
                    result.AppendLine(
                        $"result = Beam.SetPosition(beams, {x}, {y})");
                }
            }
            else
            {
                // The anchor branch writes the enum value's name after "Beam.AnchorPosition.".
                // Each name in the initializer's enum must therefore exist in the scripting API
                // under the same spelling.
                if (selectionMode == ScriptSelectionMode.Geometry)
                {
                    result.AppendLine(
                        $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, ScriptSelectionMode.Geometry)}");
                    result.AppendLine(
                        $"result = Beam.SetPosition(beams, Beam.AnchorPosition.{(initializer.anchorPosition)})");
                }
                else
                {
                    result.AppendLine(
                        $"beams = {ScriptingHelper.GenerateSelection(initializer.beams, selectionMode)}");
                    result.AppendLine(
                        $"result = Beam.SetPosition(beams, Beam.AnchorPosition.{(initializer.anchorPosition)})");
                }
            }

            return result.ToString();
        }
    }
}
