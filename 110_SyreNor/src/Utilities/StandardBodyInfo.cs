using System.Collections.Generic;
using Melmedex.Common.Interop.DSPartMgr;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Everything needed to build one body for the simulation side, captured when the body is
    /// exported.
    /// </summary>
    internal class StandardBodyInfo
    {

        /// <summary>
        /// Class used to store all the information needed to create SDB body
        /// </summary>
        /// <param name="bodyLabel">The body label that was used to generate the original body</param>
        /// <param name="faceUsage">Contains the faces from the original body built in SC and what they will be used as in the SDB
        /// ("Volume" will be added to the faceUsage object)</param>
        /// <param name="topologyToLabel">Contains the information about the link between topologies and their labels</param>
        /// <param name="shareTopologyGroupsInfo">Contains the information about the link between share topology groups and their labels</param>
        /// <param name="facetGenerationInfo">Facet generation information</param>
        /// <param name="imprintedVertices">Contains the information of the imprinted vertices from SC</param>
        /// <param name="transform">The transformation applied to the body</param>
        /// <param name="volume">The volume of the body</param>
        /// <param name="surfaceArea">The SurfaceArea of the body</param>
        /// <param name="closed">If it's closed, it will be prepared as "Volume" shell</param>
        public StandardBodyInfo(
            TopologyLabel bodyLabel, 
            Dictionary<Face, FaceTessellation> sourceTessellations, 
            IDictionary<Face, FaceUsageInfo> faceUsage,
            IDictionary<Topology, TopologyLabel> topologyToLabel,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            FacetGenerationInfo facetGenerationInfo,
            IDictionary<Face, List<ImprintedVertex>> imprintedVertices, 
            Matrix transform, 
            double volume, 
            double surfaceArea, 
            bool closed)
        {
            this.BodyLabel = bodyLabel;
            this.FaceUsage = faceUsage;
            this.TopologyToLabel = topologyToLabel;
            this.ShareTopologyGroupsInfo = shareTopologyGroupsInfo;
            this.FacetGenerationInfo = facetGenerationInfo;
            this.ImprintedVertices = imprintedVertices;
            this.Volume = volume;
            this.SurfaceArea = surfaceArea;
            this.IsClosed = closed;
            // Must be set before SetBody runs, which may set it to true.
            Incomplete = false;
            this.SourceFaceTessellations = sourceTessellations;
            // SetBody reads FaceUsage and removes entries from it, so FaceUsage must be assigned
            // before this call.
            this.Body = SetBody();
            this.Transform = transform;
        }

        /// <summary>
        /// The form the V23 add-in builds: the source tessellation comes with its edges' polylines,
        /// and the body carries whether the CAD mass properties are used.
        /// </summary>
        public StandardBodyInfo(
            TopologyLabel bodyLabel,
            TessellationData sourceTessellationData,
            IDictionary<Face, FaceUsageInfo> faceUsage,
            IDictionary<Topology, TopologyLabel> topologyToLabel,
            TransferShareTopologyGroupsInfo shareTopologyGroupsInfo,
            FacetGenerationInfo facetGenerationInfo,
            IDictionary<Face, List<ImprintedVertex>> imprintedVertices,
            Matrix transform,
            double volume,
            double surfaceArea,
            bool closed,
            bool useCADMassProperties)
            : this(bodyLabel, new Dictionary<Face, FaceTessellation>(sourceTessellationData.FaceTessellation), faceUsage, topologyToLabel,
                  shareTopologyGroupsInfo, facetGenerationInfo, imprintedVertices, transform, volume, surfaceArea, closed)
        {
            this.SourceTessellationData = sourceTessellationData;
            this.UseCADMassProperties = useCADMassProperties;
        }

        public TopologyLabel BodyLabel { get; private set; }

        public IDictionary<Face, FaceUsageInfo> FaceUsage { get; private set; }

        public IDictionary<Topology, TopologyLabel> TopologyToLabel { get; private set; }

        public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; private set; }

        public FacetGenerationInfo FacetGenerationInfo { get; private set; }

        public IDictionary<Face, List<ImprintedVertex>> ImprintedVertices { get; private set; }

        public bool IsClosed { get; private set; }

        public bool Incomplete { get; private set; }

        public Body Body { get; private set; }

        public double Volume { get; private set; }

        public double SurfaceArea { get; private set; }

        public Dictionary<Face, FaceTessellation> SourceFaceTessellations { get; private set; }

        public TessellationData SourceTessellationData { get; private set; }

        public bool UseCADMassProperties { get; private set; }

        public Matrix Transform { get; private set; }

        /// <summary>
        /// Takes the body of the first face in FaceUsage that is not deleted; deleted leading faces
        /// are removed from FaceUsage and the info is marked incomplete.
        /// </summary>
        private Body SetBody()
        {
            Body b = null;

            while (b == null)
            {
                if (FaceUsage.Keys.TryGetFirstMember(out Face f) && !f.IsDeleted)
                {
                    b = f.Body;
                }
                else
                {
                    // Removes the first key, which is the deleted face that was just tested.
                    FaceUsage.Remove(FaceUsage.Keys.ToArray()[0]);
                    Incomplete = true;
                }

                // When every face has been removed the result stays null, so callers must expect a
                // null Body.
                if (FaceUsage.Keys.IsEmpty())
                {
                    break;
                }
            }

            return b;
        }
    }
}
