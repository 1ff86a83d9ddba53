using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a blocking material evaluation.
    /// </summary>
    public interface IBlockMaterial : IHasColor, IEvaluation, IHasLayer, IHasVisibility,
        IHasMasterColor, IHasName
    {
        /// <summary>
        /// The parent of the blocking material.
        /// </summary>
        IBlocking Parent { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IBlockMaterial> GetTargetMoniker(IEvalContext sourceContext);
      
        /// <summary>
        /// A per-datum index into a collection of IBlockMaterials stored in the <see cref="IBlocking"/>. 
        /// </summary>
        int HexaId { get; }

        /// <summary>
        /// Whether this is material is active.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// Gets the material reference point. (Choose in the graphic window).
        /// </summary>
        Point3D? ReferencePoint { get; }

        /// <summary>
        /// Gets and sets the design body for this material.
        /// </summary>
        INominalBody DesignBody { get; set; }

        /// <summary>
        /// Gets and sets the design mesh for this material.
        /// </summary>
        IMesh DesignMesh { get; set; }

        /// <summary>
        /// Design bodies.
        /// </summary>
        ICollection<INominalBody> Bodies { get; }

        /// <summary>
        /// Design meshes.
        /// </summary>
        ICollection<IMesh> Meshes { get; }

        /// <summary>
        /// Volumes of this material.
        /// </summary>
        ICollection<IBlockVolume> BlockVolumes { get; }

        /// <summary>
        /// All faces of this material.
        /// </summary>
        ICollection<IBlockFace> BlockFaces { get; }

        /// <summary>
        /// All edges of this material.
        /// </summary>
        ICollection<IBlockEdge> BlockEdges { get; }

        /// <summary>
        /// All vertices of this material.
        /// </summary>
        ICollection<IBlockVertex> BlockVertices { get; }

        /// <summary>
        /// Name of this material in the tree.
        /// </summary>
        string TreeName { get; set; }

    }
}
