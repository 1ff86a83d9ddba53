/*
 * Reports smoothing success with two independent outputs: the created mesh bodies and the created
 * facet regions, wrapped from internal meshes and mesh points.
 */
using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of FacetSmooth.
    /// </summary>
    public class FacetSmoothResult : CommandResult
    {
        /// <summary>
        /// Created bodies.
        /// </summary>
        public ICollection<IDesignMesh> CreatedBodies { get; private set; }

        /// <summary>
        /// Created facet regions.
        /// </summary>
        public ICollection<IDesignMeshRegion> CreatedFacetRegions { get; private set; }

        internal FacetSmoothResult(bool success, ICollection<OblaLio.IMesh> subject = null, ICollection<OblaLio.IMeshPoint> subjectPoints = null) : base(success)
        {

            // Each input is handled separately, so passing only mesh points fills
            // CreatedFacetRegions and leaves CreatedBodies null, and the reverse also holds.
            if (null != subject)
            {
                this.CreatedBodies = DesignMeshGeneral.Wrap(subject);
            }

            if (null != subjectPoints)
            {
                this.CreatedFacetRegions = DesignMeshRegionGeneral.Wrap(subjectPoints);
            }

        }
    }
}
