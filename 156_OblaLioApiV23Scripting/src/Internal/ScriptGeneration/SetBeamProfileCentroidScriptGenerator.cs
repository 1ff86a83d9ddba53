/*
 * Records a set-centroid command as a SetCentroid script call, with both coordinates formatted as
 * lengths. In Geometry mode, the profile is named through the variable that ToObject returns for
 * the part, so no selection line is written. In any other mode, a profile variable is first set to
 * a selection of the part as one selection point. A null coordinate is written as None, so each
 * coordinate can be passed as None on its own.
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
    public class SetBeamProfileCentroidScriptGenerator : ScriptGenerator<SetBeamProfileCentroidCommandInitializer>
    {
        public override string? GenerateScript(SetBeamProfileCentroidCommandInitializer initializer)
        {
            var result = new System.Text.StringBuilder();
            var selectionMode = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode;
            if (selectionMode == ScriptSelectionMode.Geometry)
            {
                IScriptSmartVariable profile = ScriptingHelper.ToObject(initializer.part);
                // Example: a null Xcentroid and a set Ycentroid give SetCentroid(name, None, y),
                // where y is a formatted length.
                string Xcentroid = initializer.Xcentroid == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Xcentroid,
                    ScriptValueType.Length);
                string Ycentroid = initializer.Ycentroid == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ycentroid,
                    ScriptValueType.Length);
                result.AppendLine(
                    $"result = BeamProfile.SetCentroid({profile.Name}, {Xcentroid}, {Ycentroid})");
            }
            else
            {
                // The cast throws InvalidCastException when part is not an ISelectionPoint.
                result.AppendLine(
                    $"profile = {ScriptingHelper.GenerateSelection(ListHelper.List<ISelectionPoint>((ISelectionPoint)initializer.part))}");
                string Xcentroid = initializer.Xcentroid == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Xcentroid,
                   ScriptValueType.Length);
                string Ycentroid = initializer.Ycentroid == null ? "None" : ScriptingHelper.GenerateCodeForParameter(initializer.Ycentroid,
                    ScriptValueType.Length);
                result.AppendLine(
                    $"result = BeamProfile.SetCentroid(profile, {Xcentroid}, {Ycentroid})");
            }

            return result.ToString();
        }
    }
}
