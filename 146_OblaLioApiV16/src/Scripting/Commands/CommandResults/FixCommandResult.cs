namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the Fix command script Run
    /// </summary>
    public class FixCommandResult : CommandResult
    {
        public FixCommandResult(bool success, int fixes) : base(success)
        {
            // The number of fixes is stored as passed, even when success is false.
            Fixes = fixes;
        }

        /// <summary>
        /// Number of fixes applied by the command
        /// </summary>
        public int Fixes { get; private set; }
    }
}
