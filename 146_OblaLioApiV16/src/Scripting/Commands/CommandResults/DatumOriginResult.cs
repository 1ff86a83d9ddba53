using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Datum Origin command script run
    /// </summary>
    public class DatumOriginResult : CommandResult
    {
        /// <summary>
        /// The coordinate system created, if any
        /// </summary>
        public ICoordinateSystem CreatedOrigin { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">True if the command was successfull </param>
        /// <param name="subject">The coordinate system that was created</param>
        internal DatumOriginResult(bool success, OblaLio.ICoordinateSystem? subject = null)
            : base(success)
        {
            // CreatedOrigin stays null when no coordinate system is given.
            if (subject != null)
            {
                // The engine coordinate system is wrapped into the script-facing
                // ICoordinateSystem.
                CreatedOrigin = CoordinateSystemGeneral.Wrap(subject);
            }

        } // end Constructor
    } // end DatumOriginResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults
