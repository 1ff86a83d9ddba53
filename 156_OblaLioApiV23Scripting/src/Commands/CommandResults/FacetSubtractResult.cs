using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a facet subtract operation.
    ///</summary>
    public class FacetSubtractResult : CommandResult
    {
        /// <summary>
        /// Returns the list of facet bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignMesh> CreatedMeshes { get; private set; }

        /// <summary>
        /// Returns the first facet body created by the operation.
        /// </summary>
        public IDesignMesh CreatedMesh { get; private set; }

        /// <summary>
        /// Returns the first facet body created by the operation.
        /// </summary>
        public IDesignMesh CreatedBody
        {
            get { return CreatedMesh; }
        }

        /// <summary>
        /// Leaves both properties null when info is null. Otherwise CreatedMesh is the first entry
        /// of CreatedMeshes, so both are read from the same collection.
        /// </summary>
        internal FacetSubtractResult(bool success, ICommandInfo info) : base(success, info)
        {
            if (info != null)
            {
                CreatedMeshes = this.GetCreated<IDesignMesh>();
                // FirstOrDefault yields null when no mesh was created, so CreatedMesh and
                // CreatedBody are null for an empty result.
                CreatedMesh = System.Linq.Enumerable.FirstOrDefault<IDesignMesh>(CreatedMeshes);
            }
        }
    }
}
