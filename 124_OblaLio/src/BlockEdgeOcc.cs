/*
 * Presents a block edge as seen through a transform instance, wrapping the original edge. Most
 * members forward directly to Original. Related vertices, curves, faces, volumes and split points
 * are mapped into this instance's context through GetOccurrence(s). SegmentPoints and ProjectPoint
 * move geometry between the Master frame and this occurrence's frame with the transform matrices.
 * Setters and mutating methods write through to Original, so every occurrence of that edge sees
 * the change.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    public class BlockEdgeOcc : TransformOcc, IBlockEdgeOcc
    {
        public BlockEdgeOcc(ITransformInstance instance, IBlockEdge eval)
            : base(instance, eval) 
        {
        }

        /// <summary>
        /// Passing this occurrence as the evaluation lets nested instances chain occurrences; the
        /// cast throws InvalidCastException if the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BlockEdgeOcc((ITransformInstance)instance, this);
        }

        public new IBlockEdge Original => (IBlockEdge)base.Original;
        public new IBlockEdge Master => (IBlockEdge)base.Master;

        public new IBlocking Parent => (IBlocking)base.Parent;

        /// <summary>
        /// Vertices are mapped into this occurrence's context rather than returned as the
        /// original's own vertices.
        /// </summary>
        public IBlockVertex StartVertex => GetOccurrence(Original.StartVertex);

        public IBlockVertex EndVertex => GetOccurrence(Original.EndVertex);

        public int Mid1VertexNumber => Original.Mid1VertexNumber;

        public IBlockEdgeCurve EdgeCurve
        {
            get => GetOccurrence(Original.EdgeCurve);
            // The value is stored on Original as given, without mapping it back from an
            // occurrence.
            set => Original.EdgeCurve = value;
        }

        public void SetEdgeCurveSegments(Point3D[] segPoints, int[] segDims, IEvaluation[] segDesigns)
        {
            Original.SetEdgeCurveSegments(segPoints, segDims, segDesigns);
        }

        public Point3D[] SegmentPoints
        {
            get
            {
                // An identity transform returns Original's array itself; otherwise a fresh array
                // of transformed Master points is built, e.g. a translation by (1,0,0) turns
                // (0,0,0) into (1,0,0).
                if (TransformFromMaster == Matrix.Identity)
                    return Original.SegmentPoints;
                var points = Master.SegmentPoints;
                var n = points.Length;
                Point3D[] occOfPoints = new Point3D[n];
                for (int i = 0; i < n; i++)
                {
                    occOfPoints[i] = TransformFromMaster * points[i];
                }
                return occOfPoints;
            }
        }

        public int[] SegmentDimensions => Original.SegmentDimensions;

        public IEvaluation AssocDesign(int seg = 0)
        {
            return Original.AssocDesign(seg);
        }

        public ICollection<IEvaluation> GetAssociatedDesignEvals()
        {
            return GetOccurrences(Original.GetAssociatedDesignEvals());
        }

        public bool IsActive
        {
            get => Original.IsActive;
            set => Original.IsActive = value;
        }

        public bool LockedVolume => Original.LockedVolume;

        public bool Marked
        {
            get => Original.Marked;
            set => Original.Marked = value;
        }

        public void UpdateEndPoints()
        {
            Original.UpdateEndPoints();
        }

        public void SetProjectedEdgeShape(IList<Point3D[]> pLines, int[] pLineDims)
        {
            Original.SetProjectedEdgeShape(pLines, pLineDims);
        }

        public void RemoveProjectedEdgeShape()
        {
            Original.RemoveProjectedEdgeShape();
        }

        /// <summary>
        /// Polylines and EdgePolyline come back as stored on Original, without the transform that
        /// SegmentPoints applies.
        /// </summary>
        public IList<Point3D[]> PolyLines => Original.PolyLines;

        public int[] PolyLineDimensions => Original.PolyLineDimensions;

        /// <summary>
        /// With a non-identity transform the point is moved into the master frame, projected onto
        /// the master edge with the same segment index, and the result is moved back.
        /// </summary>
        public Point3D ProjectPoint(Point3D point, int seg = -1)
        {
            if (TransformFromMaster == Matrix.Identity)
                return Original.ProjectPoint(point, seg);
            point = TransformToMaster * point;
            var projectedPoint = Master.ProjectPoint(point, seg);
            return TransformFromMaster * projectedPoint;
        }

        /// <summary>
        /// Faces and volumes are returned as occurrences in this instance's context.
        /// </summary>
        public ICollection<IBlockFace> BlockFaces => GetOccurrences(Original.BlockFaces);

        public ICollection<IBlockVolume> BlockVolumes => GetOccurrences(Original.BlockVolumes);

        public ICollection<IBlockVolume> SharedBlockVolumes => GetOccurrences(Original.SharedBlockVolumes);

        public void AddBlockFace(IBlockFace blkFace)
        {
            Original.AddBlockFace(blkFace);
        }

        public Point3D[] EdgePolyline => Original.EdgePolyline;

        public double[] GetEdgeBunching(string law, int nDiv, double maxSize, double leftHeight, double rightHeight, double leftGrowthRatio, double rightGrowthRatio)
        {
            return Original.GetEdgeBunching(law, nDiv, maxSize, leftHeight, rightHeight, leftGrowthRatio, rightGrowthRatio);
        }

        public double[] GetCurrentEdgeMeshSpacings()
        {
            return Original.GetCurrentEdgeMeshSpacings();
        }

        public IBlockEdge GetLinkedBunchingSourceEdge()
        {
            var bEdge = Original.GetLinkedBunchingSourceEdge();
            // The linked edge is resolved to its equivalent within the parent blocking occurrence
            // when there is one; otherwise, or when there is no linked edge, Original's result is
            // returned.
            if (Parent is IBlockingOcc blockingOcc && bEdge != null)
                return ((IOccurrence)blockingOcc).GetEquivalentOccurrence(bEdge);
            return bEdge;
        }

        public AssociationTypes AssociationType => Original.AssociationType;

        public int NCount
        {
            get => Original.NCount;
            set => Original.NCount = value;
        }

        public ICollection<IBlockEdgePoint> EdgeSplitPoints
        {
            get
            {
                // A null collection stays null instead of becoming an empty occurrence collection.
                if (Original.EdgeSplitPoints == null)
                    return null;
                return GetOccurrences(Original.EdgeSplitPoints);
            }
        }

        public double Length => Original.Length;

        /// <summary>
        /// Delete has no body here; the deletion state comes from the parent instead.
        /// </summary>
        public void Delete() {}

        /// <summary>
        /// Throws InvalidCastException if the parent does not implement IDeleteStateProvider.
        /// </summary>
        public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

        public IMoniker<IBlockEdge> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is built by the base GetMoniker for the given source context.
            return GetMoniker<IBlockEdge>(sourceContext);
        }
    }
}
