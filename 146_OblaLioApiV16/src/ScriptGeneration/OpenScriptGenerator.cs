/*
 * Records opening one or more files as script text for DocumentOpen.Execute. It follows the same
 * pattern as the insert generator: one path is written inline, several go into a files list,
 * ImportOptions is always created, and the binary data's persistence id is added through GetMaps
 * when such data exists.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Scripts;
using OblaLio.Commands;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    [ScriptCommandClass(ScriptCommandProvider.LibraryCategory, ScriptCommandGroups.Document)]
    public class OpenScriptGenerator : ScriptGenerator<ScriptOpenCommandInitializer>
    {
        public override string GenerateScript(ScriptOpenCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
        
            // An empty file list yields null rather than any script text.
            if (initializer.FileNames.Count == 0)
            {
                return null;
            }

            string fileName;   

            if (initializer.FileNames.Count == 1)
            {
                fileName = string.Format("r\"{0}\"", initializer.FileNames.FirstOrDefault());
            }
            else
            {
                fileName = "files"; 
                sb.AppendLine("files = List[String]()");
                foreach (string filename in initializer.FileNames)
                {
                    sb.AppendLine(string.Format("files.Add(r\"{0}\")", filename));
                }
            }

            sb.AppendLine("importOptions = ImportOptions.Create()");
           
            // The command binary data decides between the two-argument and three-argument forms of
            // the call.
            ICommandBinaryData commandBinaryData = initializer.GetCommandBinaryData();
            if (commandBinaryData != null)
            {
                sb.AppendFormat("DocumentOpen.Execute({0}, importOptions, GetMaps(\"{1}\"));",
                                   fileName,
                                   commandBinaryData.FilePersistenceId);
            }
            else
            {
                sb.AppendFormat("DocumentOpen.Execute({0}, importOptions);",
                               fileName);
            }

            return sb.ToString();
        }
    }
}
