/*
 * Writes two script lines that set a beam orientation: a "beams" selection assignment and a
 * Beam.SetOrientation call that takes the orientation as an expression. Both branches of the
 * selection-mode test write the same call. They differ only in how the selection is produced:
 * ByQuery mode passes ScriptSelectionMode.ByQuery explicitly, and other modes use the one-argument
 * GenerateSelection overload.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.AddInLibrary;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Generate Beam.SetOrientation
    /// </summary>
    public class SetBeamOrientationScriptGenerator : ScriptGenerator<SetBeamOrientationCommandInitializer>
    {
        /// <summary>
        /// Generates the script for a command
        /// </summary>
        /// <param name="initializer">Contains the information regarding a command</param>
        public override string GenerateScript(SetBeamOrientationCommandInitializer initializer)
        {
            var script = new StringBuilder();
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ByQuery)
            {
                // The selection text is built before any line is appended. The orientation is then
                // read into a local for the call line.
                var eval = ScriptingHelper.GenerateSelection(initializer.Beams, ScriptSelectionMode.ByQuery);
                var orientation = initializer.Orientation;
                script.AppendLine(string.Format("beams = {0}", eval));
                // The orientation is requested as ScriptValueType.Expression, the same in both
                // branches.
                script.AppendLine(string.Format("result = Beam.SetOrientation(beams, {0})", ScriptingHelper.GenerateCodeForParameter(orientation, ScriptValueType.Expression)));
            }
            else
            {
                // This branch passes no selection mode, so the mode is whatever the one-argument
                // GenerateSelection overload applies.
                script.AppendLine(string.Format("beams = {0}", ScriptingHelper.GenerateSelection(initializer.Beams)));
                script.AppendLine(string.Format("result = Beam.SetOrientation(beams, {0})", ScriptingHelper.GenerateCodeForParameter(initializer.Orientation, ScriptValueType.Expression)));
            }
            return script.ToString();
        }
    }
}
