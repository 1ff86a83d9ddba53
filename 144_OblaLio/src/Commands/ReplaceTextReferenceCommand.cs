using System.Linq;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Replaces a text reference (a field) in the text of a note by another: the run of the old
    /// reference (else the reference run at the position) is taken out and the new reference is
    /// inserted where it began.
    /// </summary>
    public sealed class ReplaceTextReferenceCommand : ICommand
    {
        private readonly INote note;
        private readonly int position;
        private readonly ITextReference oldReference;
        private readonly ITextReference reference;

        public ReplaceTextReferenceCommand(INote note, int position, ITextReference oldReference, ITextReference reference)
        {
            Argument.IsNotNull("note", note);
            Argument.IsNotNull("reference", reference);
            this.note = note;
            this.position = position;
            this.oldReference = oldReference;
            this.reference = reference;
        }

        /// <summary>Runs the command for the note.</summary>
        public static bool Execute(INote note, int position, ITextReference oldReference, ITextReference reference)
        {
            return Session.Current.ExecuteCommand(new ReplaceTextReferenceCommand(note, position, oldReference, reference));
        }

        public string Name
        {
            get { return "Replace Field"; }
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

            int start = 0, end = 0;
            IReferenceTextRun oldRun = text.WalkTextRuns<IReferenceTextRun>(null).FirstOrDefault(run => run.TextReference == oldReference)
                ?? text.WalkTextRuns<IReferenceTextRun>(null).FirstOrDefault(run => text.TryGetTextRunStartEndPositions(run, out start, out end) && start <= position && position <= end);
            if (oldRun == null || !text.TryGetTextRunStartEndPositions(oldRun, out start, out end))
                throw CommandException.Create(Name);

            text.SetSelection(start, end);
            text.DeleteSelected();
            text.ClearSelection();
            if (text.InsertReference(start, reference) == null)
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
