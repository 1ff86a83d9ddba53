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
    public sealed class ValidateNotesCommand : AbstractValidateAnnotationsCommand<INote>
    {
        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateNotesCommand(root));
        }

        public ValidateNotesCommand(IEvaluation root)
            : base(root, "NoteCount", "NoteTexts")
        {
        }

        public override string Name
        {
            get { return "Validate Notes"; }
        }

        /// <summary>How many notes were found.</summary>
        public int NoteCount()
        {
            return Found.Count;
        }

        /// <summary>The notes' texts, in tree order, separated by "|".</summary>
        public string NoteTexts()
        {
            return string.Join("|", Found.Select(n => n.NoteText.SimpleString));
        }
    }
}
