/*
 * Records a set-profile-area command as a SetArea script call, with the area formatted as an area
 * value. In Geometry mode, the profile is referenced by the name of the script variable that
 * ToObject returns for the part. In any other mode, a profile variable is first assigned a
 * selection built from the part as a single selection point.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class SetBeamProfileAreaScriptGenerator : ScriptGenerator<SetBeamProfileAreaCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileAreaCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.part);
                result.AppendLine(
                    $"result = BeamProfile.SetArea({profile.Name}, {ScriptingHelper.GenerateCodeForParameter(initializer.area, ScriptValueType.Area)})");
            }
            else
            {
                // The cast throws InvalidCastException when part is not an ISelectionPoint, so
                // outside Geometry mode the part must be one.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.part))}");
                result.AppendLine(
                    $"result = BeamProfile.SetArea(profile, {ScriptingHelper.GenerateCodeForParameter(initializer.area, ScriptValueType.Area)})");
            }

            return result.ToString();
        }
    }
}
