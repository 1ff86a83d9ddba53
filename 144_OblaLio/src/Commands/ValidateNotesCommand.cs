using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every note under an object (a part, a drawing sheet...), in tree order.
    /// Writes nothing to the document; it only journals what it finds during Complete, so a
    /// replayed journal can check it (<see cref="NoteCount"/>, <see cref="NoteTexts"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateNotesCommand : ICommand
    {
        private readonly IEvaluation root;
        private readonly List<INote> found = new List<INote>();

        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateNotesCommand(root));
        }

        public ValidateNotesCommand(IEvaluation root)
        {
            Argument.IsNotNull("root", root);
            this.root = root;
        }

        public string Name
        {
            get { return "Validate Notes"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            found.Clear();
            Collect(root);
        }

        public void Complete()
        {
            // The journal reads the values back from this instance through the class set here, so
            // the names written must match the methods below.
            JournalManager.Instance.JournalValidateClass = this;
            string s = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            s = JournalManager.BuildJournalValidateContents(this, s, "NoteCount");
            s = JournalManager.BuildJournalValidateContents(this, s, "NoteTexts");
            JournalManager.Instance.WriteToJournal(s);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>How many notes were found.</summary>
        public int NoteCount()
        {
            return found.Count;
        }

        /// <summary>The notes' texts, in tree order, separated by "|".</summary>
        public string NoteTexts()
        {
            return string.Join("|", found.Select(n => n.NoteText.SimpleString));
        }

        private void Collect(IEvaluation parent)
        {
            foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
            {
                if (child.IsDeleted)
                    continue;
                INote item = child as INote;
                if (item != null)
                    found.Add(item);
                Collect(child);
            }
        }
    }
}
