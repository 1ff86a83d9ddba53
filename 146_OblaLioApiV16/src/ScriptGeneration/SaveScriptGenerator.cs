/*
 * Records a document save as script text. It always creates ExportOptions, then calls
 * DocumentSave.Execute with the file path when one is set, or with the options alone when the path
 * is null or empty.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V16.Scripting.Scripts;

namespace OblaLio.Api.V16.ScriptGeneration
{
    [ScriptCommandClass(ScriptCommandProvider.LibraryCategory, ScriptCommandGroups.Document)]
    public class SaveScriptGenerator : ScriptGenerator<ScriptSaveCommandInitializer>
    {
        public override string GenerateScript(ScriptSaveCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("options = ExportOptions.Create()");
            if (!string.IsNullOrEmpty(initializer.FilePath))
            {
                // The path is embedded as a raw string literal.
                sb.AppendFormat("DocumentSave.Execute(r\"{0}\", options)\n", initializer.FilePath);
            }
            else
            {
                sb.AppendLine("DocumentSave.Execute(options)\n");
            }
            return sb.ToString();
        }
    }
}
