using OblaLio.BlockModeler;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Represents a block face evaluation.
    /// </summary>
    public interface IBlockFace : IHasLayer, IEvaluation, IHasVisibility, IHasOccurrenceVisibility, IHasModifiableMasterVisibility, IClip, IBounded
    {
        /// <summary>
        /// Parent evaluation.
        /// </summary>
        IBlocking Parent { get; }

        /// <summary>
        /// Gets the moniker for the object being evaluated
        /// </summary>
        IMoniker<IBlockFace> GetTargetMoniker(IEvalContext sourceContext);

        /// <summary>
        /// Array of vertices on the block face.
        /// </summary>
        IBlockVertex[] BlockVertices { get; }

        /// <summary>
        /// Edges on the block face. 
        /// </summary>
        ICollection<IBlockEdge> BlockEdges { get; }

        /// <summary>
        /// All volumes surrounding the face.
        /// </summary>
        /// <remarks>For curved sided structured hexa, these are the block volumes before it is curved.</remarks>
        ICollection<IBlockVolume> BlockVolumes { get; }

        /// <summary>
        /// Volumes shared by this face.
        /// </summary>
        /// <remarks>For curved sided structured hexa, these are the block volumes with curved sides.</remarks>
        ICollection<IBlockVolume> SharedBlockVolumes { get; }

        /// <summary>
        /// Add new block volume.
        /// </summary>
        void AddBlockVolume(IBlockVolume blkVolume);

        /// <summary>
        /// True if this block face contains a given block edge.
        /// </summary>
        bool ContainsEdge(IBlockEdge blkEdge, bool checkSwept = false);

        /// <summary>
        /// True if this block face contains a given block edge.
        /// </summary>
        bool IsEmbeddedEdge(IBlockEdge blkEdge, bool checkSwept = false);

        /// <summary>
        /// A per-datum index into the collection of faces in the IBlocking.
        /// </summary>
        int HexaId { get; }

        /// <summary>
        /// Super block containing this face.
        /// </summary>
        int SuperBlock { get; }

        /// <summary>
        /// Blanked (IsActive == false) or unblanked (IsActive == true) block face.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// True when this face is blanked and its associated volume is masked, as with the same
        /// property on IBlockEdge.
        /// </summary>
        bool LockedVolume { get; }

        /// <summary>
        /// Number of cell centers associated with this face.
        /// </summary>
        int NCount { get; set; }

        /// <summary>
        /// Whether the block is shared with other structured blocks.
        /// </summary>
        bool IsShared { get; }

        /// <summary>
        /// Select to make this face a <see cref="IBlockVolume"/>, if the block is thin, if the surfaces are entered in pairs, used in <see cref="StrideWrapper>BlockWriterStride.addvol()">.
        /// </summary>
        bool Sheet { get; set; }

        /// <summary>
        /// Block face type.
        /// </summary>
        HexaBlockType HexaBlockType { get; }

        /// <summary>
        /// Array of corner points of the face.
        /// </summary>
        IBlockVertex[] Corners { get; }

        /// <summary>
        /// Array of corner locations.
        /// </summary>
        Point3D[] CornerLocs { get; }

        /// <summary>
        /// Array of corner numbers.
        /// </summary>
        int[] CornerNumbers { get; }

        /// <summary>
        /// Structured.
        /// </summary>
        bool Structured { get; }

        /// <summary>
        /// Number of small faces making up this face.
        /// </summary>
        int NumSmallFaces { get; }

        /// <summary>
        /// Corner numbers of the small faces counted by NumSmallFaces.
        /// </summary>
        int[] SmallFaceCorners { get; }

        /// <summary>
        /// Face with IsSourceFace == true define the shape of the structured source face during sweeping. 
        /// </summary>
        /// <remarks>user-defined, database. This face is constructed by using all the struct faces from the "source" thin plate.</remarks>
        bool SourceFace { get; }

        /// <summary>
        /// Number of swept loops?
        /// </summary>
        int NumSweep { get; }

        /// <summary>
        /// Number of swept loops on this face.
        /// </summary>
        int NumSweptLoops { get; }

        /// <summary>
        /// Swept loops on this face.
        /// </summary>
        IBlockVertex[][] SweptLoops { get; }

        /// <summary>
        /// Vertices lie on top of this face, user need to enter 4 numbers.
        /// </summary>
        IBlockVertex[] TopFaceVerts { get; }

        /// <summary>
        /// Number of faces in U-Direction (Toplogical I)
        /// </summary>
        int UBlockNumber { get; }

        /// <summary>
        /// ASU
        /// </summary>
        int NeighborSuperBlock { get; }

        /// <summary>
        /// HexaId of the neighbouring face in the super block given by NeighborSuperBlock.
        /// </summary>
        int NeighborHexaId { get; }

        /// <summary>
        /// Determines if this face is a top face.
        /// </summary>
        bool TopFace { get; }

        /// <summary>
        /// Set facets for this face.
        /// </summary>
        void SetFacets(Point3D[] facets, double[] uv);

        /// <summary>
        /// Gets the facets associated with this face.
        /// </summary>
        Point3D[] GetFacets(out double[] uv);

        /// <summary>
        /// True if this face is the same as target face.
        /// </summary>
        bool SameAs(IBlockFace other);

        /// <summary>
        /// User-specified polyline created to split this curved side hexa.
        /// </summary>
        Point3D[] SplitPreviewPolyLine { get; set; }

        /// <summary>
        /// Gets the points for this block face. 
        /// </summary>
        /// <remarks>(will be curve if face is curved and was generated by swept, otherwise same as corners)</remarks>
        Point3D[] FacePoints { get; }

        /// <summary>
        /// Key for the face, consisting of all corner numbers.
        /// </summary>
        string FaceKey { get; }

        /// <summary>
        /// Gets the frame transform and transformations.
        /// </summary>
        bool TryGetTransformFrame(out IFrame frame, out Transformations transformations);

        /// <summary>
        /// Find associated designs that is aligned to within a certain angle.
        /// </summary>
        ICollection<IEvaluation> FindAlignedBlockFaces(double angle);

        /// <summary>
        /// Find all nominal bodies, faces and edges.
        /// </summary>
        ICollection<IEvaluation> GetAssociatedDesignEvals();
    }

    /// <summary>
    /// Represents a block face instance.
    /// </summary>
    public interface IBlockFaceOcc : IBlockFace, IOccurrence<IBlockFace>, IEvaluationOcc, ITransformOcc
    {
        /// <inheritdoc />
        new IBlockFace Original { get; }

        /// <inheritdoc />
        IBlockFace Master { get; }
    }
}
