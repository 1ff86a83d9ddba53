/*
 * Sets a hyperlink on a note and styles its text blue and underlined, run as a command through the
 * current session. Execute builds the command and passes it to Session.Current.ExecuteCommand.
 * Apply does all of the work, so Prepare, Complete and Finally are empty. The insertHyperlink flag
 * only chooses which resource name the command reports. Signature carries the hyperlink into the
 * journal options string.
 */
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed partial class EditHyperlinkCommand : ICommand, ICommandBase, IJournalCommand
    {
        private readonly INote note;
        private readonly string hyperlink;
        private readonly bool insertHyperlink;

        public EditHyperlinkCommand(INote note, string hyperlink, bool insertHyperlink)
        {
            this.note = note;
            this.hyperlink = hyperlink;
            this.insertHyperlink = insertHyperlink;
        }

        public static bool Execute(OblaLio.Annotations.INote note, string hyperlink, bool insertHyperlink = false)
        {
            EditHyperlinkCommand cmd = new EditHyperlinkCommand(note, hyperlink, insertHyperlink);
            return Session.Current.ExecuteCommand(cmd);
        }

        public string Name
        {
            get
            {
                if (!insertHyperlink)
                    return Properties.Resources.EditHyperlinkCommandName;
                else
                    return Properties.Resources.InsertHyperlinkCommandName;
            }
        }

        public void Prepare() { }
        public void Apply()
        {
            // Backup is called before the hyperlink and font change. A note inside a table backs
            // up the whole table rather than the note.
            var parentTable = note.Parent as ITable;
            if (parentTable != null)
                (parentTable as IAnnotation).Backup(); 
            else (note as IAnnotation).Backup();
            note.NoteText.Properties.Hyperlink = hyperlink;
            // Only Color and Underline are set on the new FontProperties. RemoveHyperlink in
            // HyperlinkHelper reverses both with Color.Empty and no underline.
            FontProperties properties = new FontProperties();
            properties.Color = Color.Blue;
            properties.Underline = true;
            ((IAnnotation)note).SetFontProperties(properties);
         
        }

        public void Complete() { }
        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted => false;

        public string Signature => JournalHelper.BuildOptionsString(StringHelper.QuoteIfContainsCommaOrComment(hyperlink));
        public bool IsJournaledBeforeExecuted => false;
    }
}
