using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Renames a cross section through its caption. The name must not be empty nor be the name of
    /// another section of the same parent; the unchanged name does nothing. The journal keeps the
    /// name.
    /// </summary>
    public sealed class RenameSectionCommand : WindowCommand, ICommand, IJournalCommand
    {
        private readonly ICrossSection section;
        private readonly string name;

        public static bool Execute(IInteractionWindow window, ICrossSection section, string name)
        {
            return Session.Current.ExecuteCommand(new RenameSectionCommand(window, section, name));
        }

        public RenameSectionCommand(IInteractionWindow window, ICrossSection section, string name)
            : base(window)
        {
            this.section = section;
            this.name = name;
        }

        public string Name
        {
            get { return Properties.Resources.RenameViewCommandName; }
        }

        public void Prepare()
        {
            if (string.IsNullOrEmpty(name))
                throw CommandException.Create(OblaLio.Drawing.Properties.Resources.CannotRenameToEmptyString);
        }

        public void Apply()
        {
            string oldName;
            if (CaptionHelper.TryGetName(section, out oldName) && name.Equals(oldName))
                return;

            ICrossSection owner;
            if (DrawingViewNameHelper.GetSectionNameOwner(section.Parent, name, out owner))
                throw CommandException.Create(OblaLio.Drawing.Properties.Resources.ExistingViewName);

            CaptionHelper.SetName(section, name, false, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public string Signature
        {
            get { return name; }
        }

        public bool IsJournaledBeforeExecuted { get => true; }
    }
}
