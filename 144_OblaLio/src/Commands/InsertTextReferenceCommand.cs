using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Inserts a text reference (a field: a property, a BOM item number...) into the text of a
    /// note at a position (-1 for the end).
    /// </summary>
    public sealed class InsertTextReferenceCommand : ICommand
    {
        private readonly INote note;
        private readonly int position;
        private readonly ITextReference reference;

        public InsertTextReferenceCommand(INote note, int position, ITextReference reference)
        {
            Argument.IsNotNull("note", note);
            Argument.IsNotNull("reference", reference);
            this.note = note;
            this.position = position;
            this.reference = reference;
        }

        /// <summary>Runs the command for the note.</summary>
        public static bool Execute(INote note, int position, ITextReference reference)
        {
            return Session.Current.ExecuteCommand(new InsertTextReferenceCommand(note, position, reference));
        }

        public string Name
        {
            get { return Properties.Resources.Insert; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var parentTable = note.Parent as ITable;
            if (parentTable != null)
                (parentTable as IAnnotation).Backup();
            else
                (note as IAnnotation).Backup();
            IText text = note.NoteText;
            if (text.InsertReference(position, reference) == null)
                throw CommandException.Create(Name);
            text.UpdateLayout();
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
