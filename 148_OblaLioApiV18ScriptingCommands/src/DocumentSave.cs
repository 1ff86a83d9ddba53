using System;
using OblaLio.Commands.Script;
using OblaLio.Commands.ScriptObject;
using OblaLio.UserInterface;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;
using ApplyOptions = OblaLio.Api.V23.ApplyOptions;
using ExportOptions = OblaLio.Api.V23.ExportOptions;

namespace OblaLio.Api.V18.Scripting.Commands
{
    // Inside the namespace, so that it wins over the V18 Window of the enclosing namespace.
    using Window = OblaLio.Api.V23.Window;

    /// <summary>
    /// Script commands that save or export the active document on the main thread under export
    /// options or file settings.
    /// </summary>
    public class DocumentSave
	{
		private DocumentSave()
		{
		}

		/// <summary>
		/// Save a document to a given filename.  The document is
		/// always saved, no matter what.
		/// <para>If the name is null, empty, or the document is null a 
		/// default document is used if possible.  Providing an empty
		/// name is equivalent to calling Save()
		/// </para>
		/// <para>
		/// If the given path does not exist it will be created.
		/// </para>
		/// </summary>
		/// <param name="filename">The path to the file</param>
		[FileSaveValidation("fileName", "ScriptFileName", "ScriptFileSaveHint")]
		public static CommandResult Execute(string filename)
		{
			// Uses freshly created export options.
			return Execute(filename, ExportOptions.Create());
		}

		/// <summary>
		/// Save a document to a given filename.  The document is
		/// always saved, no matter what.
		/// <para>If the name is null, empty, or the document is null a 
		/// default document is used if possible.  Providing an empty
		/// name is equivalent to calling Save()
		/// </para>
		/// <para>
		/// If the given path does not exist it will be created.
		/// </para>
		/// </summary>
		/// <param name="fileName">The path to the file</param>
		[FileSaveValidation("fileName", "ScriptFileName", "ScriptFileSaveHint")]
		public static CommandResult Execute(string fileName, ExportOptions exportOptions)
		{
			try
			{
				// The export runs on the main thread; the options stay applied only for the
				// duration of the export.
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						using (new ApplyOptions(exportOptions))
						{
							// Exports the active window's document to fileName.
							ApplicationManager.Application.Export(InteractionWindow.ActiveWindow.Document, fileName);
						}
					});
			}
			catch (ArgumentException)
			{
				// Argument errors raised directly are rethrown unchanged.
				throw;
			}
			catch (Exception ex)
			{
				// An argument error wrapped by the main thread call is unwrapped and rethrown; any
				// other failure gives a failed result.
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Save a document to a given filename.  The document is
		/// always saved, no matter what.
		/// <para>If the name is null, empty, or the document is null a 
		/// default document is used if possible.  Providing an empty
		/// name is equivalent to calling Save()
		/// </para>
		/// <para>
		/// If the given path does not exist it will be created.
		/// </para>
		/// </summary>
		/// <param name="fileName">The path to the file</param>
		/// <param name="settigns">The file settings to control export</param>
		[FileSaveValidation("fileName", "ScriptFileName", "ScriptFileSaveHint")]
		public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settigns)
		{
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						// TypedUnwrap is called on the settings, so they must not be null; null
						// inner Settings leaves the file settings unchanged.
						using (new ApplySettings(settigns.TypedUnwrap().Settings))
						{
							ApplicationManager.Application.Export(InteractionWindow.ActiveWindow.Document, fileName);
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
		/// Save a document to a given filename.  The document is
		/// always saved, no matter what.
		/// <para>If the name is null, empty, or the document is null a 
		/// default document is used if possible.  Providing an empty
		/// name is equivalent to calling Save()
		/// </para>
		/// <para>
		/// If the given path does not exist it will be created.
		/// </para>
		/// </summary>
		public static CommandResult Execute(ExportOptions exportOptions)
		{
			// Saves in place through Window.ActiveWindow, not InteractionWindow, without a file
			// name.
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						using (new ApplyOptions(exportOptions))
						{
							Window.ActiveWindow.Document.Save();
						}
					});
			}
			catch (ArgumentException)
			{
				throw;
			}
			catch (Exception ex)
			{
				// Only wrapped argument errors surface; other failures give a failed result.
				var argumentEx = ex.InnerException as ArgumentException;
				if (argumentEx != null)
					throw argumentEx;
				return new CommandResult(false);
			}

			return new CommandResult(true);
		}

		/// <summary>
		/// Save a document to a given filename.  The document is
		/// always saved, no matter what.
		/// <para>If the name is null, empty, or the document is null a 
		/// default document is used if possible.  Providing an empty
		/// name is equivalent to calling Save()
		/// </para>
		/// <para>
		/// If the given path does not exist it will be created.
		/// </para>
		/// </summary>
		/// <param name="settigns">The file settings to control export</param>
		public static CommandResult Execute(IScriptObject<IFileSettings> settigns)
		{
			// Same in-place save, but with file settings swapped in for the duration.
			try
			{
				ScriptHelper.ExecuteScriptOnMainThread(
					() =>
					{
						using (new ApplySettings(settigns.TypedUnwrap().Settings))
						{
							Window.ActiveWindow.Document.Save();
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
	}
}
