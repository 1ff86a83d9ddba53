/*
 * Emits the single line "ViewHelper.ShowAll()" for every show-all command; the initializer is
 * never read.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ShowAllScriptGenerator : ScriptGenerator<ShowAllCommandInitializer>
    {
        public override string GenerateScript(ShowAllCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("ViewHelper.ShowAll()"));
            return sb.ToString();
        }
    }
}
