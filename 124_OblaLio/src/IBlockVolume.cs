using OblaLio.BlockModeler;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a block volume evaluation.
    /// </summary>
    public interface IBlockVolume : IHasLayer, IEvaluation, IHasVisibility, IHasOccurrenceVisibility, IHasModifiableMasterVisibility, IClip, IBounded
    {
        /// <summary>
        /// Parent of the evaluation.
        /// </summary>
        IBlocking Parent { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IBlockVolume> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Mesh cell zone associated with this volume.
        /// </summary>
        IBlockMaterial BlockMaterial { get; }

        /// <summary>
        /// Array of block faces.
        /// </summary>
        ICollection<IBlockFace> BlockFaces { get; }

        /// <summary>
        /// Determines if the volume has blanked (in active) faces.
        /// </summary>
        bool HasBlankedFaces();

        /// <summary>
        /// True if this volume contains a given block edge.
        /// </summary>
        bool ContainsEdge(IBlockEdge blkEdge);
        
        /// <summary>
        /// A per-datum index into the collection of volumes in the IBlocking.
        /// </summary>
        int HexaId { get; }
        
        /// <summary>
        /// A per-datum index into the collection of super blocks in the IBlocking.
        /// </summary>
        int SuperBlock { get; }

        /// <summary>
        /// Whether this volume is active and its faces considered.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// If this block was blanked, is the volume masked.
        /// </summary>
        bool Locked { get; set; }

        /// <summary>
        /// If this hex is a "thin" hex then it must be entered with 2 faces.
        /// </summary>
        bool Sheet { get; }

        /// <summary>
        /// Computed: Rule of 1  i.e. 11122223333444?  Is it a sheet (2 faces) or structured sheet (4 faces).
        /// </summary>
        bool SheetStructured { get; }

        /// <summary>
        /// Block volume type.
        /// </summary>
        HexaBlockType HexaBlockType { get; }

        /// <summary>
        /// Gets the corner vertices of the block volume.
        /// </summary>
        IBlockVertex[] Corners { get; }

        /// <summary>
        /// Returns the poisitons of the corners of the IBlockVolume.
        /// </summary>
        Point3D[] CornerLocs { get; }

        /// <summary>
        /// Super faces of this volume.
        /// </summary>
        ICollection<IBlockFace> SuperFaces { get; }

        /// <summary>
        /// Add new block super face.
        /// </summary>
        void AddSuperFace(IBlockFace face);

        /// <summary>
        /// Array of Structured Uswept block face (by startup dir).
        /// </summary>
        IBlockFace[] SUBlockFaces { get; }

        /// <summary>
        /// Array of superfaces in U direction. 
        /// </summary>
        /// <remarks>Array of super faces in the U direction (parametric).</remarks>
        IBlockFace[] UBlockSuperFaces { get; }

        /// <summary>
        /// Array of swept faces in U direction.
        /// </summary>
        IBlockFace[] UBlockSweptFaces { get; }

        /// <summary>
        /// Number of hexhedral blocks in the U direction.
        /// </summary>
        /// <remarks>ie: if u=3 then the first hex block will be associated with 1 swept face and 4 super faces.</remarks>
        int UBlockNumber { get; }
    }

    /// <summary>
    /// Represents a block volume instance.
    /// </summary>
    public interface IBlockVolumeOcc : IBlockVolume, IOccurrence<IBlockVolume>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockVolume Original { get; }

        /// <inheritdoc />
        IBlockVolume Master { get; }
    }
}
