/*
 * Records a set-moment-of-inertia command as a SetMomentOfInertia script call with three values,
 * Ixx, Ixy and Iyy, in that order. In Geometry mode, the profile is passed by the name of the
 * variable that ToObject returns. In any other mode, a profile variable is first assigned a
 * single-point selection of it. Any of the three values that is null is written as None.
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
    public class SetBeamProfileMomentOfInertiaScriptGenerator : ScriptGenerator<SetBeamProfileMomentOfInertiaCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileMomentOfInertiaCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.profile);
                // These values are formatted with no ScriptValueType argument, unlike the length
                // values in the centroid and shear-center setters.
                string Ixx = initializer.Ixx == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ixx);
                // Example: with only Iyy set, the call becomes SetMomentOfInertia(name, None,
                // None, v).
                string Ixy = initializer.Ixy == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ixy);
                string Iyy = initializer.Iyy == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Iyy);
                result.AppendLine(
                    $"result = BeamProfile.SetMomentOfInertia({profile.Name}, {Ixx}, {Ixy}, {Iyy})");
            }
            else
            {
                // The cast throws InvalidCastException when profile is not an ISelectionPoint.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.profile))}");
                string Ixx = initializer.Ixx == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ixx);
                string Ixy = initializer.Ixy == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ixy);
                string Iyy = initializer.Iyy == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Iyy);
                result.AppendLine(
                    $"result = BeamProfile.SetMomentOfInertia(profile, {Ixx}, {Ixy}, {Iyy})");
            }

            return result.ToString();
        }
    }
}
