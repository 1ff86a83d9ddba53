using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every dimension under an object (a part, a drawing sheet...), in tree order.
    /// Writes nothing to the document; it only journals what it finds during Complete, so a
    /// replayed journal can check it (<see cref="DimensionCount"/>, <see cref="DimensionValues"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateDimensionsCommand : ICommand
    {
        private readonly IEvaluation root;
        private readonly List<IDimension> found = new List<IDimension>();

        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateDimensionsCommand(root));
        }

        public ValidateDimensionsCommand(IEvaluation root)
        {
            Argument.IsNotNull("root", root);
            this.root = root;
        }

        public string Name
        {
            get { return "Validate Dimensions"; }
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
            s = JournalManager.BuildJournalValidateContents(this, s, "DimensionCount");
            s = JournalManager.BuildJournalValidateContents(this, s, "DimensionValues");
            JournalManager.Instance.WriteToJournal(s);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>How many dimensions were found.</summary>
        public int DimensionCount()
        {
            return found.Count;
        }

        /// <summary>The dimensions' values, in tree order, separated by "|".</summary>
        public string DimensionValues()
        {
            return string.Join("|", found.Select(d => d.Value.ToString("R", CultureInfo.InvariantCulture)));
        }

        private void Collect(IEvaluation parent)
        {
            foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
            {
                if (child.IsDeleted)
                    continue;
                IDimension item = child as IDimension;
                if (item != null)
                    found.Add(item);
                Collect(child);
            }
        }
    }
}
