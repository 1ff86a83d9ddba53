using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Document Open commands
    /// </summary>
    public class DocumentOpen
    {
        private DocumentOpen()
        {
        }

        /// <summary>
        /// Opens a new document
        /// </summary>
        /// <param name="filename">the file to open</param>
        public static CommandResult Execute(string filename)
        {
            // The single-name overload opens with default import options and no map.
            return Execute(filename, ImportOptions.Create(), null);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="importOptions">the options to import with</param>
        /// <param name="maps">the map used by 3d documents if any</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(ICollection<string> fileNames, ImportOptions importOptions, ICommandBinaryData maps)
        {
            try
            {
                // Opening touches application state, so the whole batch runs on the main thread
                // and the options apply for all files in it.
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                {
                    using (new ApplyOptions(importOptions))
                    {
                        // Background loading is turned off while opening, so each document
                        // finishes loading before the next file is opened and before the options
                        // are restored.
                        using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (string fileName  in fileNames)
                            {
                                ApplicationManager.Application.OpenDocument(fileName, false, maps);
                            }
                        }
                    }
                });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is reported as a failed result.
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }
            
            return new CommandResult(true);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="settings">the settings to import with</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(ICollection<string> fileNames, IScriptObject_Legacy<IFileSettings_Legacy> settings)
        {
            return Execute(fileNames, settings, null);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="settings">the settings to import with</param>
        /// <param name="maps">the map used by 3d documents if any</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(ICollection<string> fileNames, IScriptObject_Legacy<IFileSettings_Legacy> settings, ICommandBinaryData maps)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                {
                    // Settings are swapped in only for the length of the opens and restored on
                    // dispose, even if an open throws.
                    using (new ApplySettings(settings.TypedUnwrap().Settings))
                    {
                        using (new SetFlag(PackagePartArchiverManager.DisableBackgroundLoading, true, true))
                        {
                            foreach (string fileName in fileNames)
                            {
                                ApplicationManager.Application.OpenDocument(fileName, false, maps);
                            }
                        }
                    }
                });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }
            

            return new CommandResult(true);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="importOptions">the options to import with</param>
        /// <param name="maps">the map used by 3d documents if any</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(string fileName, ImportOptions importOptions, ICommandBinaryData maps)
        {
            // A single file name is wrapped into a one-item list so all the open paths share the
            // batch code.
            return Execute(fileName.List(), importOptions, maps);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="importOptions">the options to import with</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(string fileName, ImportOptions importOptions)
        {
            return Execute(fileName.List(),importOptions,null);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="settings">the settings to import with</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(string fileName, IScriptObject_Legacy<IFileSettings_Legacy> settings)
        {
            return Execute(fileName.List(), settings, null);
        }

        /// <summary>
        /// Opens the specified list of files
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="settings">the settings to import with</param>
        /// <param name="maps">the map used by 3d documents if any</param>
        /// <returns>a command result wrapper</returns>
        public static CommandResult Execute(string fileName, IScriptObject_Legacy<IFileSettings_Legacy> settings, ICommandBinaryData maps)
        {
            return Execute(fileName.List(), settings, maps);
        }
    }

    /// <summary>
    /// Temporarily installs file settings as the user's file settings and restores the previous
    /// ones on dispose. Meant to be used with using, so restoration happens even on exceptions.
    /// </summary>
    internal class ApplySettings : IDisposable
    {
        private readonly FileSettings oldSettings;
        private readonly bool wasSuppressed;
        public ApplySettings(FileSettings settings)
        {
            // Null settings leave everything untouched; the current suppression state is kept, so
            // Dispose leaves it as it was.
            if (settings == null)
            {
                wasSuppressed = WatchSettingsProperty.IsSuppressed;
                oldSettings = null;
                return;
            }
            // The watcher is suppressed before the swap so the change is not handled as a user
            // edit; the old suppression state is kept for restoring.
            wasSuppressed = WatchSettingsProperty.IsSuppressed;
            WatchSettingsProperty.IsSuppressed = true;
            oldSettings = UserSettings.Default.FileSettings;
            UserSettings.Default.FileSettings = settings;
        }

        public void Dispose()
        {
            // A null oldSettings means nothing was swapped, so the current settings are left as
            // they are.
            if (oldSettings != null)
            {
                UserSettings.Default.FileSettings = oldSettings;
            }

            WatchSettingsProperty.IsSuppressed = wasSuppressed;
        }
    }


    /// <summary>
    /// Document Save commands
    /// </summary>
    public class DocumentSave
    {
        private DocumentSave()
        {
        }

        /// <summary>
        /// Export the current active document
        /// </summary>
        /// <param name="filename">path to export to</param>
        public static CommandResult Execute(string filename)
        {
            // With only a file name, the export uses default export options.
            return Execute(filename,ExportOptions.Create());
        }

        /// <summary>
        /// Export the current active document
        /// </summary>
        /// <param name="fileName">path to export to</param>
        /// <param name="exportOptions">the options to export with</param>
        public static CommandResult Execute(string fileName, ExportOptions exportOptions)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                {
                    using (new ApplyOptions(exportOptions))
                    {
                        // The export target is the document in the active window when the main
                        // thread runs the delegate, not when this method was called.
                        ApplicationManager.Application.Export(InteractionWindow.ActiveWindow.Document,
                                                              fileName);
                    }
                });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }
            
            
            return new CommandResult(true);
        }

        /// <summary>
        /// Export the current active document
        /// </summary>
        /// <param name="fileName">path to export to</param>
        /// <param name="settigns">the settings to export with</param>
        public static CommandResult Execute(string fileName, IScriptObject_Legacy<IFileSettings_Legacy> settigns)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                                                           {
                                                               // The settings apply only during this export and are
                                                               // restored afterwards, even if the export throws.
                                                               using(new ApplySettings(settigns.TypedUnwrap().Settings))
                                                               {
                                                                   ApplicationManager.Application.Export(
                                                                       InteractionWindow.ActiveWindow.Document, fileName);
                                                               }
                                                           });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }            
            
            return new CommandResult(true);
        }

        /// <summary>
        /// Export the current active document
        /// </summary>
        /// <param name="exportOptions">the options to export with</param>
        public static CommandResult Execute(ExportOptions exportOptions)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                {
                    using (new ApplyOptions(exportOptions))
                    {
                        // Unlike the file-name overloads, this saves the active document in place
                        // instead of exporting it to a path.
                        Window.ActiveWindow.Document.Save();
                    }
                });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }            
            
            return new CommandResult(true);
        }

        /// <summary>
        /// Export the current active document
        /// </summary>
        /// <param name="settigns">the settings to export with</param>
        public static CommandResult Execute(IScriptObject_Legacy<IFileSettings_Legacy> settigns)
        {
            try
            {
                ScriptHelper.ExecuteScriptOnMainThread(delegate
                {
                    // The settings apply only for the length of the save and are restored on
                    // dispose.
                    using (new ApplySettings(settigns.TypedUnwrap().Settings))
                    {
                        Window.ActiveWindow.Document.Save();
                    }
                });
            }
            catch (System.ArgumentException)
            {
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is ArgumentException)
                {
                    throw e.InnerException;
                }
                return new CommandResult(false);
            }

            return new CommandResult(true);
        }
    }
}
