/*
 * Opens a design file as a command. Apply opens the file through the current session and records
 * the document's runtime key, and Context, Document and Success are all derived from that key.
 * Before opening an OblaLio file, Apply compares the file's length scale with the current
 * document's and either throws or turns on small-units modeling. Apply also attaches two
 * self-detaching handlers: one logs the total load time when background loading completes, and the
 * other schedules a DCM upgrade of sketch datums when a document completes. If the open failed,
 * Finally detaches them and reports the failure to a running journal.
 */
using OblaLio.Collections;
using OblaLio.SessionCore;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace OblaLio.Commands
{
    public class OpenDesignCommand : ICommand, ISkipDCMSolveCommand
    {
        /// <summary>
        /// The name is the file path, used for opening and, through its file name part, for the
        /// display name and messages; a null name throws before any options are built.
        /// </summary>
        public OpenDesignCommand(string name)
        {
            Argument.IsNotNull(nameof(name), name);

            this.name = name;
            this.options = new OpenDesignSaveLoadOptions(new GeometrySerializationOptions(), name);
        }

        /// <summary>
        /// Returns null when nothing has been opened yet or no document with the stored key is
        /// found; otherwise the context is resolved again on every read.
        /// </summary>
        public IEvalContext Context
        {
            get
            {
                if (this.documentKey.IsEmpty)
                    return null;

                IDocument document = DocManager.Instance.GetDocumentByRuntimeKey(this.documentKey);
                if (document == null)
                    return null;

                return DocManager.Instance.GetContext(document);
            }
        }

        public string Name
        {
            get
            {
                string docName = Path.GetFileName(this.name);

                // Only the file name part of the path is inserted into the display text.
                string nameStr = string.Format(Properties.Resources.OpenDocumentCommandName2, docName);
                return nameStr;
            }
        }

        #region IAction Members

        public void Prepare()
        {

        }

        /// <summary>
        /// Measures the elapsed time on the loading side, detaches itself and then hands the time
        /// to the main thread, so it runs once per Apply.
        /// </summary>
        private void BackgroundLoading_Completed(object sender, EventArgs e)
        {
            double openTime = SwissClock.SecondsTick - this.startTime;

            BackgroundLoading.Completed -= new EventHandler(BackgroundLoading_Completed);
            InvokeHelper.ExecuteOnMainThread(delegate
            {
                this.BackgroundLoadingCompleted(openTime);
            });
        }

        private void Document_Completed(object sender, SubjectEventArgs<IDocument> e)
        {
            // Detaches on the first DocumentCompleted event it receives, so only that event's
            // document is examined.
            OblaLio.Document.DocumentCompleted -= new EventHandler<SubjectEventArgs<IDocument>>(Document_Completed);

            List<IDatum> masterDatumList = new List<IDatum>();
            IDocument subectDocument = e.Subject;
            IEvalContext context = DocManager.GetEvalContext(subectDocument);
            IPartDef partDef = Design.GetDesignDef(subectDocument).RootPart;
            // Collects the masters of datums that hold DCM sketch curve containers or generic SC
            // proxies; AddUnique keeps each master once even when several occurrences share it.
            foreach (IDatum datum in partDef.GetEvaluation(context).WalkDatums)
            {
                if (datum.GetChildren<Sketch.IDCMSketchCurveContainer>().Any() ||
                  datum.GetChildren<IGenericSCProxy>().Any())
                {
                    masterDatumList.AddUnique(Occurrence.GetMaster(datum));
                }
            }

            if (masterDatumList.Any())
            {
                // While background loading is on and another command is still running, the upgrade
                // waits until that command completes; otherwise it runs at once, and in both cases
                // it is undoable.
                if (UserSettings.Default.UseBackgroundLoading && ((ISessionCore)UserInterface.Session.Current).CurrentCommand != null)
                {
                    ((ISessionCore)UserInterface.Session.Current).WhenCommandCompleted(delegate()
                    {
                        DCMUpgradeLegacyFilesCommand upgradeCommand = new DCMUpgradeLegacyFilesCommand(masterDatumList, true /*allowUndo*/);

                        UserInterface.Session.Current.ExecuteCommand(upgradeCommand);
                    });
                }
                else
                {
                    DCMUpgradeLegacyFilesCommand upgradeCommand = new DCMUpgradeLegacyFilesCommand(masterDatumList, true /*allowUndo*/);

                    UserInterface.Session.Current.ExecuteCommand(upgradeCommand);
                }
            }
        }

        /// <summary>
        /// Stores the load time truncated to whole seconds, so 12.8 s becomes 12; if the context or
        /// document is gone, only a failure line is traced.
        /// </summary>
        private void BackgroundLoadingCompleted(double openTime)
        {
            if (this.Context != null)
            {
                var doc = (OblaLio.Document)this.Context.Document;
                if (doc != null)
                {
                    doc.LoadTime = (int)openTime;
                    System.Diagnostics.Trace.WriteLine(String.Format("Full, background OpenDesign: in {0:F3} s, name is {1}\n", openTime, DocManager.Instance.GetDocumentName(this.Context.Document) + ", startTime was " + this.startTime));
                    return;
                }
            }

            System.Diagnostics.Trace.WriteLine("Full time could not be computed");
        }

        /// <summary>
        /// The handlers are attached before the open so the completion events are not missed; if
        /// Apply throws, Finally detaches them because Success is still false.
        /// </summary>
        public virtual void Apply()
        {
            // Start acumulating time to open this file.
            this.startTime = SwissClock.SecondsTick;

            // do the backround processing when done
            BackgroundLoading.Completed += new EventHandler(BackgroundLoading_Completed);
            OblaLio.Document.DocumentCompleted += new EventHandler<SubjectEventArgs<IDocument>>(Document_Completed);

            System.Diagnostics.Trace.WriteLine("Starting load of " + this.name + " at time " + this.startTime);
            if (FileName.IsOblaLioFile(this.name, false))
            {
                // The file's stored length scale is used when it parses to anything other than
                // None; otherwise the scale is derived from the stored length type with scale One.
                Numeric.LengthScale  newLengthScale = Numeric.Units.LengthScaleFromString(DocFile.GetLengthScaleAsString(name));
                bool isNewSufficientLengthScale = newLengthScale != Numeric.LengthScale.None;
                if (!isNewSufficientLengthScale)
                {
                    newLengthScale = Numeric.UnitsHelper.GetLengthScale(Numeric.Units.LengthTypeFromString(DocFile.GetLengthTypeAsString(name)), Numeric.LengthScale.One);
                }

                Numeric.LengthScale oldDocumentLengthScale = UserSettings.Default.DefaultUnits.LengthProperties.LengthScale;
                string lengthTypeString = DocFile.GetLengthTypeAsString(this.name);
                // True only for files saved in micrometers, nanometers or mils, matched by their
                // unit symbols.
                bool isSaveAsSmallUnits = !String.IsNullOrEmpty(lengthTypeString) && (lengthTypeString.Equals(Properties.Resources.UnitMicrometerSymbol) || lengthTypeString.Equals(Properties.Resources.UnitNanometerSymbol) || lengthTypeString.Equals(Properties.Resources.UnitMilsSymbol));

                // In viewer embedding all windows are considered; otherwise the windows by tab are
                // used.
                ICollection<UserInterface.IInteractionWindow> interactionWindows = ApplicationHelper.Instance.EmbeddingType == EmbeddingType.Viewer
                    ? MainForm.InteractionWindows.ToArray()
                    : MainForm.InteractionWindowsByTab.ToArray();
                bool needsNewDocument = false;
                // Disco needs a different document only for a ModelerOnly scale while
                // DiscoSmallUnits is off. Elsewhere, with exactly one window that is not disposed,
                // a scale mismatch counts unless that window has Id 1, is unmodified and has no
                // path. With zero or several windows, only an unsupported scale counts.
                if (ApplicationHelper.Instance.IsDisco)
                {
                    needsNewDocument = newLengthScale == Numeric.LengthScale.ModelerOnly && !IncubatorOptions.DiscoSmallUnits;
                }
                else if (interactionWindows.TryGetSingleMember(out UserInterface.IInteractionWindow interactionWindow))
                {
                    IDocument temp = interactionWindow.Object.Context.Document;
                    if (!interactionWindow.IsDisposed && (interactionWindow.Id != 1 || temp.IsModified || DocManager.Instance.GetDocumentPath(temp).Length != 0))
                    {
                        oldDocumentLengthScale = DocumentUnitHelper.GetDocumentLengthScale(DocManager.Instance.GetContext(temp));
                        needsNewDocument |= newLengthScale != oldDocumentLengthScale;
                    }
                }
                else
                    needsNewDocument = !DocumentUnitHelper.IsLengthScaleSupported(newLengthScale);

                // With mixed unit designs off and a different document needed, the open is refused
                // with both scale names and the file name; otherwise a file saved in small units
                // switches small-units modeling on.
                if ((!IncubatorOptions.SupportMixedUnitTypeDesigns) & needsNewDocument)
                {
                    string oldString = Numeric.Units.LengthScaleToString(oldDocumentLengthScale);
                    string newString = Numeric.Units.LengthScaleToString(newLengthScale);
                    throw CommandException.Create(StringHelper.ProcessEscapes(string.Format(Properties.Resources.SmallUnitsOpenDesignWithDifferentUnitType, oldString, newString, Path.GetFileName(this.name))));
                }
                else if (isSaveAsSmallUnits && !IncubatorOptions.SmallUnitsModeling)
                {
                    IncubatorOptions.SmallUnitsModeling = true;
                }
             }

            // Data loss is checked on the file before opening and then recorded on the opened
            // document.
            bool willHaveDataLoss = FileName.CheckForDataLoss(this.name);
            // A null context throws, which leaves the key empty so Success stays false.
            IEvalContext context = UserInterface.Session.Current.OpenDocument(this.name, this.options);
            if(context == null)
                throw CommandException.Create(Properties.Resources.CouldNotLoadDocumentError + ": " + this.name);
            DocManager.Instance.SetDocumentDataLoss(context.Document, willHaveDataLoss);
            this.documentKey = context.Document.RuntimeKey;

            if (!ApplicationHelper.Instance.IsEmbedded & willHaveDataLoss)
            {
                UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.OpenDesignContainsRhData, StatusMessageType.Warning);
            }

            // These flags are static state read here, so they can reflect work done before this
            // open.
            if (RuntimeHelper.PhysicsObjectsWereRemoved)
            {
                UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.OpenDesignContainsDiscoveryData, StatusMessageType.Warning);
            }

            if (RuntimeHelper.SheetMetalPropertiesHaveBeenRemoved)
            {
                UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.SheetMetalPropertiesHaveBeenRemoved, StatusMessageType.Warning);
            }

            // Initialize journal replay sequence renumbering adjustments
            try
            {
                // Book and chapter are taken from the file name only while chapters are not being
                // written. Any failure, such as a chapter part that is not an integer, is
                // swallowed, and the journal settings keep whatever was assigned before the
                // failing step.
                if (!UserInterface.Session.WritingChapters)
                {
                    if (this.name.Contains("_")) // Only use the file name if it has a previous replay sequence number in it. This avoids problems with chaptering on unrelated file names that use integers.
                    {
                        string filePrefix;
                        string chapterNum;
                        Journal.JournalManager.GetBookAndChapter(this.name, out filePrefix, out chapterNum);
                        UserInterface.Session.JournalFileSaveName = filePrefix;
                        Journal.JournalManager.Instance.JournalFileSaveChapter = Convert.ToInt32(chapterNum);
                        // The offset is one less than the chapter, so chapter 5 gives offset 4.
                        UserInterface.Session.JournalOffsetChapter = Journal.JournalManager.Instance.JournalFileSaveChapter - 1;
                    }
                }
            }
            catch
            {
                // Intentionally empty
            }

            // This time covers only the foreground open; BackgroundLoadingCompleted logs the full
            // time later.
            double openTime = SwissClock.SecondsTick - this.startTime;
            System.Diagnostics.Trace.WriteLine(String.Format("OpenDesign: in {0:F3} s.\n", openTime));
        }

        public virtual void Complete()
        {
        }

        /// <summary>
        /// The command becomes the journal's validate class in every case, and after a successful
        /// open the handlers stay attached to fire later. After a failure they are detached and, if
        /// a journal is running, the failure is recorded. Under regression tests it goes to the log
        /// and trace; otherwise it is shown in a message box and stored as the replay exception.
        /// </summary>
        public void Finally(bool succeeded)
        {
            Journal.JournalManager.Instance.JournalValidateClass = this;
            if (Success)
                return;
            // Detaching works because delegates built from the same method on the same instance
            // compare equal.
            BackgroundLoading.Completed -= new EventHandler(BackgroundLoading_Completed);
            OblaLio.Document.DocumentCompleted -= new EventHandler<SubjectEventArgs<IDocument>>(Document_Completed);
            if (!UserInterface.Session.Current.IsJournalRunning)
                return;

            string message = "Unsuccessful open of design: " + this.name;

            if (Journal.JournalHelper.IsJournalRunningRegressionTests)
            {
                Journal.JournalManager.Instance.WriteToLog(message);
                System.Diagnostics.Trace.WriteLine(message);
                Journal.JournalManager.Instance.OnReplayOutcome(Journal.ReplayOutcome.BasicError);
                Journal.JournalManager.Instance.SetLastError(Journal.ReplayOutcome.BasicError, message);
            }
            else
            {
                UIMessageBox.Show(message);
                Journal.JournalManager.Instance.OnReplayOutcome(Journal.ReplayOutcome.BasicError);
                Journal.JournalManager.Instance.JournalReplayException = Journal.ReplayOutcome.BasicError;
                Journal.JournalManager.Instance.SetLastError(Journal.ReplayOutcome.BasicError, message);
            }
        }

        #endregion IAction Members

        /// <summary>
        /// Always false, so an open is never reported as aborted.
        /// </summary>
        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Success, ValidateDesignOpened and both file-exists checks only test whether a document
        /// key was recorded.
        /// </summary>
        public bool Success
        {
            get { return !this.documentKey.IsEmpty; }
        }

        public bool ValidateDesignOpened()
        {
            return !this.documentKey.IsEmpty;
        }

        public IDocument Document
        {
            get { return this.documentKey.IsEmpty ? null : DocManager.Instance.GetDocumentByRuntimeKey(this.documentKey); }
        }

        public bool ValidateFileExists()
        {
            return ValidateDesignOpened();
        }
        /// <summary>
        /// The name argument is not used.
        /// </summary>
        public bool ValidateFullFileExists(string name)
        {
            return ValidateDesignOpened();
        }

        private readonly string name;
        private readonly SaveLoadOptions options;
        /// <summary>
        /// Set only after OpenDocument returns a context and empty until then.
        /// </summary>
        private RuntimeDocumentKey documentKey;

        /// <summary>
        /// The seconds tick read at the start of Apply, which both timing measurements subtract.
        /// </summary>
        private double startTime;
    }
}
