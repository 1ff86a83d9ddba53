using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Datum Plane command script run
    /// </summary>
    public class DatumPlaneResult : CommandResult
    {
        /// <summary>
        /// Collection of created datum planes
        /// </summary>
        public ICollection<IDatumPlane> CreatedPlanes { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">True if command was successful</param>
        /// <param name="subject">The collection of creates datum planes</param>
        internal DatumPlaneResult(bool success, ICollection<OblaLio.IDatum>? subject = null)
            : base(success)
        {
            // CreatedPlanes stays null when no datums are given.
            if (subject != null)
            {
                // The input is typed as general IDatum, while the output is IDatumPlane;
                // DatumPlaneGeneral.Wrap does the conversion.
                CreatedPlanes = DatumPlaneGeneral.Wrap(subject);
            }
        } // end Constructor
    } // end DatumPlaneResult

} // end OblaLio.Api.V16.Scripting.Commands.CommandResults
