using System.Linq;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Script-facing STL commands. Each method pushes the caller's options into the shared user
    /// settings, runs the command from those settings, and then puts the previous settings back.
    /// </summary>
    public class STLFile
    {
        /// <summary>
        /// Imports an STL file into the current document, or opens it into a new document if the current document is empty.
        /// </summary>
        /// <param name="fileName">STL File name</param>
        /// <param name="options">Options to configure STL import</param>
        /// <param name="maps">Optional maps for info or error logging</param>
        public static CommandResult Import(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
        {
            // Snapshot taken before anything is written, so the finally block can restore the
            // user's own import settings even if writing the new ones throws.
            var storedOptions = STLImportOptions.GetCurrent();

            try
            {
                // The command reads its options from UserSettings.Default rather than from the
                // argument, so the options are written there first, on the main thread.
                ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);
                var importOptions = new ImportOptions(UserSettings.Default);
                // Any exception becomes a false result instead of reaching the script, and the
                // finally block still restores the settings.
                return DocumentOpen.Execute(fileName, importOptions, maps);
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                // Restores the settings captured before the call, so a script import never leaves
                // its options behind in the user's settings.
                ScriptHelper.ExecuteScriptOnMainThread(storedOptions.WriteToUserSettings);
            }
        }

        /// <summary>
        /// Imports an STL file into the current document as a new part.
        /// </summary>
        /// <param name="fileName">STL File name</param>
        /// <param name="options">Options to configure STL import</param>
        /// <param name="maps">Optional maps for info or error logging</param>
        public static CommandResult Insert(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
        {
            // Same snapshot-and-restore pattern as Import. Only the command differs: it inserts
            // into the current document.
            var storedOptions = STLImportOptions.GetCurrent();

            try
            {
                // Must run before ImportOptions is built, because that constructor reads
                // UserSettings.Default.
                ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);
                var importOptions = new ImportOptions(UserSettings.Default);
                return DocumentInsert.Execute(fileName, importOptions, maps);
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                ScriptHelper.ExecuteScriptOnMainThread(storedOptions.WriteToUserSettings);
            }
        }

        /// <summary>
        /// Imports an STL file into the current document, or opens it into a new document if the current document is empty.
        /// This is overloaded import with default Import options.
        /// </summary>
        /// <param name="fileName">STL File name</param>
        /// <param name="maps">Optional maps for info or error logging</param>
        public static CommandResult Import(string fileName, ICommandBinaryData maps = null)
        {
            // A fresh STLImportOptions is used as the defaults. It is still written into the user
            // settings for the duration of the call.
            return Import(fileName, new STLImportOptions(), maps);
        }

        /// <summary>
        /// Exports default selected meshes in current document into an .stl file.
        /// </summary>
        /// <param name="fileName">Full path of the STL file to export to.</param>
        /// <param name="options">Options to configure STL export</param>
        public static CommandResult Export(string fileName, STLExportOptions options)
        {
            // Export options follow the same rule: they are written to the user settings for one
            // call and restored afterwards.
            var storedOptions = STLExportOptions.GetCurrent();

            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

                // A null file name comes from the options-only overload and selects the
                // DocumentSave overload that takes no path.
                if (fileName != null)
                {
                    var exportOptions = new ExportOptions(UserSettings.Default);
                    return DocumentSave.Execute(fileName, exportOptions);
                }
                else
                {
                    var exportOptions = new ExportOptions(UserSettings.Default);
                    return DocumentSave.Execute(exportOptions);
                }
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                ScriptHelper.ExecuteScriptOnMainThread(storedOptions.WriteToUserSettings);
            }
        }

        /// <summary>
        /// Exports default selected meshes in current document into an .stl file.
        /// This is overload version of export function with the default export options.
        /// </summary>
        /// <param name="fileName">Full path of the STL file to export to.</param>
        public static CommandResult Export(string fileName)
        {
            return Export(fileName, new STLExportOptions());
        }

        /// <summary>
        /// Exports default selected meshes in current document into an .stl file.
        /// This is overload version of export function with applied export options.
        /// </summary>
        /// <param name="options">Options to configure STL export</param>
        public static CommandResult Export(STLExportOptions options)
        {
            // Passing null makes Export take the branch of DocumentSave.Execute that takes no file
            // name.
            return Export(null, options);
        }

        /// <summary>
        /// Exports the specified meshes to an .stl file.
        /// </summary>
        /// <param name="fileName">Full path of the STL file to export to.</param>
        /// <param name="meshes">The meshes to include in the export.</param>
        /// <param name="options">Options to configure STL export</param>
        public static CommandResult Export(string fileName, ISelection meshes, STLExportOptions options = null)
        {
            // A null options argument gets defaults here, because the settings write below calls a
            // method on it.
            if (options == null)
            {
                options = new STLExportOptions();
            }

            var storedOptions = STLExportOptions.GetCurrent();

            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

                // Unlike the other overloads, this one exports exactly the evaluations in the
                // given selection, each wrapped as a SelectionPoint. The options only reach the
                // command through the user settings written above.
                var command = new MeshExportCommandInitializer(InteractionWindow.ActiveWindow, meshes.GetEvaluations().Select(m => new SelectionPoint(m)).ToList(), fileName);
                // The bool from the command is wrapped as is. Exceptions turn into a false result
                // in the catch below.
                return new CommandResult(command.Execute());
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                // Runs on every path, including after a failed Execute.
                ScriptHelper.ExecuteScriptOnMainThread(storedOptions.WriteToUserSettings);
            }
        }
    }
}
