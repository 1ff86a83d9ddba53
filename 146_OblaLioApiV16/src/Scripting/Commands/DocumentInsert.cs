using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    using IPart = OblaLio.IPart;
    /// <summary>
    /// A command that inserts a file into the current design.
    /// </summary>
    public class DocumentInsert
    {
        /// <summary>
        /// The private constructor keeps this a static-only command holder; scripts call the
        /// Execute overloads and never create an instance.
        /// </summary>
        private DocumentInsert() { }

        /// <summary>
        /// Executes the command to import a file.
        /// </summary>
        /// <param name="filename">The path of the file to insert.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(string filename)
        {
            // Uses fresh default import options and no command map; a single file name is widened
            // to a one-item list by the overload it reaches.
            return Execute(filename, ImportOptions.Create(), null);
        }

        /// <summary>
        /// Executes the command to import a file using a command map file.
        /// </summary>
        /// <param name="fileNames">The paths of the files to insert.</param>
        /// <param name="importOptions">The options to use in the import.</param>
        /// <param name="maps">The command map file to use with the import.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
        {
            try
            {
                // The insert runs as a task on the main thread, so any failure inside it comes
                // back wrapped; the catch blocks below unwrap only argument errors.
                ScriptHelper.ExecuteScriptOnMainThread(
                    new OblaLio.Task(
                        () =>
                        {
                            // Disposal order matters: background loading is restored first, then
                            // the import options, so no insert runs with the options but without
                            // the flag.
                            using (new ApplyOptions(importOptions))
                            using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                                foreach (string fileName in fileNames)
                                    ApplicationManager.Application.InsertComponent((IPart)null, fileName, false, maps);
                        }));
            }
            catch (ArgumentException)
            {
                // Argument errors raised directly are rethrown unchanged so scripts see the
                // original stack and message.
                throw;
            }
            catch (Exception ex)
            {
                // A wrapped argument error is unwrapped; any other failure gives a failed result.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            // Success is reported only when every insert completed without an exception.
            return new CommandResult(true);
        }

        /// <summary>
        /// Executes the command to import a file.
        /// </summary>
        /// <param name="fileNames">The paths of the files to insert.</param>
        /// <param name="settings">The import settings to use.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(ICollection<string> fileNames, IScriptObject_Legacy<IFileSettings_Legacy> settings)
        {
            return Execute(fileNames, settings, null);
        }

        /// <summary>
        /// Executes the command to import a file using a command map file.
        /// </summary>
        /// <param name="fileNames">The paths of the files to insert.</param>
        /// <param name="settings">The import settings to use.</param>
        /// <param name="maps">The command map file to use with the import.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(ICollection<string> fileNames, IScriptObject_Legacy<IFileSettings_Legacy> settings, ICommandBinaryData maps)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(
                    new OblaLio.Task(
                        () =>
                        {
                            // Same pattern as the options overload, but the settings come from the
                            // legacy script wrapper; they apply only for the duration of the loop.
                            using (new ApplySettings(settings.TypedUnwrap().Settings))
                            using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                                foreach (string fileName in fileNames)
                                    ApplicationManager.Application.InsertComponent((IPart)null, fileName, false, maps);
                        }));
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Executes the command to import a file using a command map file.
        /// </summary>
        /// <param name="fileName">The path of the file to insert.</param>
        /// <param name="importOptions">The options to use in the import.</param>
        /// <param name="maps">The command map file to use with the import.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
        {
            // Each single-file overload turns the name into a one-item list and forwards, so all
            // the real work and error handling lives in the two collection overloads.
            return Execute(fileName.List<string>(), importOptions, maps);
        }

        /// <summary>
        /// Executes the command to import a file.
        /// </summary>
        /// <param name="fileName">The path of the file to insert.</param>
        /// <param name="importOptions">The options to use in the import.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(string fileName, ImportOptions importOptions)
        {
            return Execute(fileName.List<string>(), importOptions, null);
        }

        /// <summary>
        /// Executes the command to import a file.
        /// </summary>
        /// <param name="fileName">The path of the file to insert.</param>
        /// <param name="settings">The import settings to use.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(string fileName, IScriptObject_Legacy<IFileSettings_Legacy> settings)
        {
            return Execute(fileName.List<string>(), settings, null);
        }

        /// <summary>
        /// Executes the command to import a file using a command map file.
        /// </summary>
        /// <param name="fileName">The path of the file to insert.</param>
        /// <param name="settings">The import settings to use.</param>
        /// <param name="maps">The command map file to use with the import.</param>
        /// <returns>The result of the command.</returns>
        public static CommandResult Execute(string fileName, IScriptObject_Legacy<IFileSettings_Legacy> settings, ICommandBinaryData maps)
        {
            return Execute(fileName.List<string>(), settings, maps);
        }
    }
}
