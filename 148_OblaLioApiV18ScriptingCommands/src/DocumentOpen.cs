using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using ApplyOptions = OblaLio.Api.V23.ApplyOptions;
using ImportOptions = OblaLio.Api.V23.ImportOptions;

namespace OblaLio.Api.V18.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Script commands that open documents on the main thread under import options or file
    /// settings.
    /// </summary>
    public class DocumentOpen
	{
		private DocumentOpen()
		{
		}

		/// <summary>
		/// Open a OblaLio document into the application.
		/// </summary>
		/// <param name="filename">The full-qulified path to a document</param>
		public static CommandResult Execute(string filename)
		{
			// Uses freshly created import options and no extra content streams.
			return Execute(filename, ImportOptions.Create(), null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings)
		{
			return Execute(fileNames, settings, null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="importOptions">Options to control interpretation during import</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[IgnoreValidation("maps")]
		public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
		{
			try
			{
				// Opening runs on the main thread; options or settings stay applied for the whole
				// batch and are restored when it ends.
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						using (new ApplyOptions(importOptions))
						{
							foreach (var fileName in fileNames)
							{
								Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(fileName, maps);
							}
						}
					});
			}
			catch (ArgumentException)
			{
				// Argument errors raised directly reach the caller unchanged.
				throw;
			}
			catch (Exception ex)
			{
				// An argument error wrapped by the main thread call is unwrapped and rethrown. Any
				// other failure gives a failed result.
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[IgnoreValidation("maps")]
		public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
		{
			// Same flow as the import options overload, but swaps the user file settings for the
			// batch.
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						// TypedUnwrap is called on settings, so settings must not be null here.
						using (new ApplySettings(settings.TypedUnwrap().Settings))
						{
							foreach (var fileName in fileNames)
							{
								Session.Current.ScriptingContext.ScriptFileManager.OpenSCDocDocument(fileName, maps);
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
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="importOptions">Options to control interpretation during import</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[IgnoreValidation("maps")]
		public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
		{
			// Wraps the single name in a list and delegates to the list overload.
			return Execute(fileName.List(), importOptions, maps);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="importOptions">Options to control interpretation during import</param>
		public static CommandResult Execute(string fileName, ImportOptions importOptions)
		{
			return Execute(fileName.List(), importOptions, null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings)
		{
			return Execute(fileName.List(), settings, null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[IgnoreValidation("maps")]
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
		{
			return Execute(fileName.List(), settings, maps);
		}
	}

	/// <summary>
	/// Temporarily replaces the user file settings and suppresses settings watching, restoring both
	/// on Dispose.
	/// </summary>
	internal class ApplySettings : IDisposable
	{
		private readonly FileSettings oldSettings;
		private readonly bool wasSuppressed;

		public ApplySettings(FileSettings settings)
		{
			// With null settings nothing is changed; wasSuppressed records the current state, so
			// Dispose leaves IsSuppressed as it was.
			if (settings == null)
			{
				this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
				this.oldSettings = null;
				return;
			}

			// Suppression is saved before the settings are swapped so Dispose can put back the
			// earlier state.
			this.wasSuppressed = WatchSettingsProperty.IsSuppressed;
			WatchSettingsProperty.IsSuppressed = true;
			this.oldSettings = UserSettings.Default.FileSettings;
			UserSettings.Default.FileSettings = settings;
		}

		public void Dispose()
		{
			// Settings are restored only when they were replaced; suppression is restored either
			// way.
			if (this.oldSettings != null)
				UserSettings.Default.FileSettings = this.oldSettings;

			WatchSettingsProperty.IsSuppressed = this.wasSuppressed;
		}
	}
}
