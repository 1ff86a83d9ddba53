using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands.Script;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Returns information about the results of the delete face and fill face command.
    /// </summary>
    public class ReplaceFacesWithFaceResult : CommandResult
    {
        /// <summary>
        /// Returns the list of faces created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

        /// <summary>
        /// Reported created faces take priority. The evals are used only as a fallback when nothing
        /// usable was reported.
        /// </summary>
        public ReplaceFacesWithFaceResult(bool success, ICommandInfo info, System.Collections.Generic.ICollection<IEvaluation> evals) : base(success, info)
        {
            if (info != null)
            {
                CreatedFaces = this.GetCreated<IDesignFace>();
            }

            // Null covers a null info, and a count of zero covers a command that reported no
            // faces.
            if (CreatedFaces == null || CreatedFaces.Count == 0)
            {
                // Keeps the nominal faces from evals that are not deleted. Every INominalFace is
                // cast to IDeleteStateProvider, so each one must implement it.
                CreatedFaces = DesignFaceGeneral.Wrap(System.Linq.Enumerable.OfType<OblaLio.INominalFace>(evals).Where(f=>!((OblaLio.IDeleteStateProvider)f).IsDeleted).ToList());
            }
        }
    }
}
