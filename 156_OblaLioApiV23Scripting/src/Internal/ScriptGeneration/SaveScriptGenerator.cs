/*
 * Writes the script for saving the current document with DocumentSave.Execute. It chooses the call
 * from two facts: whether a script object exists for the user's default file settings, and whether
 * the initializer names a file path. Without a script object the script first creates options =
 * ExportOptions.Create() and passes options; with one, the object's Name is passed instead.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Commands;
    using OblaLio.UserInterface;

    /// <summary>
    /// Script generator for ScriptSaveCommand.
    /// </summary>
    public class SaveScriptGenerator : ScriptGenerator<ScriptSaveCommandInitializer>
    {
        /// <summary>
        /// Generate the script for the supplied initializer.
        /// </summary>
        /// <param name="initializer">The command intializer.</param>
        /// <returns>The script.</returns>
        public override string GenerateScript(ScriptSaveCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            var fileSettings = OblaLio.Commands.ScriptObject.ObjectFactory.Instance.CreateFileSettings(OblaLio.UserSettings.Default.FileSettings);
            var scriptobject = Session.Current.ScriptingContext.ScriptObjectManager.GetCreateScriptObject(fileSettings);

            if (scriptobject == null)
            {
                sb.AppendLine("options = ExportOptions.Create()");
                // IsNullOrEmpty treats null and "" alike: either way no path argument is written,
                // giving for example DocumentSave.Execute(options).
                if (!String.IsNullOrEmpty(initializer.FilePath))
                {
                    sb.AppendFormat("DocumentSave.Execute(r\"{0}\", options)\n", initializer.FilePath);
                }
                else
                {
                    sb.AppendLine("DocumentSave.Execute(options)\n");
                }
            }
            else
            {
                if (!String.IsNullOrEmpty(initializer.FilePath))
                {
                    // Example: path out.x with object name opts gives
                    // DocumentSave.Execute(r"out.x", opts).
                    sb.AppendFormat("DocumentSave.Execute(r\"{0}\", {1})\n", initializer.FilePath, scriptobject.Name);
                }
                else
                {
                    // With a script object and no path, the object's Name is the only argument.
                    sb.AppendLine(String.Format("DocumentSave.Execute({0})", scriptobject.Name));
                }
            }
            return sb.ToString();
        }
    }
}
