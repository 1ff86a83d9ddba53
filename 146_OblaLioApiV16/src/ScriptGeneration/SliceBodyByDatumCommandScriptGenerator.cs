/*
 * Records a body slice by datum as script text. The pre-script stores selection lines for the
 * target bodies and the tool datums in a field, and the script call puts them before a
 * SplitBody.Execute call that appends the command name when command info exists.
 */
using System.Text;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SliceBodyByDatumCommandScriptGenerator : ScriptGenerator<SliceBodyByDatumCommandInitializer>
    {
        /// <summary>
        /// Holds the lines from the latest pre-script; if the pre-script has not run,
        /// GenerateScript writes only the Execute call.
        /// </summary>
        private string selectionString;
        public override void GeneratePreScript(SliceBodyByDatumCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies)));
            stringBuilder.AppendLine(string.Format("datum = {0}", ScriptingHelper.GenerateSelection(initializer.ToolDatums)));
            selectionString = stringBuilder.ToString();
        }
        public override string GenerateScript(SliceBodyByDatumCommandInitializer initializer)
        {
            var sb = new StringBuilder(selectionString ?? string.Empty);
            var o = initializer.CommandInfo;
            var commandName = o == null ? string.Empty : ", " + o.Name;
            sb.AppendLine(string.Format("result = SplitBody.Execute(selection, datum{0})", commandName));
            return sb.ToString();
        }
    }
}
