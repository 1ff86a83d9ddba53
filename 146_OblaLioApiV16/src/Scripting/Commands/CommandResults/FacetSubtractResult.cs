/*
 * Reports subtraction success and the single created mesh body, wrapped from the internal mesh.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of FacetSubtract.
    /// </summary>
    public class FacetSubtractResult : CommandResult
    {
        /// <summary>
        /// Created body.
        /// </summary>
        public IDesignMesh CreatedBody { get; private set; }

        internal FacetSubtractResult(bool success, OblaLio.IMesh subject = null) : base(success)
        {

            // When subject is null, CreatedBody stays null even if success is true.
            if (null != subject)
            {
                this.CreatedBody = DesignMeshGeneral.Wrap(subject);
            }

        }
    }
}
