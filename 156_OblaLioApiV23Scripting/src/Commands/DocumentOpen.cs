/*
 * Script commands that open one or more document files, calling
 * ScriptFileManager.OpenSCDocDocument once per file name with the file name passed as is. The
 * collection overloads do the work in one action handed to ScriptHelper.ExecuteAllOnMainThread.
 * Inside it, a disposable scope (ApplyOptions, ApplyWorkbenchSettings, ApplySettings) or a
 * temporary swap of the configuration file holds the options only while the files open. The
 * single-name overloads at the end wrap the name in a one-element list and forward to them. No
 * overload here sets a SetFlag scope around the opens.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public class DocumentOpen
    {
        /// <summary>
        /// Private, so the class is used only through its static Execute overloads.
        /// </summary>
        private DocumentOpen( )
        {
        }

        [LocalizedParameter("filename", "ScriptFilename")]
        public static CommandResult Execute( string filename )
        {
            // Uses default options from ImportOptions.Create and no maps, through the single-name
            // overload that wraps the name in a list.
            return Execute( filename, ImportOptions.Create( ), null );
        }

        /// <summary>
        /// Opens each file in enumeration order with the import options applied for the whole loop
        /// and the same maps handed to every open. The loop stops at the first failing open, and
        /// this method does not undo earlier opens.
        /// </summary>
        [IgnoreValidation("maps"), LocalizedParameter("fileNames", "ScriptFileNames"),
         LocalizedParameter("importOptions", "ScriptImportOptions")]
        public static CommandResult Execute( ICollection<string> fileNames, ImportOptions importOptions,
                                             ICommandBinaryData maps )
        {
            // All overloads share this error shape: an ArgumentException, thrown directly or as
            // the inner exception of a wrapper from the main-thread call, reaches the script,
            // while any other exception makes the command report failure.
            try
            {
                // The helper is called once, so the whole loop runs as a single action.
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // The options scope is disposed when the loop ends
                                                             // or an open throws, so the options do not outlast
                                                             // the command.
                                                             using (new ApplyOptions(importOptions))
                                                             {
                                                                 foreach (var filename in fileNames)
                                                                 {
                                                                     Session.Current.ScriptingContext.ScriptFileManager.
                                                                             OpenSCDocDocument(filename, maps);
                                                                 }
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Only the inner exception is looked at, one level deep, so an ArgumentException
                // nested deeper gives a failed result like any other failure.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            // Reached only when the action finished; an empty collection opens nothing.
            return new CommandResult(true);
        }

        /// <summary>
        /// Workbench-settings variant. When maps implements IHasWorkbenchSettings it receives the
        /// converted settings, ApplyWorkbenchSettings installs them on the current file settings
        /// for the loop, and maps is also passed to every open.
        /// </summary>
        [IgnoreValidation("maps"), LocalizedParameter("fileNames", "ScriptFileNames"),
         LocalizedParameter("importOptions", "ScriptImportOptions")]
        public static CommandResult Execute( ICollection<string> fileNames, CommandOptions.WorkbenchSettings importOptions,
                                             ICommandBinaryData maps )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // A null maps or one without IHasWorkbenchSettings
                                                             // skips this step, and nothing resets the Settings
                                                             // written here after the command.
                                                             var hasSettings = maps as IHasWorkbenchSettings;
                                                             if (hasSettings != null)
                                                                 hasSettings.Settings = importOptions.ToInternal( );
                                                             // ToInternal is called again for this scope rather
                                                             // than reusing the value given to maps.
                                                             using (
                                                                     new ApplyWorkbenchSettings(importOptions.ToInternal(
                                                                                                        )))
                                                             {
                                                                 // Each open gets the file name directly, not wrapped
                                                                 // in a list.
                                                                 foreach (var filename in fileNames)
                                                                 {
                                                                     Session.Current.ScriptingContext.ScriptFileManager.
                                                                             OpenSCDocDocument(filename, maps);
                                                                 }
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
        /// Opens the files under another configuration file. The live file is backed up to its path
        /// plus .ScriptBackup, overwritten by configFilePath, and the settings helper is reset.
        /// After the opens, the finally copies the backup back and resets again, also when an open
        /// throws.
        /// </summary>
        [IgnoreValidation("maps"), LocalizedParameter("fileNames", "ScriptFileNames"),
         LocalizedParameter("configFilePath", "ScriptConfigFilePath")]
        public static CommandResult Execute( ICollection<string> fileNames, string configFilePath )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             string configFile =
                                                                     Session.ApplicationContext.
                                                                             ConfigurationFilePath;
                                                             // The backup overwrites any file of that name and is
                                                             // left on disk after the restore.
                                                             System.IO.File.Copy(configFile, configFile + ".ScriptBackup",
                                                                                 true);
                                                             // The copies run before the try, so a copy that
                                                             // throws skips both the restore and the resets and
                                                             // goes straight to the catch blocks.
                                                             System.IO.File.Copy(configFilePath, configFile, true);
                                                             try
                                                             {
                                                                 // Reset gets the application context's headless flag
                                                                 // both times it is called.
                                                                 Properties.SettingsAPIHelper.Reset(
                                                                                                    Session.
                                                                                                            ApplicationContext
                                                                                                           .
                                                                                                            IsHeadless);
                                                                 foreach (var filename in fileNames)
                                                                 {
                                                                     // Opens here get null maps, since this overload
                                                                     // takes none.
                                                                     Session.Current.ScriptingContext.ScriptFileManager.
                                                                             OpenSCDocDocument(filename, null);
                                                                 }
                                                             }
                                                             finally
                                                             {
                                                                 // Restoring in finally means an open that throws
                                                                 // still puts the original configuration file back
                                                                 // before the exception reaches the catch blocks.
                                                                 System.IO.File.Copy(configFile + ".ScriptBackup",
                                                                                     configFile, true);
                                                                 Properties.SettingsAPIHelper.Reset(
                                                                                                    Session.
                                                                                                            ApplicationContext
                                                                                                           .
                                                                                                            IsHeadless);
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
        /// Opens with the given file settings and no maps.
        /// </summary>
        [LocalizedParameter("fileNames", "ScriptFileNames"), LocalizedParameter("settings", "ScriptSettings")]
        public static CommandResult Execute( ICollection<string> fileNames, IScriptObject<IFileSettings> settings )
        {
            return Execute(fileNames, settings, null);
        }

        /// <summary>
        /// Installs the unwrapped file settings through ApplySettings for the whole loop and passes
        /// maps to every open. A null Settings inside the script object leaves the current file
        /// settings in use.
        /// </summary>
        [LocalizedParameter("fileNames", "ScriptFileNames"), LocalizedParameter("settings", "ScriptSettings")]
        [IgnoreValidation("maps")]
        public static CommandResult Execute( ICollection<string> fileNames, IScriptObject<IFileSettings> settings, ICommandBinaryData maps )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             using (new ApplySettings(settings.TypedUnwrap().Settings))
                                                             {
                                                                 foreach (var filename in fileNames)
                                                                 {
                                                                     Session.Current.ScriptingContext.ScriptFileManager.
                                                                             OpenSCDocDocument(filename, maps);
                                                                 }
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

        #region Helpers For Old Scripts APIS

        /// <summary>
        /// Single-name forms for older scripts: each wraps the name in a one-element list and
        /// forwards to the matching collection overload.
        /// </summary>
        [IgnoreValidation( "maps" ), LocalizedParameter( "fileNames", "ScriptFileNames" ),
         LocalizedParameter( "importOptions", "ScriptImportOptions" )]
        public static CommandResult Execute( string fileName, CommandOptions.WorkbenchSettings importOptions, ICommandBinaryData maps )
        {
            return Execute( ListHelper.List<string>( fileName ), importOptions, maps );
        }

        /// <summary>
        /// Same forwarding for the import-options overload with maps.
        /// </summary>
        [IgnoreValidation( "maps" ), LocalizedParameter( "fileNames", "ScriptFileNames" ),
         LocalizedParameter( "importOptions", "ScriptImportOptions" )]
        public static CommandResult Execute( string fileName, ImportOptions importOptions, ICommandBinaryData maps )
        {
            return Execute( ListHelper.List<string>( fileName), importOptions, maps );
        }

        /// <summary>
        /// Forwards with null maps.
        /// </summary>
        [LocalizedParameter("fileNames", "ScriptFileNames"), LocalizedParameter("importOptions", "ScriptImportOptions")]
        public static CommandResult Execute( string fileName, ImportOptions importOptions )
        {
            return Execute( ListHelper.List<string>( fileName ), importOptions, null );
        }

        /// <summary>
        /// Forwards to the configuration-file overload.
        /// </summary>
        [LocalizedParameter( "fileNames", "ScriptFileNames" ),
         LocalizedParameter( "configFilePath", "ScriptConfigFilePath" )]
        public static CommandResult Execute( string fileName, string configFilePath )
        {
            return Execute( ListHelper.List<string>( fileName ), configFilePath );
        }

        /// <summary>
        /// Forwards with file settings and null maps.
        /// </summary>
        [LocalizedParameter("fileNames", "ScriptFileNames"), LocalizedParameter("settings", "ScriptSettings")]
        public static CommandResult Execute( string fileName, IScriptObject<IFileSettings> settings )
        {
            return Execute( ListHelper.List<string>( fileName ), settings, null );
        }

        /// <summary>
        /// Forwards with file settings and maps.
        /// </summary>
        [IgnoreValidation( "maps" ), LocalizedParameter( "fileNames", "ScriptFileNames" ),
         LocalizedParameter( "settings", "ScriptSettings" )]
        public static CommandResult Execute( string fileName, IScriptObject<IFileSettings> settings, ICommandBinaryData maps )
        {
            return Execute( ListHelper.List<string>( fileName ), settings, maps );
        }

        #endregion
    }
}
