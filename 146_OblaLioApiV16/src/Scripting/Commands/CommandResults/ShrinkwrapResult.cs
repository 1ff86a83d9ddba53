using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Shrinkwrap command script run
    /// </summary>
    public class ShrinkwrapResult : CommandResult
    {
        /// <summary>
        /// List of the output bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get; private set; }

        internal ShrinkwrapResult(bool success, ICollection<OblaLio.IMesh>? subject = null)
            : base(success)
        {
            // CreatedBodies stays null when no meshes are given.
            if (subject != null)
            {
                // Engine meshes are wrapped into script-facing IDesignMesh objects.
                CreatedBodies = DesignMeshGeneral.Wrap(subject);
            }
        } // end Constructor
    } // end ShrinkwrapResult
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
