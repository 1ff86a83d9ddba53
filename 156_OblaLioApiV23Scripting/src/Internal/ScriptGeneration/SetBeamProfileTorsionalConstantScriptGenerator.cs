/*
 * Records a set-torsional-constant command as a SetTorsionalConstant script call. In Geometry
 * mode, the profile is referenced by the name of the variable that ToObject returns. In any other
 * mode, a profile variable is first assigned a single-point selection of the profile. The constant
 * is formatted with no value type, and a null value gets no None substitution here.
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
    public class SetBeamProfileTorsionalConstantScriptGenerator : ScriptGenerator<SetBeamProfileTorsionalConstantCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileTorsionalConstantCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.profile);
                result.AppendLine(
                    $"result = BeamProfile.SetTorsionalConstant({profile.Name}, {ScriptingHelper.GenerateCodeForParameter(initializer.torsionalConstant)})");
            }
            else
            {
                // The cast throws InvalidCastException when profile is not an ISelectionPoint.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.profile))}");
                result.AppendLine(
                    $"result = BeamProfile.SetTorsionalConstant(profile, {ScriptingHelper.GenerateCodeForParameter(initializer.torsionalConstant)})");
            }

            return result.ToString();
        }
    }
}
