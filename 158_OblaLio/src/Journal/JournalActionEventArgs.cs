using System;

namespace OblaLio.Journal
{
    /// <summary>
    /// Provides the parameters that a journal line holds for an action being replayed, as the
    /// strings written out when it was recorded.
    /// </summary>
    public class JournalActionEventArgs : EventArgs
    {
        private readonly string[] parameters;

        public JournalActionEventArgs(string[] parameters)
        {
            this.parameters = parameters ?? new string[0];
        }

        /// <summary>
        /// The recorded parameters, in the order they were written.
        /// </summary>
        public string[] Parameters
        {
            get { return parameters; }
        }
    }
}
