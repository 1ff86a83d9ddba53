/*
 * Records a set-warping-constant command as a SetWarpingConstant script call. In Geometry mode,
 * the profile goes in by the name of the variable that ToObject returns. In any other mode, a
 * profile line holding a single-point selection is written first, and the call refers to that
 * variable. The constant is formatted with no value type argument.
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
    public class SetBeamProfileWarpingConstantScriptGenerator : ScriptGenerator<SetBeamProfileWarpingConstantCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileWarpingConstantCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.profile);
                result.AppendLine(
                    $"result = BeamProfile.SetWarpingConstant({profile.Name}, {ScriptingHelper.GenerateCodeForParameter(initializer.warpingConstant)})");
            }
            else
            {
                // The cast throws InvalidCastException when profile is not an ISelectionPoint.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.profile))}");
                result.AppendLine(
                    $"result = BeamProfile.SetWarpingConstant(profile, {ScriptingHelper.GenerateCodeForParameter(initializer.warpingConstant)})");
            }

            return result.ToString();
        }
    }
}
