namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The available parameters returned by a fix command.
    /// </summary>
    public class FixCommandResult : CommandResult
    {
        /// <summary>
        /// This result carries no command info, so calling GetCreated or GetModified on it throws.
        /// </summary>
        internal FixCommandResult(bool success, int fixCount) : base(success)
        {
            FixCount = fixCount;
        }

        /// <summary>
        /// Gets the number of fixes the command performed to the body.
        /// </summary>
        public int FixCount { get; private set; }
    }
}
