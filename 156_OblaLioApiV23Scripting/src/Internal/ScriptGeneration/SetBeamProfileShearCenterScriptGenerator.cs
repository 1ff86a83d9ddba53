/*
 * Records a set-shear-center command as a SetShearCenter script call, with the X and Y positions
 * formatted as lengths. In Geometry mode, the profile is named by the variable that ToObject
 * returns, so no selection line is written. In any other mode, a profile variable is first
 * assigned a selection of the profile as a single selection point. A null coordinate is written as
 * None instead of a length.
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
    public class SetBeamProfileShearCenterScriptGenerator : ScriptGenerator<SetBeamProfileShearCenterCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileShearCenterCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.profile);
                // Example: a set X_ShearCenter and a null Y_ShearCenter give SetShearCenter(name,
                // x, None), where x is a formatted length.
                string X_ShearCenter = initializer.X_ShearCenter == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.X_ShearCenter,
                   ScriptValueType.Length);
                string Y_ShearCenter = initializer.Y_ShearCenter == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Y_ShearCenter,
                    ScriptValueType.Length);
                result.AppendLine(
                    $"result = BeamProfile.SetShearCenter({profile.Name}, {X_ShearCenter}, {Y_ShearCenter})");
            }
            else
            {
                // The cast throws InvalidCastException when profile is not an ISelectionPoint, so
                // outside Geometry mode it must be one.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.profile))}");
                string X_ShearCenter = initializer.X_ShearCenter == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.X_ShearCenter,
                 ScriptValueType.Length);
                string Y_ShearCenter = initializer.Y_ShearCenter == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Y_ShearCenter,
                    ScriptValueType.Length);
                result.AppendLine(
                    $"result = BeamProfile.SetShearCenter(profile, {X_ShearCenter}, {Y_ShearCenter})");
            }

            return result.ToString();
        }
    }
}
