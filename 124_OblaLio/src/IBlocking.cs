using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a blocking evaluation: the block vertices, edges, faces, volumes and materials
    /// built over a set of bodies and meshes of a part.
    /// </summary>
    public interface IBlocking : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBlocking>, IBounded,
        IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides
    {
        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IBlocking> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// The stored definition of the blocking.
        /// </summary>
        new IBlockingDef Definition { get; }

        /// <summary>
        /// The part that holds the blocking.
        /// </summary>
        new IPart Parent { get; }

        /// <summary>
        /// The bodies the blocking is built over.
        /// </summary>
        ICollection<INominalBody> Bodies { get; }

        /// <summary>
        /// The meshes the blocking is built over.
        /// </summary>
        ICollection<IMesh> Meshes { get; }

        Matrix MelmedexPartTransform { get; }

        /// <summary>
        /// Size mode of each block edge, keyed by the pair of its vertex ids.
        /// </summary>
        Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> DictBlockingEdgeSizeMode { get; set; }

        /// <summary>
        /// Add geometry (nominal bodies and meshes) to the blocking.
        /// </summary>
        void AddGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes);

        /// <summary>
        /// Remove the geometry (nominal bodies and meshes) from the blocking.
        /// </summary>
        void RemoveGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes);

        ICollection<IBlockVertex> BlockVertices { get; }

        void AddBlockVertex(IBlockVertex blkVert);

        ICollection<IBlockEdge> BlockEdges { get; }

        void AddBlockEdge(IBlockEdge blkEdge);

        ICollection<IBlockFace> BlockFaces { get; }

        void AddBlockFace(IBlockFace blkFace);

        ICollection<IBlockVolume> BlockVolumes { get; }

        void AddBlockVolume(IBlockVolume blkVolume);

        void SetBlocksActive(ICollection<IBlockVolume> blkVolumes, bool active, bool updateMesh, ICollection<IPlane> clipPlanes = null);

        void SetBlockFacesActive(ICollection<IBlockFace> blkFaces, bool active, bool updateMesh);

        void SetBlocksLocked(ICollection<IBlockVolume> blkVolumes, bool locked);

        ICollection<IBlockMaterial> BlockMaterials { get; }

        void AddBlockMaterial(IBlockMaterial blkMaterial);

        void SetBlockMaterialsActive(ICollection<IBlockMaterial> blkMatls, bool active);

        /// <summary>
        /// Renames a block material; returns the name it was given.
        /// </summary>
        string SetBlockMaterialName(IBlockMaterial blkMatl, string name);

        ICollection<IBlockVolume> GetBlockVolumesInMaterial(IBlockMaterial blockMatl);

        IBlockMaterial GetBlockMaterial(INominalBody nomBody);

        IBlockMaterial GetBlockMaterial(IMesh meshBody);

        /// <summary>
        /// The block edge between two block vertices.
        /// </summary>
        IBlockEdge GetBlockEdge(IBlockVertex blkVertex1, IBlockVertex blkVertex2);

        void UpdateBlockEntities(bool fromUndo = false, bool reset = true);

        /// <summary>
        /// Returns the hexa blocking that holds the volume blocks.
        /// </summary>
        IHexaBlocking GetHexaBlocking();

        int BlockingDimension { get; }

        bool MixedDimension { get; }

        bool ExportAsEngineeringTopology { get; }

        IUpdateState MeshUpdatedState { get; set; }

        Point3D ProjectPoint(Point3D point);

        Point3D ProjectToVertexAssoc(IBlockVertex blkVert, Point3D point);

        IMelmedexBlockMesh GetBlockMesh();

        IMelmedexRenderMesh GetBlockMesh(IBlockMaterial mat);

        bool MeshComputedFully();
    }
}
