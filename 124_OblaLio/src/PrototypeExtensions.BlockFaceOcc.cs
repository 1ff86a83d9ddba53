/*
 * Presents a block face as it appears through a transforming instance by wrapping the face it was
 * built from. Nearly every property and method forwards to Original, so reads and writes land on
 * that shared face. Links to other block entities (vertices, edges, volumes, associated
 * evaluations, aligned faces) are passed through GetOccurrences before being returned. Geometric
 * results (bounding box, preview polyline, face points, transform frame) come from Master or
 * Original and are then mapped through TransformFromMaster. When that matrix is the identity, the
 * wrapped face's own data is returned directly.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace OblaLio
{
    public class BlockFaceOcc : TransformOcc, IBlockFaceOcc
    {
        /// <summary>
        /// Visibility and layer members cast Original to IHasModifiableMasterVisibility or
        /// IHasLayer, so a wrapped face lacking those interfaces makes each access throw
        /// InvalidCastException. Setters change the shared face, not this occurrence alone.
        /// </summary>
        public System.Nullable<bool> MasterOverrideVisibility
        {
            get
            {
                return ((IHasModifiableMasterVisibility)this.Original).MasterOverrideVisibility;
            }
            set
            {
                ((IHasModifiableMasterVisibility)this.Original).MasterOverrideVisibility = value;
            }
        }

        public bool IsLayerReadOnly
        {
            get
            {
                return ((IHasLayer)this.Original).IsLayerReadOnly;
            }
        }

        public ILayer Layer
        {
            get
            {
                return ((IHasLayer)this.Original).Layer;
            }
            set
            {
                ((IHasLayer)this.Original).Layer = value;
            }
        }

        /// <summary>
        /// These are implemented explicitly, so IsLocked, LineStyle and LineWeight can only be
        /// reached through an IHasLayer reference.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get
            {
                return ((IHasLayer)this.Original).IsLocked;
            }
            set
            {
                ((IHasLayer)this.Original).IsLocked = value;
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return ((IHasLayer)this.Original).LineStyle;
            }
            set
            {
                ((IHasLayer)this.Original).LineStyle = value;
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return ((IHasLayer)this.Original).LineWeight;
            }
            set
            {
                ((IHasLayer)this.Original).LineWeight = value;
            }
        }

        /// <summary>
        /// The face is stored by the base as an IEvaluation, and Original and Master later cast it
        /// back to IBlockFace.
        /// </summary>
        public BlockFaceOcc(ITransformInstance instance, IBlockFace eval)
            : base(instance, (IEvaluation)eval)
        {
        }

        /// <summary>
        /// Passes this occurrence as the face to wrap, so a further instance wraps the occurrence
        /// rather than the underlying face. The instance must be an ITransformInstance or the cast
        /// throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new BlockFaceOcc((ITransformInstance)instance, (IBlockFace)this);
        }

        /// <summary>
        /// Composes the caller's matrix after TransformFromMaster, so the master's box gets the
        /// occurrence placement first and trans second. With trans as identity, the result is the
        /// master's box under TransformFromMaster alone.
        /// </summary>
        public Box GetBoundingBox(Matrix trans)
        {
            return ((IBounded)this.Master).GetBoundingBox(trans * this.TransformFromMaster);
        }

        public IBlockFace Original
        {
            get
            {
                return (IBlockFace)base.Original;
            }
        }

        public IBlockFace Master
        {
            get
            {
                return (IBlockFace)base.Master;
            }
        }

        public IBlocking Parent
        {
            get
            {
                return (IBlocking)base.Parent;
            }
        }

        public int HexaId
        {
            get
            {
                return this.Original.HexaId;
            }
        }

        public int SuperBlock
        {
            get
            {
                return this.Original.SuperBlock;
            }
        }

        public IBlockVertex[] BlockVertices
        {
            get
            {
                // Copies Original's vertices into a list, maps it through GetOccurrences and turns
                // the result back into an array, so every read builds a new array.
                return CollectionHelper.ToArray<IBlockVertex>(this.GetOccurrences<IBlockVertex>(CollectionHelper.ToList<IBlockVertex>((ICollection<IBlockVertex>)this.Original.BlockVertices)));
            }
        }

        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                // Each read maps Original's edges through GetOccurrences anew, and the volume
                // collections below work the same way.
                return (ICollection<IBlockEdge>)this.GetOccurrences<IBlockEdge>(this.Original.BlockEdges);
            }
        }

        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                return (ICollection<IBlockVolume>)this.GetOccurrences<IBlockVolume>(this.Original.BlockVolumes);
            }
        }

        public ICollection<IBlockVolume> SharedBlockVolumes
        {
            get
            {
                return (ICollection<IBlockVolume>)this.GetOccurrences<IBlockVolume>(this.Original.SharedBlockVolumes);
            }
        }

        public void AddBlockVolume(IBlockVolume blkVolume)
        {
            this.Original.AddBlockVolume(blkVolume);
        }

        public bool ContainsEdge(IBlockEdge blkEdge, bool checkSwept = false)
        {
            return this.Original.ContainsEdge(blkEdge, checkSwept);
        }

        public bool IsEmbeddedEdge(IBlockEdge blkEdge, bool checkSwept = false)
        {
            return this.Original.IsEmbeddedEdge(blkEdge, checkSwept);
        }

        public void SetFacets(Point3D[] facets, double[] uv)
        {
            this.Original.SetFacets(facets, uv);
        }

        public Point3D[] GetFacets(out double[] facetsUV)
        {
            return this.Original.GetFacets(out facetsUV);
        }

        public Point3D[] SplitPreviewPolyLine
        {
            get
            {
                // With an identity transform, Original's array itself is returned, not a copy.
                if (this.TransformFromMaster == Matrix.Identity)
                    return this.Original.SplitPreviewPolyLine;

                var arrayLine = this.Master.SplitPreviewPolyLine;

                if (arrayLine != null)
                {
                    // Master's points are cloned before mapping, so transforming never writes into
                    // the master's array. A null master polyline yields null.
                    arrayLine = (Point3D[])arrayLine.Clone();
                    int length = arrayLine.Length;
                    for (int index = 0; index < length; ++index)
                    {
                        arrayLine[index] = this.TransformFromMaster * arrayLine[index];
                    }
                    return arrayLine;
                }

                return null;
            }
            set
            {
                // The given points are stored on Original as they are, with no transform applied.
                this.Original.SplitPreviewPolyLine = value;
            }
        }

        public IBlockVertex[] Corners
        {
            get
            {
                return this.Original.Corners;
            }
        }

        public Point3D[] CornerLocs
        {
            get
            {
                return this.Original.CornerLocs;
            }
        }

        public int[] CornerNumbers
        {
            get
            {
                return this.Original.CornerNumbers;
            }
        }

        public bool Structured
        {
            get
            {
                return this.Original.Structured;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.Original.IsActive;
            }
            set
            {
                this.Original.IsActive = value;
            }
        }

        public bool LockedVolume
        {
            get
            {
                return this.Original.LockedVolume;
            }
        }

        public bool IsShared
        {
            get
            {
                return this.Original.IsShared;
            }
        }

        public int NCount
        {
            get
            {
                return this.Original.NCount;
            }
            set
            {
                this.Original.NCount = value;
            }
        }

        public bool Sheet
        {
            get
            {
                return this.Original.Sheet;
            }
            set
            {
                this.Original.Sheet = value;
            }
        }

        public BlockModeler.HexaBlockType HexaBlockType
        {
            get
            {
                return this.Original.HexaBlockType;
            }
        }

        public int NumSmallFaces
        {
            get
            {
                return this.Original.NumSmallFaces;
            }
        }

        public int[] SmallFaceCorners
        {
            get
            {
                return this.Original.SmallFaceCorners;
            }
        }

        public bool SourceFace
        {
            get
            {
                return this.Original.SourceFace;
            }
        }

        public int NumSweep
        {
            get
            {
                return this.Original.NumSweep;
            }
        }

        public int NumSweptLoops
        {
            get
            {
                return this.Original.NumSweptLoops;
            }
        }

        public IBlockVertex[][] SweptLoops
        {
            get
            {
                return this.Original.SweptLoops;
            }
        }

        public int UBlockNumber
        {
            get
            {
                return this.Original.UBlockNumber;
            }
        }

        public int NeighborSuperBlock
        {
            get
            {
                return this.Original.NeighborSuperBlock;
            }
        }

        public int NeighborHexaId
        {
            get
            {
                return this.Original.NeighborHexaId;
            }
        }

        public bool TopFace
        {
            get
            {
                return this.Original.TopFace;
            }
        }

        public IBlockVertex[] TopFaceVerts
        {
            get
            {
                return this.Original.TopFaceVerts;
            }
        }

        public bool SameAs(IBlockFace other)
        {
            return this.Original.SameAs(other);
        }

        /// <summary>
        /// Builds a frame at a point on the face, pointing along the face normal and turned away
        /// from the first live block volume, then moves both point and direction through
        /// TransformFromMaster. Outside the identity case it always returns true with
        /// Transformations.All.
        /// </summary>
        public bool TryGetTransformFrame(out IFrame frame, out Transformations transformations)
        {
            if (this.TransformFromMaster == Matrix.Identity)
            {
                return this.Original.TryGetTransformFrame(out frame, out transformations);
            }

            // Sums the cross product of each triangle. Each cross product's length is twice the
            // triangle's area, so larger triangles weigh more. For p0=(0,0,0), p1=(1,0,0),
            // p2=(0,1,0): vec1=(-1,0,0), vec2=(0,-1,0), and the cross product is (0,0,1),
            // following the winding p0→p1→p2.
            Vector normal = new Vector(0, 0, 0);
            double[] uv;
            var facets = this.GetFacets(out uv);
            // Facets are read as consecutive triples. Points left over past the last full triple
            // are skipped by the integer division.
            for (int triIndex = 0; triIndex < facets.Length / 3; ++triIndex)
            {
                var vec1 = facets[triIndex * 3] - facets[triIndex * 3 + 1];
                var vec2 = facets[triIndex * 3] - facets[triIndex * 3 + 2];
                var normalAtTri = Vector.Cross(vec1, vec2);
                normal += normalAtTri;
            }

            var dir = normal.Direction;
            // The centroid of a curved face can lie off its surface, so it is projected onto each
            // triangle's plane and the nearest projection is kept. The result lies on a facet's
            // plane but not necessarily inside that triangle.
            var location = Point3D.GetCentroid(facets);
            var adjustedLocation = location;
            double minDistance = double.MaxValue;
            for (int triIndex = 0; triIndex < facets.Length / 3; ++triIndex)
            {
                var plane = Plane.Create(facets[triIndex * 3], facets[triIndex * 3 + 1], facets[triIndex * 3 + 2]);
                // Plane.Create returns null for triangles whose plane cannot be formed, and those
                // are skipped. If none qualifies, the centroid is used unchanged.
                if (plane != null)
                {
                    var project = plane.ProjectPoint(location).Point;
                    var dist = Point3D.GetDistanceOfTwoPoints(location, project);
                    if (dist < minDistance)
                    {
                        minDistance = dist;
                        adjustedLocation = project;
                    }
                }
            }
            location = adjustedLocation;

            // Align with the outside normal direction
            if (this.BlockVolumes != null && this.BlockVolumes.Any())
            {
                // Only the first volume that is non-null, not deleted and active is tested, and
                // the loop breaks after it whether or not dir flips. The test uses the summed
                // normal rather than dir: a positive dot product means the normal points toward
                // the volume's box centre, so dir is reversed. BlockVolumes is rebuilt through
                // GetOccurrences on each access here.
                foreach (var blockVol in this.BlockVolumes)
                {
                    if (blockVol != null && !((IDeleteStateProvider)blockVol).IsDeleted && blockVol.IsActive)
                    {
                        var bndBox = ((IBounded)blockVol).GetBoundingBox(Matrix.Identity);
                        var toBlockVolCenter = new OblaLio.Geometry.Vector(location, bndBox.Center);
                        var newNormalDir = Vector.Dot(normal, toBlockVolCenter);
                        if (!(newNormalDir > 0))
                            break;
                        dir = -dir;
                        break;
                    }
                }
            }

            // Location and direction are mapped by TransformFromMaster only after the orientation
            // test has settled the sign of dir.
            location = TransformFromMaster * location;
            dir = TransformFromMaster * dir;

            frame = new OblaLio.Geometry.Frame(location, dir);
            transformations = Transformations.All;
            return true;
        }

        public void Delete()
        {
        }
        public bool IsDeleted
        {
            get
            {
                // Deletion state comes from Parent, which is base.Parent cast to IBlocking and
                // then to IDeleteStateProvider. The face's own state is not consulted.
                return ((IDeleteStateProvider)this.Parent).IsDeleted;
            }
        }

        public string FaceKey
        {
            get
            {
                return this.Original.FaceKey;
            }
        }

        public ICollection<IEvaluation> GetAssociatedDesignEvals()
        {
            // Evaluations from Original are mapped through GetOccurrences before being returned,
            // as are the aligned faces further down.
            return this.GetOccurrences<IEvaluation>(this.Original.GetAssociatedDesignEvals());
        }

        public OblaLio.Geometry.Point3D[] FacePoints
        {
            get
            {
                // With an identity transform, Original's array itself is returned. Otherwise
                // Select builds a new array of Master's points under TransformFromMaster.
                if (this.TransformFromMaster == Matrix.Identity)
                    return this.Original.FacePoints;

                return this.Master.FacePoints.Select(p => this.TransformFromMaster * p).ToArray();
            }
        }

        public IMoniker<IBlockFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker comes from the base GetMoniker for this occurrence, not from Original.
            return this.GetMoniker<IBlockFace>(sourceContext);
        }

        public ICollection<IEvaluation> FindAlignedBlockFaces(double angle)
        {
            return this.GetOccurrences<IEvaluation>(Original.FindAlignedBlockFaces(angle));
        }

    }
}
