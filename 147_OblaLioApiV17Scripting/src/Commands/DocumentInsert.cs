using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.Api.V17.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Command for the Document.Insert
    /// </summary>
    public class DocumentInsert
    {
        private DocumentInsert()
        {        
        }
    
        /// <summary>
        /// Execute the Document.Insert command
        /// </summary>
        /// <returns>The result of executing the command, which can be queried or delegated, along with any binary data generated.</returns>
        /// <param name="filename">The name of the file to be opened.</param>
		public static CommandResult Execute(string filename)
		{
		    // A single file is inserted with default import options and no binary data.
		    return Execute(filename, ImportOptions.Create(), null);
		}

        public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    using (ApplyOptions apply = new ApplyOptions(importOptions))
                    {
                        // Background loading is disabled so that each insert finishes before the
                        // next file is processed.
                        using (var setBackgroundLoading = new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (var fn in fileNames)
                            {
                                // .def files go through the script file manager as one-element
                                // lists; other files are inserted as components with a null first
                                // argument.
                                if (String.Compare(Path.GetExtension(fn), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(ListHelper.List(fn), maps);
                                else
                                    ApplicationManager.Application.InsertComponent(null, fn, false, maps);
                            }
                        }
                    }
                });
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Failures other than ArgumentException give a failed result.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

		/// <summary>
        /// Execute the Document.Insert command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileNames">The list of file names to be opened..</param>
        /// <param name="settings">The settings that will control the importing process.</param>
		public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings)
		{
		    return Execute(fileNames, settings, null);
		}

        public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    // Null settings leave the current file settings and the suppression flag as they
                    // are.
                    using (ApplySettings apply = new ApplySettings(settings.TypedUnwrap().Settings))
                    {
                        using (var setBackgroundLoading = new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (var fn in fileNames)
                            {
                                if (String.Compare(Path.GetExtension(fn), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(ListHelper.List(fn), maps);
                                else
                                    ApplicationManager.Application.InsertComponent(null, fn, false, maps);
                            }
                        }
                    }
                });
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
        /// Execute the Document.Insert command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be opened.</param>
        /// <param name="importOptions">The options that will control the importing process.</param>
        public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
        {
            return Execute(ListHelper.List(fileName), importOptions, maps);
        }

		/// <summary>
        /// Execute the Document.Insert command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be opened.</param>
        /// <param name="settings">The settings that will control the importing process.</param>
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings)
		{
		    return Execute(ListHelper.List(fileName), settings, null);
		}

        public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
		{
		    return Execute(ListHelper.List(fileName), settings, maps);
		}
    }
}
