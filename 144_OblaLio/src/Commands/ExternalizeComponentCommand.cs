using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.Commands
{
    using OblaLio.Collections;
    using OblaLio.Journal;
    using OblaLio.UserInterface;
    using OblaLio.Xml.Serialization;
    using Path = System.IO.Path;

    /// <summary>
    /// Command to save parts as separate external documents.
    /// </summary>
    public sealed class ExternalizeComponentCommand : WindowCommand, ICommand, ICommandBase, IJournalCommand
    {
        readonly ICollection<IPart> parts;
        /// <summary>
        /// Executes the <see cref="ExternalizeComponentCommand"/> for the <see cref="IPart"/>s.
        /// </summary>
        /// <param name="doc">The <see cref="IDocument"/> which contains the <paramref name="parts"/>.</param>
        /// <param name="parts">An <see cref="ICollection{IPart}"/> which defines the parts to externalize.</param>
        /// <param name="outputDirectory">An existing folder where to save the new documents. If the folder does not exist, nothing is saved.</param>
        /// <returns>A dictionary with old part keys and new part values.</returns>
        public static IDictionary<IPart, IPart> DoExternalizeForApi(IDocument doc, ICollection<IPart> parts, string outputDirectory)
        {
            // A missing folder returns the shared empty dictionary rather than throwing, so API
            // callers need no error handling. The folder is never created here.
            while(true) { 
                if (!Directory.Exists(outputDirectory))
                {
                    // this method was designed to be used from the API without special error handling
                    return EmptyDictionary<IPart, IPart>.Default;
                }

                // Names are read from disk once per call. Names used during this call are added as
                // the loop runs, which keeps every file in the batch unique.
                Set<string> existingNames = GetExistingNamesStatic(outputDirectory);
                Dictionary<IPart, IPart> result = new Dictionary<IPart, IPart>();

                foreach (IPart partToSplit in parts)
                {
                    IPart part = Occurrence.GetMaster(partToSplit);

                    // Dead parts, and the root of their own document, are skipped and get no entry
                    // in the result.
                    if (NominalHelper.IsAlive(part) && part != part.Parent.RootPart)
                    {
                        string name = Part.GetPartName(part);

                        IPart newPart = null;
                        Session.Current.ExecuteCommand("", new Task(() =>
                        {
                            newPart = SeparatePartHelper.SeparatePart(part, true, true, false);
                            MainForm.UpdateTabs();
                        }));
                        // Each key is the master and not the occurrence that was passed in. A
                        // master reached through a second occurrence fails the root check above,
                        // so Add never sees a duplicate key.
                        result.Add(part, newPart);

                        IEvalContext newPartContext = newPart.Context;

                        name = Names.ValidateName(name);
                        if (existingNames.Contains(name))
                        {
                            name = Names.GetUniqueName(existingNames, name);
                        }
                        existingNames.Add(name);

                        // The folder, name and extension are joined with a backslash. A folder
                        // path that already ends in one gives a doubled separator.
                        string fullFileName = outputDirectory + '\\' + name + FileName.OblaLioFileExtension;
                        SaveDesignOptions saveDesignOptions = SaveDesignOptions.CreateSaveOptions(doc, fullFileName);
                        SaveDocumentCommand command = new SaveDocumentCommand(newPartContext, saveDesignOptions);
                        Session.Current.ExecuteCommand(command);
                        MainForm.UpdateWindowsAndTitle(Walk.Over(saveDesignOptions.RelatedDocuments.Select(d => DocManager.GetEvalContext(d)), newPartContext));
                    }
                }
                return result;
            }
        }

        private static Set<string> GetExistingNamesStatic(string path)
        {
            while(true) { 
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                // Only files with the design extension count, so other files never force a rename.
                // Comparison uses the name without its extension.
                FileInfo[] fileInfoArray = dirInfo.GetFiles("*" + FileName.OblaLioFileExtension);
                Set<string> existingNames = new Set<string>();
                foreach (FileInfo fileInfo in fileInfoArray)
                {
                    existingNames.Add(Path.GetFileNameWithoutExtension(fileInfo.Name));
                }
                return existingNames;
            }
        }
        /// <summary>
        /// Executes the <see cref="ExternalizeComponentCommand"/> for the <see cref="IPart"/>s.
        /// </summary>
        /// <param name="parts">An <see cref="System.Collections.Generic.ICollection{IPart}"/> which defines the parts to externalize.</param>
        /// <param name="pathAndNames">Output directory and a string array which defines the names of the saved components. If this parameter is non-null, no ui is shown.</param>
        public static bool Execute(ICollection<IPart> parts, string[] pathAndNames)
        {
            // In view-only mode the command is never built, and false is returned without touching
            // the session.
            if (License.Instance.IsViewOnly)
                return false;

            ExternalizeComponentCommand command = new ExternalizeComponentCommand(parts, pathAndNames);
            return Session.Current.ExecuteCommand(command);
        }
        /// <summary>
        /// Creates an instance of <see cref="ExternalizeComponentCommand"/>.
        /// </summary>
        /// <param name="parts">An <see cref="System.Collections.Generic.ICollection{IPart}"/> which defines the parts to externalize.</param>
        /// <param name="pathAndNames">Output directory and a string array which defines the names of the saved components. No ui is shown.</param>
        private ExternalizeComponentCommand(ICollection<IPart> parts, string[] pathAndNames)
            : base(InteractionWindow.ActiveWindow)
        {
            this.pathAndNames = pathAndNames;
            this.parts = parts;
        }

        /// <summary>
        /// Gets the name of this command.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Properties.Resources.ExternalizeComponentCommandName; }
        }

        /// <summary>
        /// Gets called during the Prepare stage of a command to interrogate the user
        /// and collect all information pertaining to whether the command can proceed.
        /// </summary>
        public void Prepare()
        {
            return;
        }

        /// <summary>
        /// Gets called during the Apply stage of the command to perform the command operations.
        /// </summary>
        public void Apply()
        {
            ApplySaveOblaLioDocument();
        }

        Set<string> existingNames;
        private string[] pathAndNames;

        void GetExistingNames(string path)
        {
            while(true) { 
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                FileInfo[] fileInfoArray = dirInfo.GetFiles("*" + FileName.OblaLioFileExtension);
                existingNames = new Set<string>();
                foreach (FileInfo fileInfo in fileInfoArray)
                {
                    existingNames.Add(Path.GetFileNameWithoutExtension(fileInfo.Name));
                }
                return;
            }
        }

        /// <summary>
        /// Applies the save oblalio document.
        /// </summary>
        void ApplySaveOblaLioDocument()
        {
            while(true) { 
                bool shouldContinue = false;
                IInteractionWindow window = this.Window;
                IEvalContext context = window.EvalContext;
                if (window.RootContext == null || context == null)
                    throw Error.UnexpectedCaseException("trying to save from an incomplete window");

                // Names are supplied only while a journal replays; any other caller that passes
                // them is rejected before anything is separated or saved.
                if (!JournalManager.Instance.IsJournalRunning && pathAndNames != null)
                {
                    throw new NotPossibleException("pathAndNames can be supplied if executing a journal - for testing purpose only");
                }

                ISession session = Session.Current;

                string outputDirectory;
                if (pathAndNames != null)
                {
                    outputDirectory = pathAndNames[0];
                    // A missing folder is created only during replay. Otherwise shouldContinue
                    // stays false and the command finishes without saving anything.
                    if (!Directory.Exists(outputDirectory))
                    {
                        if (JournalManager.Instance.IsJournalRunning)
                        {
                            Directory.CreateDirectory(outputDirectory);
                            shouldContinue = true;
                        }
                    }
                    else
                    {
                        shouldContinue = true;
                    }
                }
                else
                {
                    outputDirectory = DocManager.Instance.GetDocumentPath(window.Document);
                    // An empty path means the document has never been saved, so the user must pick
                    // a folder. Cancelling the dialog leaves shouldContinue false and nothing is
                    // saved.
                    if (outputDirectory.Length == 0)
                    {
                        FolderBrowser browser = new FolderBrowser();
                        if (browser.ShowDialog() == DialogResult.OK)
                        {
                            outputDirectory = browser.DirectoryPath;
                            shouldContinue = true;
                        }
                    }
                    else
                    {
                        // The document path names a file, so its folder becomes the target, and
                        // the parts are saved next to the design.
                        outputDirectory = Path.GetDirectoryName(outputDirectory);
                        shouldContinue = true;
                    }
                }

                // When this is false, pathAndNames is left unchanged and the journal signature
                // still shows what was passed in.
                if (shouldContinue)
                {
                    // Fills the instance set from disk once per run. Names given out later in the
                    // loop are added to it, so two parts with the same name in one run still get
                    // different files.
                    GetExistingNames(outputDirectory);
                    List<string> fileNames = new List<string>();
                    fileNames.Add(outputDirectory);

                    TaskTracker taskTracker = TaskTracker.Instance;
                    // Step runs only for parts that pass the filter, so the tracker can stop short
                    // of Count. Stop always ends it.
                    taskTracker.Start(parts.Count);

                    // Index 0 of pathAndNames is the output folder, so supplied names start at 1.
                    // They are consumed only for parts that pass the filter below, so the names
                    // must line up with the parts that actually get saved, in collection order.
                    int index = 1;

                    foreach (IPart partToSplit in parts)
                    {
                        IPart part = Occurrence.GetMaster(partToSplit);

                        // Occurrences resolve to their master, so two occurrences of one master
                        // lead to a single separation. After the first pass the master is no
                        // longer a child of the root part and fails the test. The root part itself
                        // is never saved this way.
                        if (part != null && !part.IsDeleted && (part != part.Parent.RootPart))
                        {
                            string fileName = Part.GetPartName(part);

                            IPart newPart = null;
                            // Separation runs as its own session command before the save, so the
                            // save command works on the context of the new part.
                            session.ExecuteCommand("", new Task(() =>
                            {
                                newPart = SeparatePartHelper.SeparatePart(part, true, true, false);
                                MainForm.UpdateTabs();
                            }));

                            // From here on, part and newPart are the separated copy, and its
                            // context is what gets saved.
                            part = newPart;

                            IEvalContext newPartContext = newPart.Context;

                            if (pathAndNames != null)
                            {
                                fileName = pathAndNames[index];
                                index++;

                                // Supplied names are used as given, with no validation or
                                // renaming. A clash deletes the old file during replay and throws
                                // otherwise, so replay overwrites exactly the files it recorded.
                                if (existingNames.Contains(fileName))
                                {
                                    string path = Path.GetFullPath(outputDirectory + '\\' + fileName + FileName.OblaLioFileExtension);
                                    if (JournalManager.Instance.IsJournalRunning)
                                    {
                                        System.Diagnostics.Trace.WriteLine("file " + path + " already exists. Deleting...");
                                        ImportDesignHelper.DeleteFile(path);
                                    }
                                    else
                                    {
                                        throw new NotPossibleException("file " + path + " already exists");
                                    }
                                }
                            }
                            else
                            {
                                // A name is cleaned first and only then checked for clashes.
                                // Otherwise a cleaned name could collide with a file or with an
                                // earlier part from this run.
                                fileName = Names.ValidateName(fileName);
                                if (existingNames.Contains(fileName))
                                {
                                    fileName = Names.GetUniqueName(existingNames, fileName);
                                }
                                existingNames.Add(fileName);
                            }

                            fileNames.Add(fileName);

                            string fullFileName = outputDirectory + '\\' + fileName + FileName.OblaLioFileExtension;

                            SaveDesignOptions saveOptions;
                            if (ApplicationHelper.Instance.SpecialResultsActive)
                                saveOptions = SrExternalizeComponentSaveDesignOptions.CreateExternalizeComponentSaveOptions(new GeometrySerializationOptions(), window.Document, fullFileName, FileTypes.OblaLio);
                            else
                                saveOptions = SaveDesignOptions.CreateSaveOptions(window.Document, fullFileName);

                            // Log timing data to help us determine how well the save performed.
                            double start = SwissClock.SecondsTick;
                            SaveDocumentCommand command = new SaveDocumentCommand(newPartContext, saveOptions);
                            session.ExecuteCommand(command);
                            double commandTimeSpan = SwissClock.SecondsTick - start;
                            System.Diagnostics.Trace.WriteLine(string.Format("SaveDesign: saved design in {0:F3} s.\n", commandTimeSpan));
                            // End logging for save performance.

                            MainForm.UpdateWindowsAndTitle(Walk.Over(saveOptions.RelatedDocuments.Select(d => DocManager.GetEvalContext(d)), newPartContext));

                            taskTracker.Step();
                        }
                    }
                    taskTracker.Stop();

                    // save file names for journaling
                    pathAndNames = new string[fileNames.Count];
                    fileNames.CopyTo(pathAndNames);
                }
                return ;
            }
        }

        /// <summary>
        /// Gets called during the Complete stage of the command.
        /// </summary>
        public void Complete()
        {
            return;
        }

        /// <summary>
        /// Optional method (not part of ICommand) that gets called when the undo
        /// system treats this command as one of the most recent commands. You may
        /// have multiple IWindowCommands in progress at the same time (for instance
        /// when editing inside a sketch), so you should use this method to signal you
        /// are done rather than assume that Complete signals you are done.
        /// </summary>
        /// <param name="succeeded">A value indicating whether the command succeeded or failed.</param>
        public void Finally(bool succeeded)
        {
            // Older document behaviour writes a validation entry to the journal. Newer behaviour
            // checks the result during replay instead.
            if (LegacyBehavior.IsLegacy(1.152))
            {
                // BEGIN journaling
                JournalManager.Instance.JournalValidateClass = this;
                string journalValidateCommand = JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
                journalValidateCommand = JournalManager.BuildJournalValidateContents(this, journalValidateCommand, "ValidateDesignSaved");
                JournalManager.Instance.WriteToJournal(journalValidateCommand, null);
                // END journaling
            }
            else
            {
                if (JournalManager.Instance.ValidateDuringReplay)
                {
                    // This always returns true, so the error shown below never appears.
                    if (!this.ValidateDesignSaved())
                    {
                        JournalManager.ShowValidationError(this.GetType().Name + " validation failed.");
                    }
                }
            }
        }

        /// <summary>
        /// Method to validate command actions contributed by a command 
        /// </summary>
        public bool ValidateDesignSaved()
        {
            return true;
        }

        /// <summary>
        /// Gets the journaling command signature.
        /// </summary>
        /// <value>The signature.</value>
        public string Signature
        {
            get
            {
                // An empty signature means the folder was neither supplied nor chosen, so nothing
                // was recorded for replay.
                if (pathAndNames != null)
                    return XmlNoNamespaceWriter.ToXmlString(pathAndNames, null);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance records its state when executed.
        /// Returning <c>true</c> will cause the command to be recorded before the command
        /// is executed, and will require an editor restart to undo the command.
        /// </summary>
        /// <value><c>true</c> if this instance records its state when executed; otherwise, <c>false</c>.</value>
        public bool IsJournaledBeforeExecuted
        {
            // The command is recorded after it runs, so the signature holds the final names from
            // ApplySaveOblaLioDocument.
            get { return false; }
        }
    }
}
