using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Create Beam Profile command script run
    /// </summary>
    public class CreateBeamProfileResult : CommandResult
    {
        /// <summary>
        /// Output profile if command succeeds
        /// Null if command does not succeed
        /// </summary>
        public IPart CreatedProfile { get; private set; }

        internal CreateBeamProfileResult(bool success, IPart? subject = null)
            : base(success)
        {
            // A null profile leaves CreatedProfile null regardless of the success flag.
            if (subject is not null)
            {
                // The part is stored unwrapped; the subject already has the script-facing IPart
                // type.
                CreatedProfile = subject;
            }
        } // end Result
    } // end CreateBeamProfileResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
