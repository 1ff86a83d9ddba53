using System.Diagnostics.CodeAnalysis;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using ImportOptions = OblaLio.Api.V23.ImportOptions;
using ExportOptions = OblaLio.Api.V23.ExportOptions;
using STLImportOptions = OblaLio.Api.V17.Scripting.Commands.CommandOptions.STLImportOptions;
using STLExportOptions = OblaLio.Api.V17.Scripting.Commands.CommandOptions.STLExportOptions;

namespace OblaLio.Api.V18.Scripting.Commands
{
	/// <summary>
	/// Implements a static class with methods to import and insert STL files.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "STL", Justification = "Matches program naming")]
	public partial class STLFile
	{
		/// <summary>
		/// Imports the STL_file given the filename and STL_import options.
		/// </summary>
		/// <param name="fileName">Full path to file including filename</param>
		/// <param name="options">Options for the STL_import</param>
		/// <param name="maps">contains ancillary objects, like network credentials</param>
		/// <returns>
		/// STL_import result
		/// </returns>
		public static CommandResult Import(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
		{
			// Require STL file importer to pass all options in CAD_import Options class.
			// Need to call constructor to get current settings, passing Default to the
			// import options call to update the current settings with the passed options.
			var currentSettings = STLImportOptions.GetCurrent();
			// The current settings are captured before the try so the finally block can always
			// restore them, whether the import succeeds, fails or throws.
			try
			{
				// The script's options are written into the user settings on the main thread
				// because the import reads UserSettings.Default rather than the options object.
				ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

				// ImportOptions is built from UserSettings.Default after the write above, so it
				// reflects the options passed in.
				return DocumentOpen.Execute(fileName,
					new ImportOptions(UserSettings.Default), maps);
			}
			catch
			{
				// Any exception is turned into a failed result, so callers see false rather than
				// the exception itself.
				return new CommandResult(false);
			}
			finally
			{
				// Restoring the saved settings here means one script's options never remain in the
				// user settings after the call.
				ScriptHelper.ExecuteScriptOnMainThread(currentSettings.WriteToUserSettings);
			}
		}

		/// <summary>
		/// Inserts the STL_file given the filename and STL_import options.
		/// </summary>
		/// <param name="fileName">Full path to file including filename</param>
		/// <param name="options">Options for the STL_import</param>
		/// <param name="maps">contains ancillary objects, like network credentials</param>
		/// <returns>
		/// STL_import result
		/// </returns>
		public static CommandResult Insert(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
		{
			// Require STL file importer to pass all options in CAD_import Options class.
			// Need to call constructor to get current settings, passing Default to the
			// import options call to update the current settings with the passed options.
			var currentSettings = STLImportOptions.GetCurrent();
			// Same save, apply and restore order as Import; only the command that runs differs.
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

				// Inserts into the current document rather than opening the file as a new
				// document.
				return DocumentInsert.Execute(fileName,
					new ImportOptions(UserSettings.Default), maps);
			}
			catch
			{
				return new CommandResult(false);
			}
			finally
			{
				ScriptHelper.ExecuteScriptOnMainThread(currentSettings.WriteToUserSettings);
			}
		}

		/// <summary>
		/// Imports the STL_file given the filename and STL_import options.
		/// </summary>
		/// <param name="fileName">Full path to file including filename</param>
		/// <param name="maps">contains ancillary objects, like network credentials</param>
		/// <returns>
		/// STL_import result
		/// </returns>
		public static CommandResult Import(string fileName, ICommandBinaryData maps = null)
		{
			// A fresh STLImportOptions is passed so this overload still goes through the save and
			// restore path.
			return Import(fileName, new STLImportOptions(), maps);
		}

		/// <summary>Exports the STL_file given the filename and STL_export options.</summary>
		/// <param name="fileName">Full path to file including filename</param>
		/// <param name="options">Options for the STL_export</param>
		/// <returns>
		/// STL_export result
		/// </returns>
		public static CommandResult Export(string fileName, STLExportOptions options)
		{
			// Taken before the try so the finally block can put the user's export settings back.
			var currentSettings = STLExportOptions.GetCurrent();
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

				// A null fileName saves with the export options but no explicit path; otherwise
				// the given path is used.
				return fileName is null
					? DocumentSave.Execute(new ExportOptions(UserSettings.Default))
					: DocumentSave.Execute(fileName, new ExportOptions(UserSettings.Default));
			}
			catch
			{
				// Failures come back as a false result instead of propagating.
				return new CommandResult(false);
			}
			finally
			{
				ScriptHelper.ExecuteScriptOnMainThread(currentSettings.WriteToUserSettings);
			}
		}

		/// <summary>Exports the STL_file given the filename.</summary>
		/// <param name="fileName">Full path to file including filename</param>
		/// <returns>
		/// STL_export result
		/// </returns>
		public static CommandResult Export(string fileName)
		{
			// Default options still overwrite and then restore the user settings around the save.
			return Export(fileName, new STLExportOptions());
		}

		/// <summary>Exports the STL_file given the STL_export options.</summary>
		/// <param name="options">Options for the STL_export</param>
		/// <returns>
		/// STL_export result
		/// </returns>
		public static CommandResult Export(STLExportOptions options)
		{
			// Routes to the null fileName branch of Export.
			return Export(null, options);
		}
	}
}
