/*
 * Imports one drawing file onto the paper-space sketch of the sheet in a window and records the
 * outcome in the journal. Apply finds the sheet, checks the file name with
 * ImportDrawingCommand.ValidArguments, then calls ImportOnto, and only afterwards marks success.
 * Finally writes a journal validation entry that names "Success". Prepare and Complete do nothing.
 */
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed class InsertDrawingFromFileCommand : ICommand, IJournalCommand
    {
        public InsertDrawingFromFileCommand(IInteractionWindow window, string fileName)
        {
            this.window = window;
            this.fileName = fileName;
        }

        public string Name => Resources.InsertDrawingFromFile;

        public void Prepare()
        {
        }

        public void Apply()
        {
            var sheet = DrawingWindowHelper.TryGetSheet(this.window);
            // A window without a sheet fails with NotPossibleException before the file name is
            // checked.
            if (sheet == null)
                throw new NotPossibleException();
            if (!ImportDrawingCommand.ValidArguments(this.fileName))
                throw CommandException.Create(Resources.ImportACADDrawingException);
            ImportDrawingCommand.ImportOnto(this.window, this.fileName, null, sheet, sheet.PaperSpaceSketch, true, new List<TranUtil.DataArray>());
            // Reached only when ImportOnto returns without throwing, so an exception leaves the
            // flag false.
            this.success = true;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
            // Finally may report failure even after Apply set the flag, so the journal entry shows
            // the final outcome.
            if (!succeeded)
                this.success = false;
            JournalManager.Instance.JournalValidateClass = (object)this;
            var str = JournalManager.Instance.BuildJournalValidateHeader(this.GetType().Name);
            var text = JournalManager.BuildJournalValidateContents((object)this, str, "Success", false);
            JournalManager.Instance.WriteToJournal(text);
        }

        public bool IsAborted => false;

        /// <summary>
        /// The journal signature is built from the file name alone.
        /// </summary>
        public string Signature => JournalHelper.BuildOptionsString((object)this.fileName);

        public bool IsJournaledBeforeExecuted => true;

        public bool Success() => this.success;

        private IInteractionWindow window;

        private string fileName;

        private bool success;
    }
}
