/*
 * Records a body slice by faces. The pre-script stores selection lines for the target bodies and
 * the tool faces in a field, and the script call puts them before a SplitBody.Execute call that
 * passes the extend-surfaces setting and, when command info exists, its name.
 */
using System.Text;
using OblaLio;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Intersect;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class SliceBodyByFacesCommandScriptGenerator : ScriptGenerator<SliceBodyByFacesCommandInitializer>
    {
        /// <summary>
        /// Holds the lines from the latest pre-script; without a pre-script, GenerateScript starts
        /// from empty text.
        /// </summary>
        private string selectionString;
        public override void GeneratePreScript(SliceBodyByFacesCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.TargetNomBodies)));
            stringBuilder.AppendLine(string.Format("toolFaces = {0}", ScriptingHelper.GenerateSelection(initializer.ToolNomFaces)));
            selectionString = stringBuilder.ToString();
        }
        public override string GenerateScript(SliceBodyByFacesCommandInitializer initializer)
        {
            var sb = new StringBuilder(selectionString ?? string.Empty);
            var o = initializer.CommandInfo;
            var commandName = o == null ? string.Empty : ", " + o.Name;
            // AppendFormat adds no line break, so the returned text ends with the Execute call
            // itself rather than a newline.
            sb.AppendFormat("result = SplitBody.Execute(selection, toolFaces, {0}{1})", initializer.ExtendSurfaces, commandName);
            return sb.ToString();
        }
    }
}
