/*
 * Reports auto-fix success and the modified mesh bodies, wrapped from the internal meshes.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of FacetAutoFix.
    /// </summary>
    public class FacetAutoFixResult : CommandResult
    {
        /// <summary>
        /// Modified bodies.
        /// </summary>
        public ICollection<IDesignMesh> ModifiedBodies { get; private set; }

        internal FacetAutoFixResult(bool success, ICollection<OblaLio.IMesh> subject = null) : base(success)
        {

            // With no subject, ModifiedBodies stays null, not an empty collection, so callers must
            // check for null.
            if (null != subject)
            {
                this.ModifiedBodies = DesignMeshGeneral.Wrap(subject);
            }

        }
    }
}
