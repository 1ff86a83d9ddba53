/*
 * Exports the chosen meshes as an STL file. The caller's STL export options are written into the
 * user settings on the main thread, and a mesh export command then runs on the active window with
 * selection points built from the mesh selection. The settings that were in place before are saved
 * first and written back in the finally block, so they return even when the export fails. Any
 * exception is turned into a failed result.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;
using STLExportOptions = OblaLio.Api.V17.Scripting.Commands.CommandOptions.STLExportOptions;

namespace OblaLio.Api.V18.Scripting.Commands
{
	public partial class STLFile
	{
		/// <summary>Exports the given selection as an STL file.</summary>
		/// <param name="fileName">Path to file including filename</param>
		/// <param name="meshes">Selection of the meshes to export</param>
		/// <param name="options">Options for the STL_export</param>
		/// <returns>
		/// STL_export result
		/// </returns>
		public static CommandResult Export(string fileName, ISelection meshes, STLExportOptions options = null)
		{
			// With no options given, a fresh default set is written, so earlier settings have no
			// effect on this export.
			if (options is null)
			{
				options = new STLExportOptions();
			}

			// This snapshot must be taken before the caller's options are written, or the finally
			// block would restore them instead.
			var currentSettings = STLExportOptions.GetCurrent();
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(options.WriteToUserSettings);

				var selectionPoints = SelectionMethods.GetEvaluations(meshes)
					.Select(m => new SelectionPoint(m as IEvaluation)).ToList();

				MeshExportCommandInitializer commandInitializer = new MeshExportCommandInitializer(
					InteractionWindow.ActiveWindow, selectionPoints, fileName);

				return new CommandResult(commandInitializer.Execute());
			}
			catch
			{
				// Any exception gives a failed result to the script instead of being passed up.
				return new CommandResult(false);
			}
			finally
			{
				ScriptHelper.ExecuteScriptOnMainThread(currentSettings.WriteToUserSettings);
			}
		}
	}
}
