/*
 * Records inserting one or more files into the current document as script text for
 * DocumentInsert.Execute. A single path is written inline as a raw string literal, while several
 * paths are first collected into a files list. An ImportOptions object follows. When the
 * initializer carries binary command data, its persistence id is passed through GetMaps as a third
 * argument.
 */
using System.Text;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Api.V16.Scripting.Scripts;

namespace OblaLio.Api.V16.ScriptGeneration
{
    [ScriptCommandClass(ScriptCommandProvider.LibraryCategory, ScriptCommandGroups.Document)]
    public class InsertScriptGenerator : ScriptGenerator<ScriptInsertManyFilesWrapperCommandInitializer>
    {
        public override string GenerateScript(ScriptInsertManyFilesWrapperCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
        
            // With no file names, nothing is generated and null is returned instead of a script.
            if (initializer.FileNames.Length == 0)
            {
                return null;
            }

            string fileName = string.Empty;

            if (initializer.FileNames.Length == 1)
            {
                // The r prefix keeps backslashes in Windows paths literal in the generated script.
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

            ICommandBinaryData commandBinaryData = initializer.GetCommandBinaryData();
            if (commandBinaryData != null)
            {
                sb.AppendFormat("DocumentInsert.Execute({0}, importOptions, GetMaps(\"{1}\"));",
                                   fileName, commandBinaryData.FilePersistenceId);
            }
            else
            {
                sb.AppendFormat("DocumentInsert.Execute({0}, importOptions);",
                               fileName);
            }

            return sb.ToString();
        }
    }
}
