using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.UserInterface;
using System;

namespace OblaLio.Api.V17.Scripting.Commands
{
    // Inside the namespace, so that it wins over the V17 Window of the enclosing namespace.
    using Window = OblaLio.Api.V23.Window;

    /// <summary>
    /// Command for the Document.Save
    /// </summary>
    public class DocumentSave
    {
        private DocumentSave()
        {        
        }
    
        /// <summary>
        /// Execute the Document.Save command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="filename">The name of the file to be saved.</param>
		public static CommandResult Execute(string filename)
		{
		    // Saving with a file name exports the active window's document to that file under
		    // default export options.
		    return Execute(filename, ExportOptions.Create());
		}

		
		/// <summary>
        /// Execute the Document.Save command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be saved.</param>
        /// <param name="exportOptions">The options that will control the exporting process.</param>
        public static CommandResult Execute(string fileName, ExportOptions exportOptions)
        {
            try
            {
                // The export runs on the main thread, and the options apply only while the export
                // is running.
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    using (ApplyOptions apply = new ApplyOptions(exportOptions))
                    {
                        // This uses InteractionWindow.ActiveWindow cast to IHostWindow, while the
                        // overloads without a file name use Window.ActiveWindow.
                        ApplicationManager.Application.Export(((IHostWindow)InteractionWindow.ActiveWindow).Document, fileName);
                    }
                });
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Only ArgumentException, whether direct or wrapped as an inner exception, reaches
                // the caller. Other failures give a failed result.
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Execute the Document.Save command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="fileName">The file name to be saved.</param>
        /// <param name="settings">The settings that will control the exporting process.</param>
        public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    using (ApplySettings apply = new ApplySettings(settings.TypedUnwrap().Settings))
                    {
                        ApplicationManager.Application.Export(((IHostWindow)InteractionWindow.ActiveWindow).Document, fileName);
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
        /// Execute the Document.Save command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="exportOptions">The options that will control the exporting process.</param>
        public static CommandResult Execute(ExportOptions exportOptions)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    using (ApplyOptions apply = new ApplyOptions(exportOptions))
                    {
                        // Without a file name the active document is saved in place; the export
                        // options apply only for this save.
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
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Execute the Document.Save command
        /// </summary>
        /// <returns>The result of executing the command</returns>
        /// <param name="settings">The settings that will control the exporting process.</param>
        public static CommandResult Execute(IScriptObject<IFileSettings> settings)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(() => {
                    // The settings are applied around the save and restored once it finishes, even
                    // if the save throws.
                    using (ApplySettings apply = new ApplySettings(settings.TypedUnwrap().Settings))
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
                if (ex.InnerException is ArgumentException)
                    throw ex.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }
    }
}
