using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Datum Line command
    /// </summary>
    public class DatumLineResult : CommandResult
    {
        /// <summary>
        /// The datum line created, if any
        /// </summary>
        public IDatumLine CreatedLine { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">True if the command was successful</param>
        /// <param name="subject">Created datum may be <code>null</code> on a failed command</param>
        internal DatumLineResult(bool success, OblaLio.IDatumLine? subject = null)
            : base(success)
        {
            // CreatedLine stays null when no datum line is given, as on a failed command.
            if (subject != null)
            {
                // The engine datum line is wrapped into the script-facing IDatumLine.
                CreatedLine = DatumLineGeneral.Wrap(subject);
            }
        } // end DatumLineResult
    } // end DatumLineResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
