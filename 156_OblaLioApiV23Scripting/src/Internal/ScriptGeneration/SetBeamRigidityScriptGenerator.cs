/*
 * Writes two script lines that set beam rigidity: a "beams" selection assignment and a
 * Beam.SetRigidity call whose argument comes from GenerateCodeForParameter. The ByQuery branch
 * passes the constant mode and the other branch passes the current mode, so both produce the
 * selection in the recording's current mode.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.AddInLibrary;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Generate Beam.SetRigidity
    /// </summary>
    public class SetBeamRigidityScriptGenerator : ScriptGenerator<SetBeamRigidityCommandInitializer>
    {
        /// <summary>
        /// Generates the script for a command
        /// </summary>
        /// <param name="initializer">Contains the information regarding a command</param>
        public override string GenerateScript(SetBeamRigidityCommandInitializer initializer)
        {
            var script = new StringBuilder();
            if (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ByQuery)
            {
                script.AppendLine(string.Format("beams = {0}", ScriptingHelper.GenerateSelection(initializer.Beams, ScriptSelectionMode.ByQuery)));
                // The rigidity goes through the GenerateCodeForParameter overload with no
                // ScriptValueType, whereas orientation is requested as an expression.
                script.AppendLine(string.Format("result = Beam.SetRigidity(beams, {0})", ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
            }
            else
            {
                // The selection mode is read from the record manager again here, and in this
                // branch it is never ByQuery.
                script.AppendLine(string.Format("beams = {0}", ScriptingHelper.GenerateSelection(
                    initializer.Beams, Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)));
                script.AppendLine(string.Format("result = Beam.SetRigidity(beams, {0})", ScriptingHelper.GenerateCodeForParameter(initializer.Rigidity)));
            }
            // Each line ends with AppendLine's line terminator, so the returned text ends with one
            // after the SetRigidity call.
            return script.ToString();
        }
    }
}
