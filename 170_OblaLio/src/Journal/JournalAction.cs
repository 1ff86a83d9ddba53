using System;

namespace OblaLio.Journal
{
    /// <summary>
    /// One kind of journal line: the action is found by its name in the journal action manager and
    /// writes its line to the journal.
    /// </summary>
    public abstract class JournalAction
    {
        private readonly string name;

        protected JournalAction(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The name the action is registered and written under.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Writes the action to the journal: the routine (or command) name, the window it came from and the
        /// values that replay needs.
        /// </summary>
        public abstract void DoJournalOut(string name, string windowName, params Object[] parameters);
    }
}
