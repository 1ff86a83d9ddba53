using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;


namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Facet Thicken command script run
    /// </summary>
    public class FacetThickenResult : CommandResult
    {
        /// <summary>
        /// List of the output bodies
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get; private set; }

        internal FacetThickenResult(bool success, ICollection<OblaLio.IMesh>? subject = null)
            : base(success)
        {
            // When no subject is passed, CreatedBodies stays null rather than empty, so scripts
            // must test for null as well as for an empty collection.
            if (subject != null)
            {
                // The engine meshes are wrapped into script-facing IDesignMesh objects here, so
                // callers never see the raw meshes.
                CreatedBodies = DesignMeshGeneral.Wrap(subject);
            }
        } // end Constructor
    } // end FacetThickenResult class
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults namespace
