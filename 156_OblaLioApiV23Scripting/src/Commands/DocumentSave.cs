/*
 * Script commands that write the document of the active window, either exported to a named file or
 * saved in place, with options held only while the write runs. Each overload works in one action
 * handed to ScriptHelper.ExecuteAllOnMainThread, inside a disposable scope (ApplyOptions,
 * ApplySettings) or a temporary swap of the configuration file. Exports pass the document of
 * InteractionWindow.ActiveWindow, cast to IHostWindow, to ApplicationManager.Application.Export.
 * In-place saves call Save on Window.ActiveWindow.Document. Results follow one rule:
 * ArgumentExceptions reach the caller, and other failures give a failed CommandResult.
 */
using System;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Scripting;
using OblaLio.Commands.ScriptObject;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class DocumentSave
    {
        /// <summary>
        /// Private, so the class is used only through its static Execute overloads.
        /// </summary>
        private DocumentSave( )
        {
        }

        [FileSaveValidation("fileName", "ScriptFileName", "ScriptFileSaveHint")]
        public static CommandResult Execute( string filename )
        {
            // Exports with default options from ExportOptions.Create.
            return Execute( filename, ExportOptions.Create( ) );
        }

        /// <summary>
        /// Exports the active window's document to fileName, with the export options applied only
        /// for the export call.
        /// </summary>
        [LocalizedParameter("exportOptions", "ScriptExportOptions"),
         FileSaveValidation( "fileName", "ScriptFileName", "ScriptFileSaveHint" )]
        public static CommandResult Execute( string fileName, ExportOptions exportOptions )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // The options scope is disposed once Export returns
                                                             // or throws.
                                                             using (new ApplyOptions(exportOptions))
                                                             {
                                                                 // If the active window is not an IHostWindow, the
                                                                 // cast throws inside the action and nothing is
                                                                 // exported.
                                                                 ApplicationManager.Application.Export(
                                                                                                       ( (IHostWindow)
                                                                                                               InteractionWindow
                                                                                                              .ActiveWindow)
                                                                                                               .
                                                                                                               Document,
                                                                                                       fileName);
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                // A bare throw keeps the original stack trace of a direct ArgumentException.
                throw;
            }
            catch (Exception exception)
            {
                // An ArgumentException wrapped one level deep is passed on; every other failure
                // gives a failed result.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            // Reached only if the action finished without throwing.
            return new CommandResult(true);
        }

        /// <summary>
        /// Exports with the unwrapped file settings installed through ApplySettings; a null
        /// Settings in the script object exports under the current file settings.
        /// </summary>
        [LocalizedParameter("settings", "ScriptSettings"),
         FileSaveValidation( "fileName", "ScriptFileName", "ScriptFileSaveHint" )]
        public static CommandResult Execute( string fileName, IScriptObject<IFileSettings> settings )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             using (new ApplySettings(settings.TypedUnwrap().Settings))
                                                             {
                                                                 ApplicationManager.Application.Export(
                                                                                                       ( (IHostWindow)
                                                                                                               InteractionWindow
                                                                                                              .ActiveWindow)
                                                                                                               .
                                                                                                               Document,
                                                                                                       fileName);
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Throwing the inner object directly restarts its stack trace at this line.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Saves the active window's document in place while the file at configFilePath stands in
        /// for the live configuration file. The live file is backed up to its path plus
        /// .ScriptBackup and copied back in the finally, with a settings reset after the swap and
        /// another after the restore.
        /// </summary>
        [IgnoreValidation("maps")]
        public static CommandResult Execute( string fileName, string configFilePath )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             string configFile =
                                                                     Session.ApplicationContext.ConfigurationFilePath;
                                                             // The backup overwrites any earlier file of that
                                                             // name and stays on disk after the restore.
                                                             System.IO.File.Copy(configFile, configFile + ".ScriptBackup",
                                                                                 true);
                                                             // Both copies sit before the try, so if one throws,
                                                             // no restore or reset runs and the exception goes to
                                                             // the catch blocks.
                                                             System.IO.File.Copy(configFilePath, configFile, true);
                                                             try
                                                             {
                                                                 Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
                                                                 // Save is called on the document of
                                                                 // Window.ActiveWindow, not through the Export path
                                                                 // used by the overloads that export to a file name.
                                                                 Window.ActiveWindow.Document.Save( );
                                                             }
                                                             finally
                                                             {
                                                                 // Runs even when Save throws, so the original
                                                                 // configuration file is back before the exception
                                                                 // reaches the catch blocks.
                                                                 System.IO.File.Copy( configFile + ".ScriptBackup",
                                                                                      configFile, true );
                                                                 Properties.SettingsAPIHelper.Reset(Session.ApplicationContext.IsHeadless);
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Saves the active window's document in place with the export options applied for the
        /// duration of the save.
        /// </summary>
        [LocalizedParameter("exportOptions", "ScriptExportOptions")]
        public static CommandResult Execute( ExportOptions exportOptions )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             using (new ApplyOptions(exportOptions))
                                                             {
                                                                 Window.ActiveWindow.Document.Save( );
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // As in the other overloads, only an ArgumentException one level down is passed
                // on.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Saves in place with the unwrapped file settings installed through ApplySettings until
        /// the save ends.
        /// </summary>
        [LocalizedParameter("settings", "ScriptSettings")]
        public static CommandResult Execute( IScriptObject<IFileSettings> settings )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             using (new ApplySettings(settings.TypedUnwrap().Settings))
                                                             {
                                                                 Window.ActiveWindow.Document.Save( );
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }
    }
}
