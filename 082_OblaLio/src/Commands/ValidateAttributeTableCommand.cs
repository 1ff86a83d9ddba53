using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Drops the attribute table entries (colours, opacity, visibility...) of the window's
    /// presentation that point at deleted components or deleted objects. Run after an appearance
    /// change; journalled as its own step (with one dummy value) so that replay validates too.
    /// </summary>
    public class ValidateAttributeTableCommand : ICommand
    {
        private static JournalExecutableAction journalAction;

        private readonly IInteractionWindow window;

        private ValidateAttributeTableCommand(IInteractionWindow window)
        {
            this.window = window;
        }

        /// <summary>
        /// Journals the step (outside a replay) and validates the active window's table.
        /// </summary>
        public static void Invoke()
        {
            if (journalAction == null)
            {
                journalAction = new JournalExecutableAction("ValidateAttributeTableCommand");
                journalAction.Execute += (sender, e) => Execute(InteractionWindow.ActiveWindow);
            }
            journalAction.OnExecute(string.Empty);
        }

        public static bool Execute(IInteractionWindow window)
        {
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ValidateAttributeTableCommand(window));
        }

        public string Name
        {
            get { return "Validate Attribute Table"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPresentation presentation = window.RootContext.Presentation;
            IAttributeTable table = presentation == null ? null : presentation.AttributeTable;
            IAttributeTableDef tableDef = table == null ? null : table.Definition as IAttributeTableDef;
            if (tableDef == null)
                return;
            tableDef.RemoveAttributesForDeletedComponents();
            tableDef.RemoveAttributesForDeletedIds();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
