/*
 * Reports split success and the created mesh bodies, wrapped from the internal mesh collection.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of FacetSplit.
    /// </summary>
    public class FacetSplitResult : CommandResult
    {
        /// <summary>
        /// Created bodies.
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get; private set; }

        internal FacetSplitResult(bool success, ICollection<OblaLio.IMesh> subject = null) : base(success)
        {

            // Without a subject, CreatedBodies is never assigned and stays null, not empty, so a
            // null check is needed.
            if (null != subject)
            {
                this.CreatedBodies = DesignMeshGeneral.Wrap(subject);
            }

        }
    }
}
