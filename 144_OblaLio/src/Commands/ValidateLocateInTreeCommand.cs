/*
 * Records a located-item count in the journal as a validation entry, without modifying the
 * document. Execute constructs the command with the count, runs it through the session and returns
 * the session's result. Only Complete does work: it builds a header from the class name, adds a
 * "LocatedCount" entry and writes the text to the journal.
 */
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    [Command(ModifiesDocument = false)]
    public sealed class ValidateLocateInTreeCommand : ICommand
    {
        private readonly int locatedCount;

        public static bool Execute(int locatedCount)
        {
            var cmd = new ValidateLocateInTreeCommand(locatedCount);
            return Session.Current.ExecuteCommand(cmd);
        }

        public ValidateLocateInTreeCommand(int locatedCount)
        {
            this.locatedCount = locatedCount;
        }

        #region ICommand Members

        public string Name => "Validate LocateInTree Command";

        public void Prepare()
        { }

        public void Apply()
        { }

        public void Complete()
        {
            WriteValidation();
        }

        public void Finally(bool succeeded)
        { }

        public bool IsAborted => false;

        #endregion ICommand Members

        private void WriteValidation()
        {
            // Registers this instance with the journal manager before the contents are built from
            // it.
            JournalManager.Instance.JournalValidateClass = this;
            var s = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            // The entry name is the same as the public LocatedCount method below, so the two
            // should be renamed together.
            s = JournalManager.BuildJournalValidateContents(this, s, "LocatedCount");
            JournalManager.Instance.WriteToJournal(s);
        }

        /// <summary>
        /// Returns the count captured at construction; it is never changed afterwards.
        /// </summary>
        public int LocatedCount()
        {
            return locatedCount;
        }
    }
}
