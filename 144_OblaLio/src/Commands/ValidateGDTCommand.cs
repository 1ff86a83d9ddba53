using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every geometric tolerance (feature control frame note) under an object (a part, a drawing sheet...), in tree order.
    /// Writes nothing to the document; it only journals what it finds during Complete, so a
    /// replayed journal can check it (<see cref="GeometricToleranceCount"/>, <see cref="GeometricToleranceTexts"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateGDTCommand : ICommand
    {
        private readonly IEvaluation root;
        private readonly List<INote> found = new List<INote>();

        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateGDTCommand(root));
        }

        public ValidateGDTCommand(IEvaluation root)
        {
            Argument.IsNotNull("root", root);
            this.root = root;
        }

        public string Name
        {
            get { return "Validate GD&T"; }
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
            s = JournalManager.BuildJournalValidateContents(this, s, "GeometricToleranceCount");
            s = JournalManager.BuildJournalValidateContents(this, s, "GeometricToleranceTexts");
            JournalManager.Instance.WriteToJournal(s);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>How many geometric tolerances were found.</summary>
        public int GeometricToleranceCount()
        {
            return found.Count;
        }

        /// <summary>The geometric tolerances' texts, in tree order, separated by "|".</summary>
        public string GeometricToleranceTexts()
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
                if (item != null && item.IsGeometricTolerance)
                    found.Add(item);
                Collect(child);
            }
        }
    }
}
