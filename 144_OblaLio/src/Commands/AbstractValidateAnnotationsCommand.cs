using System.Collections.Generic;
using OblaLio.Journal;

namespace OblaLio.Commands
{
    /// <summary>
    /// The base of the commands that find every annotation of one kind under an object (a part, a drawing
    /// sheet...), in tree order. They write nothing to the document; they only journal what they find during
    /// Complete, through the two methods the derived command names (a count and a list), so a replayed journal
    /// can check it.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public abstract class AbstractValidateAnnotationsCommand<T> : ICommand where T : class
    {
        private readonly IEvaluation root;
        private readonly string countMethod;
        private readonly string listMethod;
        private readonly List<T> found = new List<T>();

        protected AbstractValidateAnnotationsCommand(IEvaluation root, string countMethod, string listMethod)
        {
            Argument.IsNotNull("root", root);
            this.root = root;
            this.countMethod = countMethod;
            this.listMethod = listMethod;
        }

        public abstract string Name { get; }

        /// <summary>The annotations found, in tree order.</summary>
        protected IList<T> Found
        {
            get { return found; }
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
            // the names written must match the derived command's methods.
            JournalManager.Instance.JournalValidateClass = this;
            string s = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            s = JournalManager.BuildJournalValidateContents(this, s, countMethod);
            s = JournalManager.BuildJournalValidateContents(this, s, listMethod);
            JournalManager.Instance.WriteToJournal(s);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>Whether an annotation of the kind is one the command finds (all of them unless overridden).</summary>
        protected virtual bool Accepts(T item)
        {
            return true;
        }

        private void Collect(IEvaluation parent)
        {
            foreach (IEvaluation child in parent.GetChildren<IEvaluation>())
            {
                if (child.IsDeleted)
                    continue;
                T item = child as T;
                if (item != null && Accepts(item))
                    found.Add(item);
                Collect(child);
            }
        }
    }
}
