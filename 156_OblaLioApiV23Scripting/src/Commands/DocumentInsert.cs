/*
 * Script commands that insert one or more document files, with each overload setting up the
 * options in force a different way. Single-name overloads wrap the name in a one-element list and
 * forward to the collection overloads. Those overloads do the work in one action handed to
 * ScriptHelper.ExecuteAllOnMainThread. Inside it, a disposable scope (ApplyOptions,
 * ApplyWorkbenchSettings, ApplySettings, or a temporary swap of the configuration file) holds the
 * options, mostly under a SetFlag on PackagePartArchiverManager.DisableBackgroundLoading.
 * ScriptFileManager.InsertSCDocDocument is called once per file. Each collection overload maps the
 * outcome to a CommandResult the same way.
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
    public class DocumentInsert
    {
        /// <summary>
        /// Private, so the class is used only through its static Execute overloads.
        /// </summary>
        private DocumentInsert( )
        {
        }

        [FileOpenValidation( "fileName", "ScriptFileName", "ScriptFileOpenHint" )]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( string filename )
        {
            // Uses default options from ImportOptions.Create and no maps, going through the
            // single-name overload with options and maps, which wraps the name in a list.
            return Execute( filename, ImportOptions.Create( ), null );
        }

        [FileOpenValidation( "fileName", "ScriptFileName", "ScriptFileOpenHint" )]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( string filename, string configFilePath )
        {
            // Wraps the name in a one-element list so that the configuration-file overload does
            // the work.
            return Execute( ListHelper.List<string>( filename ), configFilePath );
        }

        /// <summary>
        /// Inserts each named file with the import options applied and the same maps passed to
        /// every insert. A failing insert stops the remaining files, and this method does not undo
        /// the files inserted before it.
        /// </summary>
        [IgnoreValidation("maps")]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps )
        {
            try
            {
                // The helper is called once for the whole loop, so all inserts happen inside a
                // single action rather than one action per file.
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // ApplyOptions wraps the SetFlag scope, so the flag
                                                             // is released first and the options are undone last,
                                                             // also when an insert throws.
                                                             using (new ApplyOptions(importOptions))
                                                             {
                                                                 using (
                                                                         new SetFlag(
                                                                                     PackagePartArchiverManager.
                                                                                                               DisableBackgroundLoading,
                                                                                     true, true))
                                                                 {
                                                                     // Each file gets its own insert call with a
                                                                     // one-element list, so files are handled in the
                                                                     // collection's enumeration order; an empty
                                                                     // collection inserts nothing.
                                                                     foreach (string filename in fileNames)
                                                                     {
                                                                         Session.Current.ScriptingContext.ScriptFileManager.
                                                                                 InsertSCDocDocument(
                                                                                                     ListHelper.List<string>(
                                                                                                                      filename),
                                                                                                     maps);
                                                                     }
                                                                 }
                                                             }
                                                         } );
            }
            catch (ArgumentException)
            {
                // A bare throw rethrows the ArgumentException with its original stack trace.
                throw;
            }
            catch (Exception exception)
            {
                // An inner ArgumentException is passed on; other failures give a failed result.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            // Reached only when the action handed to the helper finished without throwing.
            return new CommandResult(true);
        }

        /// <summary>
        /// Same insert loop, but the options are workbench settings. They are pushed into maps when
        /// maps carries workbench settings and installed for the loop through
        /// ApplyWorkbenchSettings, while the inserts themselves get null maps.
        /// </summary>
        [IgnoreValidation("maps")]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( ICollection<string> fileNames, CommandOptions.WorkbenchSettings importOptions, ICommandBinaryData maps )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // Here SetFlag is the outer scope, so the flag stays
                                                             // set until after the workbench settings are
                                                             // restored.
                                                             using (
                                                                     new SetFlag(
                                                                                 PackagePartArchiverManager.
                                                                                                           DisableBackgroundLoading,
                                                                                 true, true))
                                                             {
                                                                 // maps is used only through IHasWorkbenchSettings,
                                                                 // and a null maps or one without that interface
                                                                 // skips this step. Nothing resets the Settings
                                                                 // written here, so maps keeps them after the
                                                                 // command.
                                                                 var hasSettings = maps as IHasWorkbenchSettings;
                                                                 if (hasSettings != null)
                                                                     hasSettings.Settings = importOptions.ToInternal( );
                                                                 // ToInternal is called a second time for this scope,
                                                                 // and its result stays on the current FileSettings
                                                                 // until the using block ends.
                                                                 using (
                                                                         new ApplyWorkbenchSettings(importOptions.ToInternal(
                                                                                                            )))
                                                                 {
                                                                     foreach (string filename in fileNames)
                                                                     {
                                                                         Session.Current.ScriptingContext.ScriptFileManager.
                                                                                 InsertSCDocDocument(
                                                                                                     ListHelper.List<string>(
                                                                                                                      filename),
                                                                                                     null);
                                                                     }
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
                // As above: throwing the inner object directly restarts its stack trace at this
                // line.
                if (exception.InnerException is ArgumentException)
                    throw exception.InnerException;
                return new CommandResult(false);
            }
            return new CommandResult(true);
        }

        /// <summary>
        /// Inserts with the given file settings and no maps.
        /// </summary>
        [ScriptIgnoreTracking]
        public static CommandResult Execute(ICollection<string> fileNames,
                                            IScriptObject<IFileSettings> settings)
        {
            return Execute(fileNames, settings, null);
        }

        /// <summary>
        /// Installs the unwrapped file settings through ApplySettings for the whole loop, with the
        /// SetFlag scope inside it and the same maps passed to every insert.
        /// </summary>
        [IgnoreValidation("maps")]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( ICollection<string> fileNames, IScriptObject<IFileSettings> settings, ICommandBinaryData maps )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             // If the unwrapped Settings is null, ApplySettings
                                                             // changes nothing and the inserts run under the
                                                             // current file settings.
                                                             using (new ApplySettings(settings.TypedUnwrap().Settings))
                                                             {
                                                                 using (
                                                                         new SetFlag(
                                                                                     PackagePartArchiverManager.
                                                                                                               DisableBackgroundLoading,
                                                                                     true, true))
                                                                 {
                                                                     foreach (string filename in fileNames)
                                                                     {
                                                                         Session.Current.ScriptingContext.ScriptFileManager.
                                                                                 InsertSCDocDocument(
                                                                                                     ListHelper.List<string>(
                                                                                                                      filename),
                                                                                                     maps);
                                                                     }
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
        /// Inserts the files under another configuration file. The live file is backed up beside
        /// itself, overwritten with configFilePath and reset, then used for the inserts. Afterwards
        /// it is restored from the backup and reset again.
        /// </summary>
        [IgnoreValidation("maps")]
        [ScriptIgnoreTracking]
        public static CommandResult Execute( ICollection<string> fileNames, string configFilePath )
        {
            try
            {
                ScriptHelper.ExecuteAllOnMainThread(
                                                    ( ) => {
                                                             string configFile =
                                                                     Session.ApplicationContext.
                                                                             ConfigurationFilePath;
                                                             // The backup path is the live path plus
                                                             // .ScriptBackup. Any existing file of that name is
                                                             // overwritten, and the backup stays on disk after
                                                             // the restore.
                                                             System.IO.File.Copy(configFile, configFile + ".ScriptBackup",
                                                                                 true);
                                                             // Both copies come before the try, so if either one
                                                             // throws, the finally restore and resets do not run
                                                             // and the exception goes straight to the catch
                                                             // blocks.
                                                             System.IO.File.Copy(configFilePath, configFile, true);
                                                             try
                                                             {
                                                                 // Reset is called once after the swap and once after
                                                                 // the restore, each time with the application
                                                                 // context's headless flag.
                                                                 Properties.SettingsAPIHelper.Reset(
                                                                                                    Session.
                                                                                                            ApplicationContext
                                                                                                           .
                                                                                                            IsHeadless);
                                                                 foreach (var filename in fileNames)
                                                                 {
                                                                     // Inserts here get null maps, as this overload takes
                                                                     // none.
                                                                     Session.Current.ScriptingContext.ScriptFileManager.
                                                                             InsertSCDocDocument(
                                                                                                 ListHelper.List<string>(
                                                                                                                  filename),
                                                                                                 null);
                                                                 }
                                                             }
                                                             finally
                                                             {
                                                                 // The finally puts the original file back even when
                                                                 // an insert throws; that exception then reaches the
                                                                 // catch blocks after the second Reset.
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
        /// Wraps the single name in a list and forwards to the collection overload with the same
        /// options and maps.
        /// </summary>
        [ScriptIgnoreTracking]
        [IgnoreValidation("maps")]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
        {
            return Execute(ListHelper.List<string>(fileName), importOptions, maps);
        }

        /// <summary>
        /// Single-name form of the workbench-settings overload; maps still only receives the
        /// settings and is not passed to the insert.
        /// </summary>
        [ScriptIgnoreTracking]
        [IgnoreValidation("maps")]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static CommandResult Execute(string fileName, CommandOptions.WorkbenchSettings importOptions, ICommandBinaryData maps)
        {
            return Execute(ListHelper.List<string>(fileName), importOptions, maps);
        }

        /// <summary>
        /// Single-name form with file settings and no maps.
        /// </summary>
        [ScriptIgnoreTracking]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings)
        {
            return Execute(ListHelper.List<string>(fileName), settings, null);
        }

        /// <summary>
        /// Single-name form with file settings and maps.
        /// </summary>
        [ScriptIgnoreTracking]
        [IgnoreValidation("maps")]
        [FileOpenValidation("fileName", "ScriptFileName", "ScriptFileOpenHint")]
        public static CommandResult Execute(string fileName, IScriptObject<IFileSettings> settings, ICommandBinaryData maps)
        {
            return Execute(ListHelper.List<string>(fileName), settings, maps);
        }
    }
}
