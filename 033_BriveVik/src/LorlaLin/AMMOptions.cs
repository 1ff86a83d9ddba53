using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.AnsMeshingDriver;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.HydraMesh;

namespace LorlaLin
{
    /// <summary>
    /// What LorlaLinWriter.WriteAMM packs into a mesh modeling (.amm) file: the region mesh, the part
    /// manager with the assembly exported, the meshing state, and the unstructured mesh of the
    /// blockings exported as engineering topology with the parts it belongs to.
    /// </summary>
    public class AMMOptions
    {
        public IRegionMeshConfig RegionMesh { get; set; }

        public IPmPartMgr PartManager { get; set; }

        public IMeshingStateEngine MeshingStateEngine { get; set; }

        public uint AssemblyId { get; set; }

        public Guid UniqueGuid { get; set; }

        /// <summary>
        /// The folder the writer puts its pieces in before packing them; it removes them again.
        /// </summary>
        public string TempDir { get; set; }

        public string UNSMeshFileForEngineeringTopology { get; set; }

        public ICollection<uint> PartIdsForEngineeringTopology { get; set; }
    }
}
