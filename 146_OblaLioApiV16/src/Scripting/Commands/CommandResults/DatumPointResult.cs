using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Result of a datum point command. CreatedPoint is null when no point is given.
    /// </summary>
    public class DatumPointResult : CommandResult
    {
        /// <summary>
        /// The datum point created, if any
        /// </summary>
        public IDatumPoint CreatedPoint { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">True if the command was successful</param>
        /// <param name="subject">Created datum may be <code>null</code> on a failed command</param>
        internal DatumPointResult(bool success, OblaLio.IDatumPoint? subject = null)
            : base(success)
        {
            if (subject != null)
            {
                // The engine datum point is wrapped into the script-facing IDatumPoint.
                CreatedPoint = DatumPointGeneral.Wrap(subject);
            }
        } // end DatumPointResult
    } // end DatumPointResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
