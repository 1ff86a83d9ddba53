/*
 * Produces the script text for inserting one or more files into the current document through
 * DocumentInsert.Execute. A single file becomes an inline raw string literal, and several become a
 * files list built line by line. The options argument then comes from the workbench settings
 * carried by the command data, or else from a fresh ImportOptions.Create(), or else from the name
 * of a script object obtained for the user's default file settings, in that priority. A
 * GetMaps("id") argument is added whenever command data exists.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Script generator for ScriptInsertManyFilesWrapperCommand.
    /// </summary>
    public class InsertScriptGenerator : ScriptGenerator<ScriptInsertManyFilesWrapperCommandInitializer>
    {
        /// <summary>
        /// Generate the script for the supplied initializer.
        /// </summary>
        /// <param name="initializer">The command intializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(ScriptInsertManyFilesWrapperCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            ICommandBinaryData persistMap = initializer.GetCommandBinaryData();

            IHasWorkbenchSettings settings = initializer.GetCommandBinaryData() as IHasWorkbenchSettings;

            var fileSettings = OblaLio.Commands.ScriptObject.ObjectFactory.Instance.CreateFileSettings(OblaLio.UserSettings.Default.FileSettings);
            // The script object is requested from the session's ScriptObjectManager even when the
            // method later returns null. When the manager returns null, the script builds its own
            // import options instead of naming an object.
            var scriptobject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(fileSettings);

            // No files means no script: callers get null, not an empty string.
            if (initializer.FileNames.Length == 0)
                return null;

            string filenamevalue;
            if (initializer.FileNames.Length == 1)
            {
                filenamevalue = String.Format("r\"{0}\"", initializer.FileNames.FirstOrDefault());
            }
            else
            {
                // Example: FileNames {"a.x", "b.x"} yields files = List[String](),
                // files.Add(r"a.x") and files.Add(r"b.x"), and the Execute call then receives the
                // identifier files.
                filenamevalue = "files";
                sb.AppendLine("files = List[String]()");
                foreach (string file in initializer.FileNames)
                    sb.AppendLine(String.Format("files.Add(r\"{0}\")", file));
            }

            if (settings?.Settings != null)
            {
                // RecordWorkBenchSettings defines importOptions, so it must come before the
                // Execute line that uses it; this branch returns early and ignores any script
                // object.
                sb.AppendLine(OpenScriptGenerator.RecordWorkBenchSettings(settings?.Settings));
                sb.AppendFormat("DocumentInsert.Execute({0}, importOptions, GetMaps(\"{1}\"))", filenamevalue, persistMap.FilePersistenceId);
                return sb.ToString();
            }

            if (scriptobject == null)
            {
                sb.AppendLine("importOptions = ImportOptions.Create()");
                if (persistMap != null)
                    sb.AppendFormat("DocumentInsert.Execute({0}, importOptions, GetMaps(\"{1}\"))", filenamevalue, persistMap.FilePersistenceId);
                else
                    sb.AppendFormat("DocumentInsert.Execute({0}, importOptions)", filenamevalue);
            }
            else
            {
                var persistMap2 = initializer.GetCommandBinaryData();
                // This branch passes the script object's Name as the options argument and adds
                // GetMaps only when command data is present.
                if (persistMap2 != null)
                    sb.AppendFormat("DocumentInsert.Execute({0}, {1}, GetMaps(\"{2}\"))", filenamevalue, scriptobject.Name, persistMap2.FilePersistenceId);
                else
                    sb.AppendFormat("DocumentInsert.Execute({0}, {1})", filenamevalue, scriptobject.Name);
            }
            return sb.ToString();
        }
    }
}
