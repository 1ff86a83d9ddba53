using OblaLio.Journal;

namespace OblaLio.MiniToolbarValidation
{
    /// <summary>
    /// The journal's validation step for a mini toolbar: when the toolbar shows (with the
    /// ValidateMiniToolbars option on), the journal being recorded gets a line with the toolbar's
    /// items; on replay the journal runner asks this class, as the mini-toolbar validate class, for
    /// the items of the toolbar shown then and compares both.
    /// </summary>
    public class ValidateMiniToolbarCommand
    {
        private readonly MiniToolbarBase miniToolbar;

        public ValidateMiniToolbarCommand(MiniToolbarBase miniToolbar)
        {
            this.miniToolbar = miniToolbar;
        }

        /// <summary>
        /// Makes the shown toolbar the journal's mini-toolbar validate class and writes its
        /// validation line (<c>S=step;VC=ValidateMiniToolbarCommand;"ValidationInfo=..."</c>) to the
        /// journal being recorded.
        /// </summary>
        public static void ForceValidation(MiniToolbarBase miniToolbar)
        {
            if (miniToolbar == null)
                return;
            var command = new ValidateMiniToolbarCommand(miniToolbar);
            JournalManager.Instance.JournalMiniToolbarValidateClass = command;
            if (JournalManager.Instance.JournalStream == null)
                return;
            string line = JournalManager.Instance.BuildJournalValidateHeader(typeof(ValidateMiniToolbarCommand).Name);
            line = JournalManager.BuildJournalValidateContents(command, line, "ValidationInfo", false, true);
            JournalManager.Instance.WriteToJournal(line);
        }

        /// <summary>
        /// The items of the toolbar as it is now.
        /// </summary>
        public MiniToolbarValidationInfo ValidationInfo()
        {
            return new MiniToolbarValidationInfo(miniToolbar);
        }
    }
}
