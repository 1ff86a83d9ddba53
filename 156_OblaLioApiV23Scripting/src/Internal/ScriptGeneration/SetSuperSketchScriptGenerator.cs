/*
 * Records starting constraint sketching only while the session's feature tracking is active;
 * otherwise it returns an empty string, so no script line is produced.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class SetSuperSketchScriptGenerator : ScriptGenerator<SetNewSketchCommandInitializer>
    {
        public override string GenerateScript(SetNewSketchCommandInitializer initializer)
        {
            if (!Session.Current.ScriptingContext.IsFeatureTrackingActive)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            // The extra newline leaves a blank line after the call.
            sb.AppendLine("result = SketchHelper.StartConstraintSketching()\n");
            return sb.ToString();
        }
    }
}
