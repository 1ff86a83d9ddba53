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
    /// Command for the Document.Open
    /// </summary>
    public class DocumentOpen
    {
        /// <summary>
        /// The constructor is private because the class exposes only static Execute overloads.
        /// </summary>
        private DocumentOpen()
        {        
        }
    
        /// <summary>
        /// Execute the Document.Open command
        /// </summary>
        /// <returns>The result of executing the command, which can be queried or delegated, along with any binary data generated.</returns>
        /// <param name="filename">The name of the file to be opened.</param>
		public static CommandResult Execute(string filename)
		{
		    return Execute(filename, ImportOptions.Create(), null);
		}

        public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
        {
            try
            {
                // Opening runs on the main thread. The options and the background-loading flag
                // stay in force only inside this callback.
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    using (ApplyOptions apply = new ApplyOptions(importOptions))
                    {
                        // Background loading is disabled for the duration, so each file is loaded
                        // before the next one starts and before the call returns.
                        using (var setBackgroundLoading = new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (var fn in fileNames)
                            {
                                // Files with the .def extension, matched case-insensitively, go
                                // through the script file manager; any other extension is opened
                                // by the application.
                                if (String.Compare(Path.GetExtension(fn), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(fn, maps);
                                else
                                    ApplicationManager.Application.OpenDocument(fn, false, maps);
                            }
                        }
                    }
                });
            }
            catch (ArgumentException)
            {
                // An ArgumentException is rethrown as it is; one wrapped as an inner exception is
                // unwrapped below.
                throw;
            }
            catch (Exception ex)
            {
                // Every other failure is reported as a failed result.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

		/// <summary>
        /// Execute the Document.Open command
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
                    // Unwrapping happens inside the main-thread callback, so a null settings
                    // object fails there and reaches the catch blocks below.
                    using (ApplySettings apply = new ApplySettings(settings.TypedUnwrap().Settings))
                    {
                        using (var setBackgroundLoading = new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (var fn in fileNames)
                            {
                                if (String.Compare(Path.GetExtension(fn), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
                                    Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(fn, maps);
                                else
                                    ApplicationManager.Application.OpenDocument(fn, false, maps);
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
        /// Execute the Document.Open command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be opened.</param>
        /// <param name="importOptions">The options that will control the importing process.</param>
        public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
        {
            return Execute(ListHelper.List(fileName), importOptions, maps);
        }

        /// <summary>
        /// Execute the Document.Open command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be opened.</param>
        /// <param name="importOptions">The options that will control the importing process.</param>
		public static CommandResult Execute(string fileName, ImportOptions importOptions)
		{
		    return Execute(ListHelper.List(fileName), importOptions, null);
		}

		/// <summary>
        /// Execute the Document.Open command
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
    
	/// <summary>
	/// Replaces the user file settings for the lifetime of the object and restores them on Dispose.
	/// Watching the settings property is suppressed in the meantime.
	/// </summary>
	class ApplySettings : IDisposable
	{
		private readonly FileSettings oldSettings;
		private readonly bool wasSuppressed;

		public ApplySettings(FileSettings settings)
		{
			// With null settings nothing is replaced and wasSuppressed keeps the current state, so
			// Dispose leaves IsSuppressed as it was before.
			if (settings == null)
			{
				this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
				this.oldSettings = null;
				return;
			}

			// The previous suppression state is saved before suppressing, so nested uses restore
			// correctly.
			this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
			WatchSettingsProperty.IsSuppressed = true;
			this.oldSettings = UserSettings.Default.FileSettings;
			UserSettings.Default.FileSettings = settings;
		}

		public void Dispose()
		{
			// A null oldSettings marks the null-settings case; the current settings are left as
			// they are.
			if (this.oldSettings != null)
				UserSettings.Default.FileSettings = this.oldSettings;
			WatchSettingsProperty.IsSuppressed = this.wasSuppressed;
		}
	}    
}
