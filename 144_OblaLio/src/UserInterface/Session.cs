using System;
using System.IO;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.DocumentArchive;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The program's session: the core session (commands, undo, documents) together with the main program's
    /// scripting context and status queue. There is one: the first use of <see cref="Current"/> makes it.
    /// </summary>
    public class Session : OblaLio.SessionCore.SessionCore
    {
        private static readonly object currentLock = new object();

        private readonly StatusQueue statusQueue = new StatusQueue();

        private readonly Flag graphicsSuspended = new Flag(false);

        private volatile bool interrupted;

        private Session()
            : base(new Helper())
        {
            // An interrupt stops the command that runs; the next one starts uninterrupted.
            CommandCompleted += delegate { interrupted = false; };
        }

        /// <summary>
        /// The current session (the core session's instance), made on first use.
        /// </summary>
        public static Session Current
        {
            get
            {
                lock (currentLock)
                {
                    return CoreInstance as Session ?? new Session();
                }
            }
        }

        /// <summary>
        /// The main program's scripting context (the main window sets it when it sets up scripting): the script
        /// environments, the feature track and the solve and regenerate states that decide whether a UI command may run.
        /// </summary>
        public IScriptingContextImplementation ScriptingContext { get; set; }

        /// <summary>
        /// The queue of status messages shown to the user.
        /// </summary>
        public StatusQueue StatusQueue
        {
            get { return statusQueue; }
        }

        /// <summary>
        /// True while a journal is replayed: nothing then asks the user.
        /// </summary>
        public bool IsJournalRunning
        {
            get { return JournalManager.Instance.IsJournalRunning; }
        }

        /// <summary>
        /// True once the user (or a script abort) asked the running operation to stop; long operations check it.
        /// </summary>
        public bool Interrupted
        {
            get { return interrupted; }
        }

        /// <summary>
        /// Asks the running operation to stop.
        /// </summary>
        public void Interrupt()
        {
            interrupted = true;
        }

        /// <summary>
        /// Stops an interrupted operation as an interrupted modeler operation stops: with the exception of a
        /// command the user terminated.
        /// </summary>
        public void ModelerThrowInterruptException()
        {
            throw new CommandInterruptedException(global::OblaLio.Properties.Resources.UserTermination);
        }

        /// <summary>
        /// True while graphics are suspended (<see cref="SuspendGraphics"/>).
        /// </summary>
        public bool GraphicsSuspended
        {
            get { return graphicsSuspended; }
        }

        /// <summary>
        /// Suspends graphics until the result is disposed; suspensions nest.
        /// </summary>
        public IGraphicsSuspended SuspendGraphics()
        {
            return new GraphicsSuspension(graphicsSuspended);
        }

        /// <summary>
        /// Reports an exception that occurred while saving or loading; null reports nothing.
        /// </summary>
        public static void ReportSaveLoadException(SaveLoadException exception)
        {
            if (exception == null)
                return;
            Current.StatusQueue.ReportStatus(exception.Message, StatusMessageType.Error);
        }

        /// <summary>
        /// False while a journal or a script runs, when nobody can answer a question.
        /// </summary>
        private bool UserCanAnswer
        {
            get { return !IsJournalRunning && !ScriptHelper.IsScriptRunning; }
        }

        /// <summary>
        /// A command that made an undo step says so in the status bar, by its name.
        /// </summary>
        protected override void ReportCommandResultToStatus(ICommand command)
        {
            if (!String.IsNullOrEmpty(command.Name))
                statusQueue.ReportStatus(command.Name, StatusMessageType.Information);
        }

        protected override void CoreDoWriteWaitLineToJournal()
        {
            writeWaitLineToJournal = false;
            JournalManager.Instance.WriteJournalStepLine(null, "Wait");
        }

        /// <summary>
        /// The undo step is named by the command's text without its menu marks (mnemonic, ellipsis).
        /// </summary>
        protected override string GetUndoStepNameFromCommandName(string commandName)
        {
            return UICommandHelper.StripText(commandName);
        }

        protected override string FindMissingPackage(string targetPath, Guid docId, Guid docVersion)
        {
            string extension = Path.GetExtension(targetPath);
            return FindMissingPackage(targetPath, String.IsNullOrEmpty(extension) ? "*.*|*.*" : "*" + extension + "|*" + extension);
        }

        /// <summary>
        /// Lets the user browse for the missing file; an empty path when none is chosen or nobody can answer.
        /// </summary>
        protected override string FindMissingPackage(string targetPath, string filter)
        {
            if (!UserCanAnswer)
                return String.Empty;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = targetPath;
                dialog.Filter = filter;
                dialog.FileName = Path.GetFileName(targetPath);
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : String.Empty;
            }
        }

        /// <summary>
        /// Asks whether to look for a file that is not found: No skips this file, Cancel stops asking for the rest.
        /// </summary>
        protected override bool AskFileNotFound(string targetPath, ref bool keepAsking)
        {
            if (!keepAsking || !UserCanAnswer)
                return false;
            DialogResult answer = MessageBox.Show(String.Format("{0} was not found. Look for it?", targetPath),
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                keepAsking = false;
            return answer == DialogResult.Yes;
        }

        /// <summary>
        /// The file found is not the document referenced: true drops it and looks again, false keeps it.
        /// </summary>
        protected override bool SearchForCorrectDocument(string targetPath, bool keepAsking)
        {
            if (!keepAsking || !UserCanAnswer)
                return false;
            return MessageBox.Show(String.Format("{0} is not the document that was referenced. Look for another?", targetPath),
                System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        protected override SessionCore.SessionCore.SaveLoadManagerBase CreateSaveLoadManagerBase(GeometrySerializationOptions serializationOptions, Document document)
        {
            return new SaveLoadManagerPartial(serializationOptions, document);
        }

        /// <summary>
        /// Every file is opened by the package loader: none is taken as an old-format package here.
        /// </summary>
        protected override IDocPackage OpenOldFile(string packagePath)
        {
            return null;
        }

        protected override LoadDocumentWorker.RestorePromptResult PromptForRestore(string prompt, bool multipleFiles)
        {
            if (!UserCanAnswer)
                return LoadDocumentWorker.RestorePromptResult.No;
            return MessageBox.Show(prompt, System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                ? LoadDocumentWorker.RestorePromptResult.Yes
                : LoadDocumentWorker.RestorePromptResult.No;
        }

        /// <summary>
        /// Holds graphics suspended until disposed; disposing gives the flag back the value it had.
        /// </summary>
        private sealed class GraphicsSuspension : SetFlag, IGraphicsSuspended
        {
            public GraphicsSuspension(Flag suspended)
                : base(suspended, true)
            {
            }
        }

        /// <summary>
        /// What the core session asks of the program: the journal, the running script, the status queue and the graphics.
        /// </summary>
        private sealed class Helper : ISessionHelper
        {
            public string CommandLineScript
            {
                get { return CommandLine.Instance.RunScript; }
            }

            public bool IsSheetMetalTextUpdatePending
            {
                get { return false; }
            }

            public bool IsJournalReportingPicky
            {
                get { return JournalHelper.IsJournalReportingPicky; }
            }

            public bool IsScriptRunning
            {
                get { return ScriptHelper.IsScriptRunning; }
            }

            public bool IsJournalRunning
            {
                get { return JournalManager.Instance.IsJournalRunning; }
            }

            public void BeepPlayConditionally()
            {
                Sounds.Beep.PlayConditionally();
            }

            public void SetNewJournalStep()
            {
            }

            public long JournalReplayingStepNumber
            {
                get { return JournalManager.Instance.JournalReplayingStepNumber; }
            }

            public void AbortScript()
            {
                ScriptHelper.RequestAbort();
            }

            /// <summary>
            /// A command is journaled by name while a journal is recorded.
            /// </summary>
            public void DoJournalCommand(ICommand command)
            {
                if (!JournalManager.Instance.IsJournalRunning)
                    JournalManager.Instance.WriteJournalStepLine(command.Name, command.GetType().Name);
            }

            public void OnCommandStatus(StatusEventArgs message)
            {
                Current.StatusQueue.Report(message);
            }

            public bool JournalFoundAndSuccess()
            {
                return false;
            }

            public void DebugOnUpdated()
            {
            }

            public bool UpdateAnimation(global::OblaLio.SessionCore.UpdatedEventArgs e)
            {
                return false;
            }

            public void ReportStatus(string message, StatusMessageType type)
            {
                Current.StatusQueue.ReportStatus(message, type);
            }

            public void ReportSaveLoadException(SaveLoadException exception)
            {
                Session.ReportSaveLoadException(exception);
            }

            public IDisposable SuspendGraphics()
            {
                return Current.SuspendGraphics();
            }
        }
    }
}
