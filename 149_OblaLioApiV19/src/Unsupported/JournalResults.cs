using System;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// The outcome of a journal replay: the step it stopped at, what happened, and in which file (as
    /// V23's). A new result is a success with no step (-1).
    /// </summary>
    [Serializable]
    public class JournalResults
    {
        public long Step { get; internal set; }
        public string Description { get; internal set; }
        public JournalResultType ResultType { get; internal set; }
        public string File { get; internal set; }

        public JournalResults()
        {
            Step = -1;
            Description = string.Empty;
            ResultType = JournalResultType.Success;
        }
    }
}
