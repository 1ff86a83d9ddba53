/*
 * Carries a command's success flag and, when given, the created midsurface bodies as passed.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    public class MidsurfaceResult : CommandResult
    {
        /// <summary>
        /// List of created midsurfaces
        /// </summary>
        public ICollection<IDesignBody> CreatedMidsurfaces { get; private set; }

        internal MidsurfaceResult(bool success, ICollection<IDesignBody>? subject = null)
            : base(success)
        {
            // With no subject, CreatedMidsurfaces stays null rather than an empty collection.
            if (subject != null)
            {
                CreatedMidsurfaces = subject;
            }
        } // end Constructor
    }
}
