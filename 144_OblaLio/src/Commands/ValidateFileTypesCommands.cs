/*
 * Two read-only commands record in the journal the file-type filters offered by the open-file
 * dialog and by the save-as dialog. Each command gathers its filters once, in its constructor: it
 * invokes the dialog helper, reads back the filter string and splits it into description/pattern
 * pairs. The command lifecycle then does nothing until Complete, which builds a validation entry
 * from a header plus the FileTypeCount and FileType values and writes it to the journal. Execute
 * is the entry point and constructs the command, so the filters are captured before the session
 * runs it.
 */
using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    [Command(ModifiesDocument = false)]
    public sealed class ValidateOpenFileTypesCommand : ICommand, ICommandBase
    {
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new ValidateOpenFileTypesCommand());
        }

        /// <summary>
        /// Holds one "description|pattern" entry per filter pair, in dialog order, and stays empty
        /// when there is no active window or root context.
        /// </summary>
        private readonly List<string> fileTypes = new List<string>();

        public ValidateOpenFileTypesCommand()
        {
            Initialize();
        }

        /// <summary>
        /// Both early returns leave fileTypes empty, so the journal then records a count of zero
        /// and no FileType entries.
        /// </summary>
        private void Initialize()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            if (((IHasRootContext)window).RootContext == null)
                return;

            string filter;
            IDictionary<string, string> options;
            FileHelper.InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog => FileHelper.SetupDefaultOpenFileDialog(dialog, false, false, null, FileHelper.FileOpenType.Normal),
                null, false, out filter, out options, FileHelper.FileOpenType.Normal, false);

            // The filter follows the dialog convention of alternating descriptions and patterns
            // separated by '|', and the pairs are rejoined: "Text|*.txt|All|*.*" yields
            // "Text|*.txt" and "All|*.*". The loop bound drops an unpaired trailing element.
            string[] parts = filter.Split('|');
            for (int i = 0; i < parts.Length - 1; i += 2)
                fileTypes.Add(parts[i] + "|" + parts[i + 1]);
        }

        public string Name
        {
            get { return "Validate File Types"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Only Complete does work here. Prepare, Apply and Finally are empty and IsAborted is
        /// always false.
        /// </summary>
        public void Complete()
        {
            WriteValidation();
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        private void WriteValidation()
        {
            // The class is set on the journal manager before any contents are built. The
            // member-name strings passed below match this class's public FileTypeCount and
            // FileType methods, and the FileType call passes the index i for each entry.
            JournalManager.Instance.JournalValidateClass = this;
            string text = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            text = JournalManager.BuildJournalValidateContents(this, text, "FileTypeCount", false);
            for (int i = 0; i < fileTypes.Count; i++)
                text = JournalManager.BuildJournalValidateContents(this, text, "FileType", true, true, i);
            JournalManager.Instance.WriteToJournal(text, null);
        }

        public int FileTypeCount()
        {
            return fileTypes.Count;
        }

        /// <summary>
        /// An index at or past the end of the list returns an empty string.
        /// </summary>
        public string FileType(int index)
        {
            if (index >= fileTypes.Count)
                return string.Empty;
            return fileTypes[index];
        }
    }

    [Command(ModifiesDocument = false)]
    public sealed class ValidateSaveAsFileTypesCommand : ICommand, ICommandBase
    {
        public static bool Execute()
        {
            return Session.Current.ExecuteCommand(new ValidateSaveAsFileTypesCommand());
        }

        private readonly List<string> fileTypes = new List<string>();

        public ValidateSaveAsFileTypesCommand()
        {
            Initialize();
        }

        private void Initialize()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            if (((IHasRootContext)window).RootContext == null)
                return;

            // Unlike the open variant, the save dialog is customized from a SaveAsInfo built from
            // the window's evaluation context and its active design context.
            IEvalContext evalContext = ((IHostWindow)window).EvalContext;
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();
            FileHelper.SaveAsInfo saveAsInfo = FileHelper.CreateSaveAsInfo(designContext, evalContext);

            string filter;
            FileHelper.InvokeSaveFileDialog<SaveFileDialogEx>(
                string.Empty,
                dialog => FileHelper.CustomizeSaveAsDialog(window, dialog, saveAsInfo, null),
                false, out filter, FileHelper.FileSaveType.Normal);

            // The pairs are rebuilt as in the open command: each even-indexed description is
            // joined to the pattern after it, and a lone trailing element is ignored.
            string[] parts = filter.Split('|');
            for (int i = 0; i < parts.Length - 1; i += 2)
                fileTypes.Add(parts[i] + "|" + parts[i + 1]);
        }

        public string Name
        {
            get { return "Validate File Types"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
        }

        public void Complete()
        {
            WriteValidation();
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        private void WriteValidation()
        {
            JournalManager.Instance.JournalValidateClass = this;
            string text = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            text = JournalManager.BuildJournalValidateContents(this, text, "FileTypeCount", false);
            for (int i = 0; i < fileTypes.Count; i++)
                text = JournalManager.BuildJournalValidateContents(this, text, "FileType", true, true, i);
            JournalManager.Instance.WriteToJournal(text, null);
        }

        public int FileTypeCount()
        {
            return fileTypes.Count;
        }

        public string FileType(int index)
        {
            if (index >= fileTypes.Count)
                return string.Empty;
            return fileTypes[index];
        }
    }
}
