/*
 * Reports merge success and the single created mesh body, wrapped from the internal mesh.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// the result of FacetMerge.
    /// </summary>
    public class FacetMergeResult : CommandResult
    {
        /// <summary>
        /// Created body.
        /// </summary>
        public IDesignMesh CreatedBody { get; private set; }

        internal FacetMergeResult(bool success, OblaLio.IMesh subject = null) : base(success)
        {

            // If subject is omitted, CreatedBody is never assigned and stays null.
            if (null != subject)
            {
                this.CreatedBody = DesignMeshGeneral.Wrap(subject);
            }

        }
    }
}
