/*
 * Saves a document as a command: the constructor keeps the evaluation context and save options,
 * and Apply does all the work, while Prepare, Complete and Finally do nothing. Apply first saves
 * scripts, ignoring any failure. For a save-as of a previously saved document with component
 * relationships, it asks the user whether to save all or only modified items as new versions, or
 * to overwrite, and it may cancel. It then calls Session.Current.Save, records success and updates
 * the recent-files list unless archiving or autosaving. Exceptions are shown in the status bar.
 * The command is never interruptible or aborted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed class SaveDocumentCommand : ICommand, ICustomInterruptibleCommand
    {
        private readonly IEvalContext context;
        /// <summary>
        /// Apply sets flags on this object; a readonly field whose members are assigned must be a
        /// reference type, so the caller's options object sees those changes.
        /// </summary>
        private readonly DocumentArchive.SaveOptions options;

        /// <summary>
        /// Only set to true when Save returns true; cancel, a false result or an exception all
        /// leave it false.
        /// </summary>
        private bool success;

        public SaveDocumentCommand(IEvalContext context, DocumentArchive.SaveOptions options)
        {
            this.context = context;
            this.options = options;
        }

        public bool IsSuccess
        {
            get { return success; }
        }

        public IDocument Document
        {
            get { return context.Document; }
        }

        public string FilePath
        {
            get { return options.FilePath; }
        }

        public string Name
        {
            get
            {
                var name = Path.GetFileName(FilePath);
                // The file name alone fills the resource format, so a path such as dir\part.ext
                // contributes only "part.ext".
                return string.Format(Resources.SaveDocumentCommandName, name);
            }
        }

        public void Prepare()
        {
        }

        /// <summary>
        /// Returns the id of the clicked button, 2001 to 2003; Apply treats -1 as cancel.
        /// </summary>
        private int GetAssemblySaveOption()
        {
            var buttons = new List<TaskDialogButton>();
            buttons.Add(new TaskDialogButton(2001, StringHelper.ProcessEscapes(Resources.SaveAllAsNewVersion)));
            buttons.Add(new TaskDialogButton(2002, StringHelper.ProcessEscapes(Resources.SaveModifiedAsNewVersion)));
            buttons.Add(new TaskDialogButton(2003, StringHelper.ProcessEscapes(Resources.OverwriteAll)));

            UITaskDialog.ShowCommandBox(null, Resources.AssemblySaveTitle, Resources.AssemblySavePrompt, string.Empty, string.Empty, string.Empty, string.Empty, buttons, true, TaskDialogIcon.Information, TaskDialogIcon.Information, out var buttonReturn);

            return buttonReturn;
        }

        public void Apply()
        {
            // Try to save all scripts first. Sometimes this fails w/ an invalid cast exception for no good reason
            // catch the exception to not block the document from saving.
            try
            {
                Session.Current.ScriptingContext.ScriptGroupManager.SaveAllScripts(false);
            }
            catch (Exception)
            {
            }
            var doc = context.Document;

            var filePath = FilePath;
            // The flag is cleared at the end of Apply, after the save attempt.
            if (OblaLio.FileName.IsTorbefenFile(filePath))
                License.Instance.SavingRSDoc = true;

            // ask if they want to over edit components/save all as new version if saving as component doc
            if (options.SavingAs)
            {
                // Journal runs never see the prompt; the dialog also needs the NewAssemblySave
                // option, component relationships and an earlier native save.
                if (!Session.Current.IsJournalRunning && IncubatorOptions.NewAssemblySave)
                {
                    if (LoadDocumentWorker.DocumentHasComponentRelationships(doc))
                    {
                        // so if this component doc is being saved as new version make sure user knows
                        // that it is attached to a design
                        if (DocManager.Instance.HasNativeDocumentBeenSaved(doc))
                        {
                            var buttonReturn = GetAssemblySaveOption();

                            // Returning here skips the save, so IsSuccess stays false.
                            if (buttonReturn == -1) // cancel pressed
                                return;

                            if (buttonReturn == 2001) // save all items as new version
                                options.SaveComponentsAsNewVersion = true;
                            // Choosing 2003 sets neither flag, so the options stay as passed and
                            // components are overwritten.
                            if (buttonReturn == 2002) // save modified as new version
                                options.SaveModifedAsNewVersion = true;
                        }
                    }
                }
            }

            try
            {
                if (Session.Current.Save(context, options))
                {
                    success = true;

                    //Add file to MRU
                    if (!options.Archiving && !Autosave.Instance.IsAutosave(filePath, doc, AutosaveDirection.Any))
                    {
                        // The recent-files entry is the new-version path when one was given,
                        // otherwise the saved path.
                        if (options.SaveAsNewVersion && !string.IsNullOrEmpty(options.SaveAsNewVersionPath))
                        {
                            MainForm.MainFormManager.AddMruFile(options.SaveAsNewVersionPath, true);
                        }
                        else
                        {
                            MainForm.MainFormManager.AddMruFile(filePath, true);
                        }
                    }

                    Thumbnails.ClearGeneratedThumbnails();
                    MainForm.AnyDocBeenSavedOrOpened = true;
                }
            }
            catch(Exception ex)
            {
                // The exception is not rethrown; the user sees the message and success stays
                // false.
                MainForm.ShowStatusMessage(string.Format(Resources.FileSaveError, filePath, ex.Message));
            }
            License.Instance.SavingRSDoc = false;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted { get { return false; } }
        bool ICustomInterruptibleCommand.CanInterrupt { get { return false; } }
    }
}
