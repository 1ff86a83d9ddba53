/*
 * Reports sharp-fixing success and the modified mesh bodies, wrapped from the internal mesh
 * collection.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of FacetFixSharps.
    /// </summary>
    public class FacetFixSharpsResult : CommandResult
    {
        /// <summary>
        /// Modified bodies.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedBodies { get; private set; }

        internal FacetFixSharpsResult(bool success, ICollection<OblaLio.IMesh> subject = null) : base(success)
        {

            // When subject is null, ModifiedBodies is never assigned and stays null, not empty;
            // check before use.
            if (null != subject)
            {
                this.ModifiedBodies = DesignMeshGeneral.Wrap(subject);
            }

        }
    }
}
