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
    /// Script commands that insert files into the active document; these calls are marked to be
    /// ignored by script tracking.
    /// </summary>
    public class DocumentInsert
	{
		private DocumentInsert()
		{
		}

		/// <summary>
		/// Open a OblaLio document into the application.
		/// </summary>
		/// <param name="filename">The full-qulified path to a document</param>
		[ScriptIgnoreTracking]
		[FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
		public static CommandResult Execute(string filename)
		{
			// Uses freshly created import options and no extra content streams.
			return Execute(filename, ImportOptions.Create(), null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		[ScriptIgnoreTracking]
		public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings)
		{
			return Execute(fileNames, settings, null);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="importOptions">Options to control interpretation during import</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[ScriptIgnoreTracking]
		[IgnoreValidation("maps")]
		public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
		{
			try
			{
				// The insert runs on the main thread with background loading of package parts
				// disabled for the whole batch.
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						using (new ApplyOptions(importOptions))
						using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
						{
							// Files are inserted one by one in list order; a failure stops the
							// remaining inserts.
							foreach (string filename in fileNames)
							{
								// The ".def" extension is matched ignoring case; those files go
								// through the script file manager, and anything else is inserted
								// as a component.
								if (string.Compare(Path.GetExtension(filename), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
								{
									Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(ListHelper.List(filename), maps);
								}
								else
								{
									ApplicationManager.Application.InsertComponent(null, filename, false, maps);
								}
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
				// A wrapped argument error is unwrapped and rethrown; any other failure gives a
				// failed result.
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Open a list of OblaLio documents into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileNames">A list of full-qualified document paths</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[ScriptIgnoreTracking]
		[IgnoreValidation("maps")]
		public static CommandResult Execute(ICollection<string> fileNames, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
		{
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						// TypedUnwrap requires non-null settings; file settings are swapped for
						// the whole batch and restored afterwards.
						using (new ApplySettings(settings.TypedUnwrap().Settings))
						using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
						{
							foreach (string filename in fileNames)
							{
								// Routing works as in the import options overload: only ".def"
								// files, ignoring case, use the script file manager.
								if (string.Compare(Path.GetExtension(filename), ".def", StringComparison.InvariantCultureIgnoreCase) == 0)
								{
									Session.Current.ScriptingContext.ScriptFileManager.InsertSCDocDocument(ListHelper.List(filename), maps);
								}
								else
								{
									ApplicationManager.Application.InsertComponent(null, filename, false, maps);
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
				// As above, only argument errors surface; anything else reports failure.
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Open a OblaLio document into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="importOptions">Options to control interpretation during import</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[ScriptIgnoreTracking]
		[FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
		[IgnoreValidation("maps")]
		public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
		{
			// Wraps the single name in a list and delegates to the list overload.
			return Execute(fileName.List(), importOptions, maps);
		}

		/// <summary>
		/// Open a OblaLio document into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		[ScriptIgnoreTracking]
		[FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings)
		{
			return Execute(fileName.List(), settings, null);
		}

		/// <summary>
		/// Open a OblaLio document into the application for each supplied list of filenames.
		/// </summary>
		/// <param name="fileName">A full-qualified document path</param>
		/// <param name="settings">The file settings to control interpretation during import keyed by file name</param>
		/// <param name="maps">Optional extra content streams, used to embed original archives in documents</param>
		[ScriptIgnoreTracking]
		[FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
		[IgnoreValidation("maps")]
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
		{
			return Execute(fileName.List(), settings, maps);
		}
	}
}
