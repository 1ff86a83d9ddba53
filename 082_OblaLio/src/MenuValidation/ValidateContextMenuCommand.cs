using System.Windows.Forms;
using OblaLio.Journal;

namespace OblaLio.MenuValidation
{
    /// <summary>
    /// The journal's validation step for a context menu: when the menu opens (with the
    /// ValidateContextMenus option on), the journal being recorded gets a line with the menu's
    /// items; on replay the journal runner asks this class, as the journal's validate class, for the
    /// items of the menu shown then and compares both.
    /// </summary>
    public class ValidateContextMenuCommand
    {
        private readonly MenuId menuId;
        private readonly ContextMenuStrip contextMenu;

        public ValidateContextMenuCommand(MenuId menuId, ContextMenuStrip contextMenu)
        {
            this.menuId = menuId;
            this.contextMenu = contextMenu;
        }

        /// <summary>
        /// Makes the opened menu the journal's validate class and writes its validation line
        /// (<c>S=step;VC=ValidateContextMenuCommand;"ValidationInfo=..."</c>) to the journal being
        /// recorded.
        /// </summary>
        public static void ForceValidation(MenuId menuId, ContextMenuStrip contextMenu)
        {
            if (contextMenu == null)
                return;
            var command = new ValidateContextMenuCommand(menuId, contextMenu);
            JournalManager.Instance.JournalValidateClass = command;
            if (JournalManager.Instance.JournalStream == null)
                return;
            string line = JournalManager.Instance.BuildJournalValidateHeader(typeof(ValidateContextMenuCommand).Name);
            line = JournalManager.BuildJournalValidateContents(command, line, "ValidationInfo", false, true);
            JournalManager.Instance.WriteToJournal(line);
        }

        /// <summary>
        /// The items of the menu as it is now.
        /// </summary>
        public MenuValidationInfo ValidationInfo()
        {
            return new MenuValidationInfo(menuId, contextMenu);
        }
    }
}
