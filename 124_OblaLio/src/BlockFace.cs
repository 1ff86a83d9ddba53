#nullable disable
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// A block face is a set of vertex loops from a hex block layout; loop 0 is the outer loop. In
    /// an unstructured face each loop entry holds numSweep vertices per loop corner, one per sweep
    /// layer, stored consecutively. So a loop of 4 corners with numSweep 3 has 12 entries.
    /// </summary>
    public class BlockFace : ImplicitEvaluation<IBlockFace>, IBlockFace
    {
        private readonly IBlockVertex[][] loopVerts; //vertex loops of the block face
        private readonly int hexaId;
        private readonly int hexaSuperb;   //super block number
        private readonly bool structured;    //whether this is a structured face or not
        private bool active;
        private bool sheet;
        private int nCount;
        private readonly int numSmallFaces; // number of small faces used for structured face
        private readonly int[] smallFace;  // 4 int to used to generate the small faces when the number of small faces is greater than 1
        private readonly bool sourceFace;
        private readonly int numSweep;
        private readonly int ublockNum;   //if it is 1D sweep face block number
        private readonly int neighSuperb;
        private readonly int neighHexaId;
        private readonly bool topFace; // for top face of a sweep block (curvilinear prism element option needs this info)
        private ICollection<IBlockVolume> blockVolumes;
        private Point3D[] facets;
        private double[] facetsUV;
        private Box boundingBox;
        private Point3D[] splitPreviewPolyLine;
        private Point3D[] facePoints;

        /// <summary>
        /// Gets or sets the master visibility, which follows whether the face is active.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get => IsActive;
            set
            {
                bool isActive = IsActive;
                // A null value counts as visible. The face is toggled only when the requested
                // state differs from the current one, and the change goes through the parent so
                // that the blocking applies it.
                if ((!value.HasValue || value.GetValueOrDefault()) != isActive)
                    Parent.SetBlockFacesActive(new IBlockFace[1]
                    {
                        this
                    }, !isActive, true);
            }
        }

        /// <inheritdoc />
        public bool IsLayerReadOnly => true;

        /// <inheritdoc />
        public ILayer Layer
        {
            // The face always reports the default layer of its parent's presentation, and setting
            // the layer has no effect.
            get => Presentation.GetPresentation((IEvalContext)((IEvaluation)Parent).Context).DefaultLayer;
            set
            {
            }
        }

        bool IHasLayer.IsLocked
        {
            get => true;
            set
            {
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get => (ILineStyle)null;
            set
            {
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get => LineWeight.None;
            set
            {
            }
        }

        private BlockFace(
          IBlocking parent,
          int hexaId,
          int hexaSuperb,
          int numSmallFaces,
          int[] smallFace,
          IBlockVertex[][] loopVerts,
          bool active,
          bool structured,
          bool sourceFace,
          int numSweep,
          int ublockNum,
          int neighSuperb = -1,
          int neighHexaId = -1,
          bool topFace = false)
          : base((IEvaluation)parent)
        {
            this.numSmallFaces = numSmallFaces;
            this.smallFace = smallFace;
            this.structured = structured;
            this.hexaId = hexaId;
            this.hexaSuperb = hexaSuperb;
            this.active = active;
            this.loopVerts = loopVerts;
            this.nCount = 0;
            this.sheet = false;
            this.sourceFace = sourceFace;
            this.numSweep = numSweep;
            this.ublockNum = ublockNum;
            this.neighSuperb = neighSuperb;
            this.neighHexaId = neighHexaId;
            this.topFace = topFace;
            this.blockVolumes = (ICollection<IBlockVolume>)new List<IBlockVolume>();
            this.facets = ((IEnumerable<Point3D>)new List<Point3D>()).ToArray<Point3D>();
            this.facetsUV = (double[])null;
            this.boundingBox = Box.Empty;
            // BlockEdges relies on loopVerts, structured, numSweep and topFace, so every field
            // must be assigned before this loop registers the face with its edges.
            foreach (IBlockEdge blockEdge in this.BlockEdges)
                blockEdge.AddBlockFace(this);
            this.splitPreviewPolyLine = (Point3D[])null;
            this.facePoints = ((IEnumerable<Point3D>)new List<Point3D>()).ToArray<Point3D>();
        }

        public static IBlockFace Create(
          IBlocking parent,
          int hexaId,
          int hexaSuperb,
          int numSmallFaces,
          int[] smallFace,
          IBlockVertex[][] loopVerts,
          bool active = true,
          bool structured = true,
          bool sourceFace = false,
          int numSweep = 0,
          int ublockNum = -1,
          int neighSuperb = -1,
          int neighHexaId = -1,
          bool topFace = false)
        {
            // When the parent is an occurrence, the face is built on the master blocking, and the
            // matching occurrence of the new face is what gets returned.
            Argument.IsNotNull(nameof(parent), (object)parent);
            IBlockingOcc blockingOcc = parent as IBlockingOcc;
            if (blockingOcc != null)
                parent = blockingOcc.Master;
            IBlockFace instance = new BlockFace(parent, hexaId, hexaSuperb, numSmallFaces, smallFace, loopVerts, active, structured, sourceFace, numSweep, ublockNum, neighSuperb, neighHexaId, topFace);
            // Under an occurrence the parent now refers to the master, so it is handed the master
            // face before that face is mapped to its occurrence.
            parent.AddBlockFace(instance);
            if (blockingOcc != null)
                instance = ((IOccurrence)blockingOcc).GetEquivalentOccurrence<IBlockFace>(instance);
            return instance;
        }

        public Box GetBoundingBox(Matrix trans) => trans * this.boundingBox;

        /// <summary>The blocking that the object belongs to.</summary>
        public IBlocking Parent => (IBlocking)base.Parent;

        /// <summary>Gets the Hexa block ID.</summary>
        public int HexaId => this.hexaId;

        /// <summary>Gets the SuperBlock Number.</summary>
        public int SuperBlock => this.hexaSuperb;

        /// <summary>Gets a value indicating whether the face is structured.</summary>
        public bool Structured => this.structured;

        /// <summary>Gets or sets a value indicating whether the object is active.</summary>
        public bool IsActive
        {
            get => this.active;
            set
            {
                if (this.active == value)
                    return;
                this.active = value;
            }
        }

        /// <summary>Gets or sets the shared face number for this face.</summary>
        public int NCount
        {
            get => this.nCount;
            set => this.nCount = value;
        }

        /// <summary>Gets or sets hexa block edge in a 1D sheet.</summary>
        public bool Sheet
        {
            get => this.sheet;
            set => this.sheet = value;
        }

        /// <summary>Gets a value indicating whether the block face is shared.</summary>
        public bool IsShared => this.nCount == 2;

        /// <summary>Gets hexa block type.</summary>
        public HexaBlockType HexaBlockType
        {
            get
            {
                // A ublockNum of -1 or less means the face is not part of a 1D sweep strip. The
                // four cases cover every combination, so the last return is reached only if none
                // match.
                if (this.structured && this.ublockNum <= -1)
                    return HexaBlockType.StructuredCore;
                if (!this.structured && this.ublockNum <= -1)
                    return HexaBlockType.UnStructured;
                if (this.structured && this.ublockNum > -1)
                    return HexaBlockType.Structured1DSweep;
                if (!this.structured && this.ublockNum > -1)
                    return HexaBlockType.UnStructured1DSweep;
                return HexaBlockType.StructuredCore;
            }
        }

        /// <summary>Gets the blocking vertices connected to the block face</summary>
        public IBlockVertex[] BlockVertices
        {
            get
            {
                int length1 = 0;
                for (int index = 0; index < this.loopVerts.Length; ++index)
                {
                    // When the face is made of several small faces, loop 0 is left out of the
                    // vertex list and only the remaining loops are returned. Both passes must use
                    // the same test, or the array length and fill count disagree.
                    if (this.numSmallFaces <= 1 || index != 0)
                        length1 += this.loopVerts[index].Length;
                }
                IBlockVertex[] blockVertexArray = new IBlockVertex[length1];
                int index1 = 0;
                for (int index2 = 0; index2 < this.loopVerts.Length; ++index2)
                {
                    if (this.numSmallFaces <= 1 || index2 != 0)
                    {
                        for (int index3 = 0; index3 < this.loopVerts[index2].Length; ++index3)
                        {
                            blockVertexArray[index1] = this.loopVerts[index2][index3];
                            ++index1;
                        }
                    }
                }
                return blockVertexArray;
            }
        }

        /// <summary>Gets the hexa edges associated with this block face.</summary>
        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                ICollection<IBlockEdge> blockEdgeCollection = new List<IBlockEdge>();
                // The stride through a loop is 1 for a structured face and numSweep for a swept
                // one. Only one sweep layer is walked: the last (numSweep - 1) for a top face,
                // otherwise the first (0). With numSweep 3, a top face reads entries 2, 5, 8, ...
                int stride = this.structured ? 1 : this.numSweep;
                int loopCount = this.loopVerts.Length;
                int firstLayer = this.TopFace ? stride - 1 : 0;
                int endLayer = firstLayer + 1;
                for (int loopIndex = 0; loopIndex < loopCount; ++loopIndex)
                {
                    // Integer division: a loop whose length is not a multiple of the stride has
                    // its trailing entries ignored.
                    int cornerCount = this.loopVerts[loopIndex].Length / stride;
                    for (int layer = firstLayer; layer < endLayer; ++layer)
                    {
                        for (int corner = 0; corner < cornerCount; ++corner)
                        {
                            // First pass clears the Marked flag on every edge touching the walked
                            // vertices, so the second pass adds each edge only once even when
                            // several loop sides reach it. Marked is shared state on the edges, so
                            // another walk over the same edges must not run at the same time.
                            foreach (IBlockEdge blockEdge in this.loopVerts[loopIndex][corner * stride + layer].BlockEdges)
                                blockEdge.Marked = false;
                        }
                    }
                }
                for (int loopIndex = 0; loopIndex < loopCount; ++loopIndex)
                {
                    int cornerCount = this.loopVerts[loopIndex].Length / stride;
                    for (int layer = firstLayer; layer < endLayer; ++layer)
                    {
                        for (int corner = 0; corner < cornerCount; ++corner)
                        {
                            IBlockVertex cornerVertex = this.loopVerts[loopIndex][corner * stride + layer];
                            // The modulo wraps the last corner back to the first, closing the
                            // loop. With 4 corners, corner 3 pairs with corner 0.
                            IBlockVertex nextCornerVertex = this.loopVerts[loopIndex][(corner + 1) % cornerCount * stride + layer];
                            foreach (IBlockEdge blockEdge in cornerVertex.BlockEdges)
                            {
                                if (!blockEdge.Marked)
                                {
                                    // An edge matches when the two neighbouring loop vertices are
                                    // its two ends in either order. It also matches when one end
                                    // is shared and the other vertex's HexaNumber equals the
                                    // edge's Mid1VertexNumber, so an edge split by a mid vertex is
                                    // still found from each half.
                                    if (cornerVertex == blockEdge.StartVertex && (nextCornerVertex == blockEdge.EndVertex || nextCornerVertex.HexaNumber == blockEdge.Mid1VertexNumber) || cornerVertex == blockEdge.EndVertex && (nextCornerVertex == blockEdge.StartVertex || nextCornerVertex.HexaNumber == blockEdge.Mid1VertexNumber) || nextCornerVertex == blockEdge.StartVertex && (cornerVertex == blockEdge.EndVertex || cornerVertex.HexaNumber == blockEdge.Mid1VertexNumber) || nextCornerVertex == blockEdge.EndVertex && (cornerVertex == blockEdge.StartVertex || cornerVertex.HexaNumber == blockEdge.Mid1VertexNumber))
                                    {
                                        blockEdgeCollection.Add(blockEdge);
                                        blockEdge.Marked = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return blockEdgeCollection;
            }
        }

        /// <summary>Gets the hexa block volume the block face is associated with.</summary>
        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                ICollection<IBlockVolume> blockVolumeCollection = new List<IBlockVolume>();
                foreach (IBlockVolume blockVolume in (IEnumerable<IBlockVolume>)this.blockVolumes)
                {
                    if (blockVolume.IsActive)
                        blockVolumeCollection.Add(blockVolume);
                }
                return blockVolumeCollection;
            }
        }

        /// <summary> Gets all hexa block volumes the block face is associated with.</summary>
        public ICollection<IBlockVolume> SharedBlockVolumes
        {
            get
            {
                ICollection<IBlockVolume> blockVolumeCollection = new List<IBlockVolume>();
                foreach (IBlockVolume blockVolume in (IEnumerable<IBlockVolume>)this.blockVolumes)
                    blockVolumeCollection.Add(blockVolume);
                return blockVolumeCollection;
            }
        }

        /// <summary>Gets a value indicating whether an active block volume associated with the block face is locked.</summary>
        public bool LockedVolume
        {
            get
            {
                foreach (IBlockVolume blockVolume in (IEnumerable<IBlockVolume>)this.blockVolumes)
                {
                    if (blockVolume.IsActive && blockVolume.Locked)
                        return true;
                }
                return false;
            }
        }

        /// <summary>Add the block volume to a list.</summary>
        /// <param name="blkVolume">The block volume associated with this block face.</param>
        public void AddBlockVolume(IBlockVolume blkVolume) => CollectionHelper.AddUnique<IBlockVolume>((ICollection<IBlockVolume>)this.blockVolumes, blkVolume);

        /// <summary> Used to check if an edge belongs to the face. </summary>
        /// <param name="blkEdge">The block edge that is checked for block face.</param>
        public bool ContainsEdge(IBlockEdge blkEdge, bool checkSwept = false)
        {
            int stride = this.structured ? 1 : this.numSweep;
            int loopCount = this.loopVerts.Length;
            int firstLayer = this.TopFace ? stride - 1 : 0;
            int endLayer = firstLayer + 1;
            // With checkSwept, every sweep layer is walked, not only the top or bottom one, and
            // the vertical edge between layer-1 and layer of each corner is also tested.
            if (checkSwept)
            {
                firstLayer = 0;
                endLayer = stride;
            }
            for (int loopIndex = 0; loopIndex < loopCount; ++loopIndex)
            {
                int cornerCount = this.loopVerts[loopIndex].Length / stride;
                for (int layer = firstLayer; layer < endLayer; ++layer)
                {
                    for (int corner = 0; corner < cornerCount; ++corner)
                    {
                        IBlockVertex startVertex = this.loopVerts[loopIndex][corner * stride + layer];
                        IBlockVertex endVertex = this.loopVerts[loopIndex][(corner + 1) % cornerCount * stride + layer];
                        if (startVertex == blkEdge.StartVertex && endVertex == blkEdge.EndVertex || endVertex == blkEdge.StartVertex && startVertex == blkEdge.EndVertex)
                            return true;
                        // The vertical edge test starts at layer 1 because layer 0 has no layer
                        // below it.
                        if (checkSwept && layer > 0)
                        {
                            startVertex = this.loopVerts[loopIndex][corner * stride + layer];
                            endVertex = this.loopVerts[loopIndex][corner * stride + (layer - 1)];
                            if (startVertex == blkEdge.StartVertex && endVertex == blkEdge.EndVertex || endVertex == blkEdge.StartVertex && startVertex == blkEdge.EndVertex)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary> Used to check if an edge belongs to an inner loop of the face. </summary>
        /// <param name="blkEdge">The block edge that is checked for block face.</param>
        public bool IsEmbeddedEdge(IBlockEdge blkEdge, bool checkSwept = false)
        {
            int stride = this.structured ? 1 : this.numSweep;
            int loopCount = this.loopVerts.Length;
            int firstLayer = this.TopFace ? stride - 1 : 0;
            int endLayer = firstLayer + 1;
            if (checkSwept)
            {
                firstLayer = 0;
                endLayer = stride;
            }
            // Starting at 1 skips the outer loop, so only edges of inner loops count. A face with
            // a single loop always returns false.
            for (int loopIndex = 1; loopIndex < loopCount; ++loopIndex)
            {
                int cornerCount = this.loopVerts[loopIndex].Length / stride;
                for (int layer = firstLayer; layer < endLayer; ++layer)
                {
                    for (int corner = 0; corner < cornerCount; ++corner)
                    {
                        IBlockVertex startVertex = this.loopVerts[loopIndex][corner * stride + layer];
                        IBlockVertex endVertex = this.loopVerts[loopIndex][(corner + 1) % cornerCount * stride + layer];
                        if (startVertex == blkEdge.StartVertex && endVertex == blkEdge.EndVertex || endVertex == blkEdge.StartVertex && startVertex == blkEdge.EndVertex)
                            return true;
                        if (checkSwept && layer > 0)
                        {
                            startVertex = this.loopVerts[loopIndex][corner * stride + layer];
                            endVertex = this.loopVerts[loopIndex][corner * stride + (layer - 1)];
                            if (startVertex == blkEdge.StartVertex && endVertex == blkEdge.EndVertex || endVertex == blkEdge.StartVertex && startVertex == blkEdge.EndVertex)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the evaluations aligned with this block face
        /// </summary>
        /// <param name="angle">Alignment angle tolerance</param>
        /// <returns>The evaluations aligned with the block face within an angle tolerance</returns>
        public ICollection<IEvaluation> FindAlignedBlockFaces(double angle) => this.Parent.GetHexaBlocking().GetAlignedBlockFaces((IEvaluation)this, angle);

        /// <summary> Sets vertices location data for outlines</summary>
        /// <param name="facets">3D position of facets</param>
        /// <param name="uv">UV of the facets on the face</param>
        public void SetFacets(Point3D[] facets, double[] uv)
        {
            this.facets = facets;
            this.facetsUV = uv;
            // The bounding box is taken from the facet points, so GetBoundingBox stays empty until
            // facets are set.
            this.boundingBox = new Box(facets);
        }

        /// <summary> Gets vertices location data for outlines</summary>
        /// <param name="facetsUV">uv of the facets</param>
        /// <returns>
        /// An array of Point3D structures containing the 3D locations of the facets of faces.
        /// </returns>
        public Point3D[] GetFacets(out double[] facetsUV)
        {
            facetsUV = this.facetsUV;
            return this.facets;
        }

        /// <summary> Checks whether another face has the same vertices as this face</summary>
        public bool SameAs(IBlockFace other)
        {
            // Faces match only when both are structured or both unstructured. Vertices are then
            // compared in order by HexaNumber and Position, so the same vertices in a rotated or
            // reversed order are not the same.
            if (this.Structured ^ other.Structured)
                return false;
            IBlockVertex[] blockVertices1 = this.BlockVertices;
            IBlockVertex[] blockVertices2 = other.BlockVertices;
            if (blockVertices1.Length != blockVertices2.Length)
                return false;
            for (int index = 0; index < blockVertices1.Length; ++index)
            {
                if (blockVertices1[index].HexaNumber != blockVertices2[index].HexaNumber)
                    return false;
                if (blockVertices1[index].Position != blockVertices2[index].Position)
                    return false;
            }
            return true;
        }

        public Point3D[] SplitPreviewPolyLine
        {
            get => this.splitPreviewPolyLine;
            set => this.splitPreviewPolyLine = value;
        }

        /// <summary> Provides unique key based on corner numbers of the "four" loop sides of this face.</summary>
        public string FaceKey //Used for matching to other block faces that are duplicates.
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The four small face corner numbers are sorted so that the key does not depend on
                // corner order or face orientation. Corners 7 3 9 1 give "1 3 7 9". The two super
                // block numbers follow, so an unstructured face's key is only " superb
                // neighSuperb" and such faces can share a key.
                if (this.Structured && this.SmallFaceCorners != null)
                {
                    int[] smallFaceCorners = this.SmallFaceCorners;
                    int[] numArray = new int[4]
                    {
                        smallFaceCorners[0],
                        smallFaceCorners[1],
                        smallFaceCorners[2],
                        smallFaceCorners[3]
                    };
                    // A fixed exchange sort over exactly four entries; SmallFaceCorners must hold
                    // at least four values.
                    for (int i = 0; i < 3; ++i)
                    {
                        for (int j = i + 1; j < 4; ++j)
                        {
                            if (numArray[j] < numArray[i])
                            {
                                int swap = numArray[i];
                                numArray[i] = numArray[j];
                                numArray[j] = swap;
                            }
                        }
                    }
                    stringBuilder.AppendFormat("{0} {1} {2} {3}", (object)numArray[0], (object)numArray[1], (object)numArray[2], (object)numArray[3]);
                }
                stringBuilder.AppendFormat(" {0} {1}", (object)this.hexaSuperb, (object)this.neighSuperb);
                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Finds the design evaluations associated with this block face
        /// </summary>
        /// <returns>The list of Designs associated to a block face</returns>
        public ICollection<IEvaluation> GetAssociatedDesignEvals() => this.Parent.GetHexaBlocking().GetAssociatedDesignEvals((IEvaluation)this);

        /// <summary>
        /// Returns the Hexa block faces four corner IBlockVertex array
        /// </summary>
        public IBlockVertex[] Corners => this.loopVerts[0];

        /// <summary>
        /// Returns an integer array of Hexa block vertex numbers of the four corners
        /// </summary>
        public int[] CornerNumbers
        {
            get
            {
                int length = this.loopVerts[0].Length;
                int[] cornerNumbers = new int[length];
                for (int index = 0; index < length; ++index)
                    cornerNumbers[index] = this.loopVerts[0][index].HexaNumber;
                return cornerNumbers;
            }
        }

        /// <summary>
        /// Gets an array of Point3D for the four corners of the block face
        /// </summary>
        public Point3D[] CornerLocs
        {
            get
            {
                int length = this.loopVerts[0].Length;
                Point3D[] cornerLocs = new Point3D[length];
                for (int index = 0; index < length; ++index)
                    cornerLocs[index] = this.loopVerts[0][index].Position;
                return cornerLocs;
            }
        }

        /// <summary> Number of small faces for this structured block face.</summary>
        public int NumSmallFaces => this.numSmallFaces;

        /// <summary>
        /// Hexa block vertex numbers of the four corners of this structured face.
        /// </summary>
        public int[] SmallFaceCorners
        {
            get
            {
                if (!this.Structured)
                    return (int[])null;
                if (this.smallFace != null)
                    return this.smallFace;
                // Swapping entries 2 and 3 turns the loop order of the corners into the order used
                // for small face corners. Loop order 0 1 2 3 becomes 0 1 3 2. CornerNumbers
                // returns a new array, so the swap leaves loopVerts unchanged.
                int[] cornerNumbers = this.CornerNumbers;
                int cornerNumber = cornerNumbers[2];
                cornerNumbers[2] = cornerNumbers[3];
                cornerNumbers[3] = cornerNumber;
                return cornerNumbers;
            }
        }

        public bool TryGetTransformFrame(
          out IFrame frame,
          out Transformations transformations)
        {
            Vector normalSum = new Vector(0.0, 0.0, 0.0);
            // Facets are read as triangles, three points each. The summed cross products give an
            // area-weighted normal for the face; leftover points past a multiple of three are
            // ignored.
            for (int index = 0; index < this.facets.Length / 3; ++index)
            {
                Vector edge1 = this.facets[index * 3] - this.facets[index * 3 + 1];
                Vector edge2 = this.facets[index * 3] - this.facets[index * 3 + 2];
                Vector other = Vector.Cross(edge1, edge2);
                normalSum += other;
            }
            Direction direction = normalSum.Direction;
            Point3D centroid = Point3D.GetCentroid(this.facets);
            Point3D origin = centroid;
            double nearestDistance = double.MaxValue;
            // The frame origin is the centroid projected onto the nearest facet plane, so it lies
            // on the face. Degenerate triangles give no plane and are skipped; if none has a
            // plane, the raw centroid is used.
            for (int index = 0; index < this.facets.Length / 3; ++index)
            {
                Plane plane = Plane.Create(this.facets[index * 3], this.facets[index * 3 + 1], this.facets[index * 3 + 2]);
                if (plane != null)
                {
                    Point3D point = plane.ProjectPoint(centroid).Point;
                    double distanceOfTwoPoints = Point3D.GetDistanceOfTwoPoints(centroid, point);
                    if (distanceOfTwoPoints < nearestDistance)
                    {
                        nearestDistance = distanceOfTwoPoints;
                        origin = point;
                    }
                }
            }
            Point3D frameOrigin = origin;
            // Only the first live, active volume is checked. When the normal points toward that
            // volume's box center, the direction is flipped, so the frame normal points away from
            // the volume.
            if (this.blockVolumes != null && this.blockVolumes.Any<IBlockVolume>())
            {
                foreach (IBlockVolume blockVolume in this.blockVolumes)
                {
                    if (blockVolume != null && !blockVolume.IsDeleted && blockVolume.IsActive)
                    {
                        Point3D center = ((IBounded)blockVolume).GetBoundingBox(Matrix.Identity).Center;
                        Vector toVolumeCenter = new Vector(frameOrigin, center);
                        if (!(Vector.Dot(normalSum, toVolumeCenter) > 0.0))
                            break;
                        direction = -direction;
                        break;
                    }
                }
            }
            frame = (IFrame)new Frame(frameOrigin, direction);
            // Transformations is given -1 here, with every bit set.
            transformations = (Transformations)(-1);
            return true;
        }

        /// <summary> Source face or not</summary>
        public bool SourceFace => this.sourceFace;

        /// <summary> Returns sweep block number</summary>
        public int NumSweep => this.numSweep;

        /// <summary> Returns the number of swept loops</summary>
        public int NumSweptLoops => this.loopVerts.Length;

        /// <summary> Sweep block number blocking vertices of the sweep block</summary>
        public IBlockVertex[][] SweptLoops => this.loopVerts;

        /// <summary> Sweep block top face blocking vertices only super nodes. Mid nodes are eliminated</summary>
        public IBlockVertex[] TopFaceVerts
        {
            get
            {
                IBlockVertex[][] sweptLoops = this.SweptLoops;
                int loopCount = sweptLoops.Length;
                int sweepCount = this.NumSweep;
                // A face with no sweep layers has no top face vertices, and null is returned in
                // that case.
                if (sweepCount == 0)
                    return (IBlockVertex[])null;
                IList<IBlockVertex> blockVertexList = new List<IBlockVertex>();
                int topLayer = this.TopFace ? 1 : 0;
                for (int index = 0; index < loopCount; ++index)
                {
                    int cornerCount = sweptLoops[index].Length / sweepCount;
                    for (int corner = 0; corner < cornerCount; ++corner)
                    {
                        // Picks the last sweep layer for a top face and the first otherwise, in
                        // the same way BlockEdges chooses its layer. Only super nodes are kept, so
                        // mid vertices along a loop drop out.
                        int vertexIndex = corner * sweepCount + topLayer * (sweepCount - 1);
                        IBlockVertex vertex = sweptLoops[index][vertexIndex];
                        if (vertex.SuperNode)
                            blockVertexList.Add(vertex);
                    }
                }
                return CollectionHelper.ToArray<IBlockVertex>((ICollection<IBlockVertex>)blockVertexList);
            }
        }

        /// <summary> Block number of 1D sweep face for the 1D block strip</summary>
        public int UBlockNumber => this.ublockNum;

        /// <summary> SuperBlock Number for neighbor face</summary>
        public int NeighborSuperBlock => this.neighSuperb;

        /// <summary> Hexa id of the neighbor face</summary>
        public int NeighborHexaId => this.neighHexaId;

        /// <summary>Returns if the face is the top face</summary>
        public bool TopFace => this.topFace;

        /// <summary>
        /// Gets the Block Vertices 4 corner points of the blockfaces
        /// </summary>
        public Point3D[] FacePoints
        {
            get
            {
                if (this.structured)
                {
                    int length = this.loopVerts[0].Length;
                    Point3D[] facePoints = new Point3D[length];
                    for (int index = 0; index < length; ++index)
                        facePoints[index] = this.loopVerts[0][index].Position;
                    return facePoints;
                }
                // TopFaceVerts is rebuilt on each access; here it is read once for the length and
                // again for every point. It returns null when NumSweep is 0, so this path needs a
                // swept face.
                int length1 = this.TopFaceVerts.Length;
                Point3D[] facePoints1 = new Point3D[length1];
                for (int index = 0; index < length1; ++index)
                    facePoints1[index] = this.TopFaceVerts[index].Position;
                return facePoints1;
            }
        }

        /// <inheritdoc />
        public override void Delete()
        {
        }

        /// <summary>Gets a value indicating whether the object is deleted.</summary>
        public bool IsDeleted => this.Parent.IsDeleted;

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
          IEvalContext sourceContext)
        {
            // The moniker is keyed by FaceKey, so faces whose keys are equal resolve to the same
            // target.
            return (IMoniker<TEvaluation>)new BlockFaceMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.FaceKey);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance) => (IOccurrence)new BlockFaceOcc((ITransformInstance)instance, this);

        /// <inheritdoc />
        public IMoniker<IBlockFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockFace>(sourceContext);
        }
    }
}
