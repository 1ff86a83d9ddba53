/*
 * Gives scripts STL import, insert and export by passing options through the user settings: each
 * call saves the current STL options, writes the requested ones on the main thread, runs the
 * document or mesh command, and in finally writes the saved options back. The commands get their
 * options from UserSettings.Default, not from the argument, so the write has to happen before
 * them. Any exception inside the try becomes a failed result rather than propagating.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands.AdditiveManufacturing;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;


namespace OblaLio.Api.V23.Scripting.Commands
{
	using Command = OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult;
	public class STLFile
	{
		[LocalizedParameter("fileName", "ScriptFileName")]
		[LocalizedParameter("options", "ScriptOptions")]
		[LocalizedParameter("maps", "ScriptMaps")]
		public static Command Import(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
		{
			// Saved before the try; restoring it in finally puts the previous settings back
			// whether the import succeeds, fails or throws.
			STLImportOptions oldOptions = STLImportOptions.GetCurrent();
			try
			{
				// A null options throws here, inside the try, so it ends in a failed result.
				ScriptHelper.ExecuteAllOnMainThread(options.WriteToUserSettings);

				return DocumentOpen.Execute(fileName, new ImportOptions(OblaLio.UserSettings.Default), maps);
			}
			catch
			{
				return new Command(false);
			}
			finally
			{
				ScriptHelper.ExecuteAllOnMainThread(oldOptions.WriteToUserSettings);
			}
		}

		[LocalizedParameter("fileName", "ScriptFileName")]
		[LocalizedParameter("options", "ScriptOptions")]
		[LocalizedParameter("maps", "ScriptMaps")]
		public static Command Insert(string fileName, STLImportOptions options, ICommandBinaryData maps = null)
		{
			STLImportOptions oldOptions = STLImportOptions.GetCurrent();
			try
			{
				ScriptHelper.ExecuteAllOnMainThread(options.WriteToUserSettings);

				return DocumentInsert.Execute(fileName, new ImportOptions(OblaLio.UserSettings.Default), maps);
			}
			catch
			{
				return new Command(false);
			}
			finally
			{
				ScriptHelper.ExecuteAllOnMainThread(oldOptions.WriteToUserSettings);
			}
		}

		[LocalizedParameter("fileName", "ScriptFileName")]
		[LocalizedParameter("maps", "ScriptMaps")]
		public static Command Import(string fileName, ICommandBinaryData maps = null)
		{
			// Uses freshly constructed default options, not the ones currently in the settings.
			return Import(fileName, new STLImportOptions(), maps);
		}

		[LocalizedParameter("fileName", "ScriptFileName"), LocalizedParameter("options", "ScriptOptions")]
		public static Command Export(string fileName, STLExportOptions options)
		{
			STLExportOptions oldOptions = STLExportOptions.GetCurrent();
			try
			{
				ScriptHelper.ExecuteAllOnMainThread(options.WriteToUserSettings);
				// A null fileName saves without a file name, which is how Export(options) is
				// served.
				if (fileName == null)
					return DocumentSave.Execute(new ExportOptions(OblaLio.UserSettings.Default));
				return DocumentSave.Execute(fileName, new ExportOptions(OblaLio.UserSettings.Default));
			}
			catch
			{
				return new Command(false);
			}
			finally
			{
				ScriptHelper.ExecuteAllOnMainThread(oldOptions.WriteToUserSettings);
			}
		}

		[LocalizedParameter("fileName", "ScriptFileName")]
		public static Command Export(string fileName)
		{
			return Export(fileName, new STLExportOptions());
		}

		[LocalizedParameter("options", "ScriptOptions")]
		public static Command Export(STLExportOptions options)
		{
			return Export(null, options);
		}

		[LocalizedParameter("fileName", "ScriptFileName")]
		[LocalizedParameter("options", "ScriptOptions")]
		[LocalizedParameter("meshes", "ScriptMeshes")]
		public static Command Export(string fileName, ISelection meshes, STLExportOptions options = null)
		{
			// Null options become default ones, so the write below does not throw.
			if (options == null)
				options = new STLExportOptions();

			STLExportOptions oldOptions = STLExportOptions.GetCurrent();
			try
			{
				ScriptHelper.ExecuteAllOnMainThread(options.WriteToUserSettings);

				// The mesh initializer takes no options object, so the export settings reach it
				// only through the user settings written above; meshes become selection points
				// from their evaluations.
				MeshExportCommandInitializer init = new MeshExportCommandInitializer(InteractionWindow.ActiveWindow,
					SelectionMethods.GetEvaluations(meshes).Select(m => new SelectionPoint(m)).ToList(), fileName);
				bool capsule = init.Execute();
				return new Command(capsule);
			}
			catch
			{
				return new Command(false);
			}
			finally
			{
				ScriptHelper.ExecuteAllOnMainThread(oldOptions.WriteToUserSettings);
			}
		}
	}
}
