using System.Collections.Generic;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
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

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetFixSharpsResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject">The meshes the command changed, if any.</param>
        internal FacetFixSharpsResult(bool success, ICollection<OblaLio.IMesh> subject = null) : base(success)
        {
            // Without a subject, ModifiedBodies stays null.
            if (null != subject)
            {
                this.ModifiedBodies = DesignMeshGeneral.Wrap(subject);
            }
        }
    }
}
