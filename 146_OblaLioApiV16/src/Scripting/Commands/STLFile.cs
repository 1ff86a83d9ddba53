using System.Linq;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Represents commands related to STL file import and export.
    /// </summary>
    public class STLFile
    {
        /// <summary>
        /// Imports an STL file.
        /// </summary>
        /// <param name="fileName">The file path of the STL file.</param>
        /// <param name="options">The STL import options.</param>
        /// <param name="maps">The command map to use for the import.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Import(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
        {
            // The current STL import settings are captured before any change so the finally block
            // can put the user's settings back.
            STLImportOptions options1 = STLImportOptions.GetCurrent();
            try
            {
                // The import path reads from the user settings, so the requested options are
                // written there first, on the main thread.
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(options.WriteToUserSettings));
                // The ImportOptions are built from UserSettings.Default after the write above;
                // reversing these two steps would import with the old settings.
                return DocumentOpen.Execute(fileName, new ImportOptions(UserSettings.Default), maps);
            }
            catch
            {
                // Any failure, including argument errors, becomes a false result instead of an
                // exception.
                return new CommandResult(false);
            }
            finally
            {
                // Runs on success and failure alike, so the user's STL settings are restored after
                // every import.
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(options1.WriteToUserSettings));
            }
        }

        /// <summary>
        /// Imports an STL file.
        /// </summary>
        /// <param name="fileName">The file path of the STL file.</param>
        /// <param name="maps">The command map to use for the import.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Import(string fileName, ICommandBinaryData maps = null)
        {
            // A new default options object is written over the user's settings for this import
            // only.
            return Import(fileName, new STLImportOptions(), maps);
        }

        /// <summary>
        /// Exports an STL file.
        /// </summary>
        /// <param name="fileName">The file path of the STL file.</param>
        /// <param name="options">The STL export options.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Export(string fileName, STLExportOptions options)
        {
            // Snapshot of the user's export settings, restored in the finally block.
            STLExportOptions current = STLExportOptions.GetCurrent();
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(options.WriteToUserSettings));
                // A null name calls the save overload that takes no file name, which is how
                // Export(options) reaches it.
                if (fileName != null)
                    return DocumentSave.Execute(fileName, new ExportOptions(UserSettings.Default));
                else
                    return DocumentSave.Execute(new ExportOptions(UserSettings.Default));
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                // Restores the captured export settings whether the save succeeded, failed or
                // threw.
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(current.WriteToUserSettings));
            }
        }

        /// <summary>
        /// Exports an STL file.
        /// </summary>
        /// <param name="fileName">The file path of the STL file.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Export(string fileName)
        {
            return Export(fileName, new STLExportOptions());
        }

        /// <summary>
        /// Exports an STL file.
        /// </summary>
        /// <param name="options">The STL export options.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Export(STLExportOptions options)
        {
            return Export(null, options);
        }

        /// <summary>
        /// Exports an STL file.
        /// </summary>
        /// <param name="fileName">The file path of the STL file.</param>
        /// <param name="meshes">The selection of meshes to be exported.</param>
        /// <param name="options">The STL export options.</param>
        /// <returns>Returns the command result.</returns>
        public static CommandResult Export(string fileName, ISelection meshes, STLExportOptions options = null)
        {
            // A null options argument means default export options, still written temporarily to
            // user settings.
            if (options == null)
                options = new STLExportOptions();
            STLExportOptions current = STLExportOptions.GetCurrent();
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(options.WriteToUserSettings));
                // Each selected mesh becomes a selection point with no extra pick data; the
                // initializer's own result is passed through.
                return new CommandResult(new MeshExportCommandInitializer(InteractionWindow.ActiveWindow, (SelectionMethods.GetEvaluations(meshes).Select((IEvaluation m) => new SelectionPoint(m, null))).ToList<SelectionPoint>(), fileName).Execute());
            }
            catch
            {
                return new CommandResult(false);
            }
            finally
            {
                ScriptHelper.ExecuteScriptOnMainThread(new OblaLio.Task(current.WriteToUserSettings));
            }
        }
    }
}
