/*
 * Represents a block edge joining two block vertices inside a blocking, together with the geometry
 * that shapes it and the faces that use it. Create builds the edge on the master blocking,
 * registers it with both vertices and the blocking, and hands back the occurrence equivalent when
 * it was called on an occurrence. SetEdgeCurveSegments stores the segment points, per-point
 * dimensions and per-segment designs, and derives one split point per interior point. Shape
 * queries prefer projected polylines when the visibility setting allows, then the edge curve, then
 * the segment points. Projection, bunching and mesh spacing are handed to the parent or to the
 * hexa blocking found through it.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.BlockModeler;

namespace OblaLio
{
  public class BlockEdge : ImplicitEvaluation<IBlockEdge>, IBlockEdge
  {
    private readonly IBlockVertex startVertex;
    private readonly IBlockVertex endVertex;
    /// <summary>
    /// Defaults to -1. It is only stored and copied into the moniker, and the moniker lookup does
    /// not compare it.
    /// </summary>
    private readonly int mid1VertexNum;
    private bool active;
    private bool marked;
    private IBlockEdgeCurve edgeCurve;
    /// <summary>
    /// The first and last entries are overwritten from the vertex positions on every read of
    /// SegmentPoints. Each interior entry has a matching split point.
    /// </summary>
    private Point3D[] segmentPoints;
    /// <summary>
    /// Read per segment by ProjectToSegment, where a value of 3 skips projection. The first entry
    /// alone decides AssociationType and the body fallback in ProjectToSegment.
    /// </summary>
    private int[] segmentDims;
    private IEvaluation[] segmentDesigns;
    private IBlockEdgePoint[] edgeSplitPoints;
    private IList<Point3D[]> polyLines;
    private int[] polyLineDims;
    /// <summary>
    /// Unfiltered list of every face added. BlockFaces filters it on read, but BlockVolumes,
    /// SharedBlockVolumes and LockedVolume walk it as it is.
    /// </summary>
    private ICollection<IBlockFace> blockFaces;
    private int nCount;

    /// <summary>
    /// Private, so callers go through Create, which also adds the edge to the blocking. The
    /// constructor itself registers the edge with both vertices, so a null vertex throws
    /// NullReferenceException here.
    /// </summary>
    private BlockEdge(IBlocking parent, IBlockVertex startVert, IBlockVertex endVert, int mid1VertNum = -1, bool active = true) : base(parent)
    {
      startVertex = startVert;
      endVertex = endVert;
      mid1VertexNum = mid1VertNum;
      this.active = active;
      marked = false;
      blockFaces = new List<IBlockFace>();
      nCount = 0;
      startVert.AddBlockEdge(this);
      endVert.AddBlockEdge(this);
    }
    public static IBlockEdge Create(IBlocking parent, IBlockVertex startVert, IBlockVertex endVert, int mid1VertNum = -1, bool active = true)
    {
      // Only parent is checked. The vertices are not checked until the constructor dereferences
      // them.
      Argument.IsNotNull("parent", parent);
      var occ = parent as IBlockingOcc;
      // Occurrences are unwrapped so the edge is built on the master, then mapped back; the
      // returned edge is the occurrence while the master holds the master edge.
      if (occ != null)
        parent = occ.Master;

      IBlockEdge blkEdge = new BlockEdge(parent, startVert, endVert, mid1VertNum, active);

      parent.AddBlockEdge(blkEdge);

      if (occ != null)
      {
        // The master blocking keeps the master edge. The caller receives that edge's counterpart
        // in the occurrence.
        blkEdge = occ.GetEquivalentOccurrence(blkEdge);
      }

      return blkEdge;
    }

    public new IBlocking Parent { get { return (IBlocking)base.Parent; } }

    public IBlockVertex StartVertex { get { return startVertex; } }
    public IBlockVertex EndVertex { get { return endVertex; } }
    public int Mid1VertexNumber { get { return mid1VertexNum; } }

    public IBlockEdgeCurve EdgeCurve { get { return edgeCurve; } set { edgeCurve = value; } }
    /// <summary>
    /// Replaces any earlier split points. Each split point takes an interior point, its zero-based
    /// order and the dimension at the same index. For example, 4 points give split points from
    /// points 1 and 2, numbered 0 and 1, with segDims[1] and segDims[2]. segDims therefore needs at
    /// least Length - 1 entries, and a null segPoints throws.
    /// </summary>
    public void SetEdgeCurveSegments(Point3D[] segPoints, int[] segDims, IEvaluation[] segDesigns)
    {
      segmentPoints = segPoints;
      segmentDims = segDims;
      segmentDesigns = segDesigns;
      edgeSplitPoints = null;

      if (segmentPoints.Length > 2)
      {
        edgeSplitPoints = new IBlockEdgePoint[segmentPoints.Length - 2];
        for (int i = 0; i < (segmentPoints.Length - 2); i++)
        {
          edgeSplitPoints[i] = BlockEdgePoint.Create(
            this,
            segmentPoints[i + 1],
            i,
            segmentDims[i + 1]);
        }
      }
    }

    public Point3D[] SegmentPoints
    {
      get
      {
        // Refreshing here means moved vertices show up without any explicit update. The stored
        // array is returned itself, so caller writes change the edge.
        UpdateEndPoints();
        return segmentPoints;
      }
    }
    public ICollection<IBlockEdgePoint> EdgeSplitPoints
    {
      get
      {
        // Never returns null. An edge with two or fewer segment points yields the shared empty
        // list.
        if (edgeSplitPoints == null)
          return EmptyList<IBlockEdgePoint>.Default;
        return edgeSplitPoints;
      }
    }

    public int[] SegmentDimensions
    {
      get
      {
        return segmentDims;
      }
    }

    /// <summary>
    /// Returns null when no designs are set or seg is past the end. A negative seg throws
    /// IndexOutOfRangeException.
    /// </summary>
    public IEvaluation AssocDesign(int seg = 0)
    {
      if (segmentDesigns == null || seg >= segmentDesigns.Length)
        return null;
      return segmentDesigns[seg];
    }

    public ICollection<IEvaluation> GetAssociatedDesignEvals()
    {
      return this.Parent.GetHexaBlocking().GetAssociatedDesignEvals(this);
    }

    public bool IsActive
    {
      get { return active; }
      set
      {
        if (active != value)
        {
          active = value;
        }
      }
    }
    public bool Marked { get { return marked; } set { marked = value; } }

    /// <summary>
    /// Writes in place into the stored array. With a one-point array, both writes hit index 0 and
    /// the end vertex position wins.
    /// </summary>
    public void UpdateEndPoints()
    {
      var numPoints = segmentPoints != null ? segmentPoints.Length : 0;
      if (segmentPoints != null)
      {
        segmentPoints[0] = this.startVertex.Position;
        segmentPoints[numPoints - 1] = this.endVertex.Position;
      }
    }

    public void SetProjectedEdgeShape(IList<Point3D[]> pLines, int[] pLineDims)
    {
      this.polyLines = pLines;
      this.polyLineDims = pLineDims;
    }
    /// <summary>
    /// The list passed to SetProjectedEdgeShape is kept by reference, so Clear empties the caller's
    /// list as well.
    /// </summary>
    public void RemoveProjectedEdgeShape()
    {
      if (this.polyLines != null)
        polyLines.Clear();
      this.polyLines = null;
      this.polyLineDims = null;
    }
    public IList<Point3D[]> PolyLines
    {
      get
      {
        return this.polyLines;
      }
    }
    public int[] PolyLineDimensions
    {
      get
      {
        return this.polyLineDims;
      }
    }

    /// <summary>
    /// With a non-negative seg, only that segment is used. Otherwise every segment that has a
    /// design entry is projected and the closest result by squared distance is kept. The strict
    /// comparison keeps the earlier segment on ties.
    /// </summary>
    public Point3D ProjectPoint(Point3D point, int seg = -1)
    {
      if (seg > -1)
        return ProjectToSegment(point, seg);

      double minDistance = double.MaxValue;
      Point3D minDistancePt = point;

      for (int ii = 0; ii < this.segmentDesigns.Length; ii++)
      {
        Point3D segPt = ProjectToSegment(point, ii);
        Vector vec = new Vector(point, segPt);
        double dist = vec.MagnitudeSquared;
        if (dist < minDistance)
        {
          minDistance = dist;
          minDistancePt = segPt;
        }
      }
      return minDistancePt;
    }

    /// <summary>
    /// The checks run in a fixed order: a dimension of 3 returns the point untouched, then a
    /// mixed-transform blocking projects through the parent, then an edge design, then a face
    /// design, then the body fallback. The first match returns, and if nothing matches the point
    /// comes back unchanged.
    /// </summary>
    private Point3D ProjectToSegment(Point3D point, int seg)
    {
      Point3D projPt = point;
      if (SegmentDimensions[seg] == 3)
        return projPt;

      var hexaBlocking = this.Parent.GetHexaBlocking();
      if (hexaBlocking != null && hexaBlocking.MixedTransform == true)
      {
        projPt = this.Parent.ProjectPoint(projPt);
        return projPt;
      }

      var assocDesignEval = this.AssocDesign(seg);
      INominalEdge designEdge = assocDesignEval as INominalEdge;
      if (designEdge != null)
      {
        // Composite design edges are resolved to their sub-edges, and the nearest projection among
        // those that are edges wins.
        var subEdges = hexaBlocking != null ? hexaBlocking.GetCompositeSubEvals(designEdge) : null;
        if (subEdges != null && subEdges.Count > 0)
        {
          double minDistance = double.MaxValue;
          // If no sub-evaluation is an INominalEdge, this origin value is what gets returned.
          Point3D minDistancePt = Point3D.Origin;
          foreach (var design in subEdges)
          {
            var subDesignEdge = design as INominalEdge;
            if (subDesignEdge != null)
            {
              Point3D ptOnSubDesignEdge = subDesignEdge.ProjectPoint(point);
              double distance = new Vector(point, ptOnSubDesignEdge).MagnitudeSquared;
              if (distance < minDistance)
              {
                minDistance = distance;
                minDistancePt = ptOnSubDesignEdge;
              }
            }
          }
          projPt = minDistancePt;
        }
        else
          projPt = designEdge.ProjectPoint(point);
        return projPt;
      }

      INominalFace designFace = assocDesignEval as INominalFace;
      if (designFace != null)
      {
        projPt = designFace.ProjectPoint(point);
        return projPt;
      }

      // The fallback tests the first segment's dimension, whatever seg is.
      if (this.segmentDims[0] == 2)
      {
        double minDistance = double.MaxValue;
        Point3D? minDistancePt = null;
        Point3D ptOnDesignBody = Parent.ProjectPoint(point);
        double distance = new Vector(point, ptOnDesignBody).MagnitudeSquared;
        if (distance < minDistance)
        {
          minDistancePt = ptOnDesignBody;
          minDistance = distance;
        }

        if (minDistancePt != null)
        {
          projPt = (Point3D)minDistancePt;
          return projPt;
        }

        foreach (var design in this.Parent.Bodies)
        {
          ptOnDesignBody = design.ProjectPoint(point);
          distance = new Vector(point, ptOnDesignBody).MagnitudeSquared;
          if (distance < minDistance)
          {
            minDistancePt = ptOnDesignBody;
            minDistance = distance;
          }
        }
        if (minDistancePt != null)
          projPt = (Point3D)minDistancePt;
      }
      return projPt;
    }

    public void AddBlockFace(IBlockFace blkFace)
    {
      blockFaces.AddUnique(blkFace);
    }

    /// <summary>
    /// Builds a new array on each call. Projected polylines are joined in list order, with no
    /// points dropped or added at the joins.
    /// </summary>
    public Point3D[] EdgePolyline
    {
      get
      {
        var edgePoints = new List<Point3D>();
        if (BlockingVisibility.UseProjectedShape && this.PolyLines != null)
        {
          foreach (var polyline in PolyLines)
            edgePoints.AddRange(polyline);
        }
        else if (this.EdgeCurve == null)
        {
          edgePoints.AddRange(this.SegmentPoints);
        }
        else
        {
          edgePoints.AddRange(this.EdgeCurve.PolyLine);
        }
        return edgePoints.ToArray();
      }
    }

    /// <summary>
    /// Returns a fresh list each call with only active, non-deleted faces, so changes to it do not
    /// reach the edge.
    /// </summary>
    public ICollection<IBlockFace> BlockFaces
    {
      get
      {
        ICollection<IBlockFace> blkFaces = new List<IBlockFace>();
        foreach (var blkFace in this.blockFaces)
        {
          if (blkFace.IsActive && blkFace.HexaBlockType != HexaBlockType.Deleted)
            blkFaces.Add(blkFace);
        }
        return blkFaces;
      }
    }
    /// <summary>
    /// Volumes come through every stored face, inactive or deleted ones included. Only the volumes
    /// themselves are filtered for being active.
    /// </summary>
    public ICollection<IBlockVolume> BlockVolumes
    {
      get
      {
        ICollection<IBlockVolume> blkVols = new List<IBlockVolume>();
        foreach (var blkFace in this.blockFaces)
        {
          foreach (var blkVol in blkFace.BlockVolumes)
          {
            if (blkVol.IsActive)
              blkVols.AddUnique(blkVol);
          }
        }
        return blkVols;
      }
    }
    /// <summary>
    /// Neither faces nor volumes are filtered for being active here.
    /// </summary>
    public ICollection<IBlockVolume> SharedBlockVolumes
    {
      get
      {
        ICollection<IBlockVolume> blkVols = new List<IBlockVolume>();
        foreach (var blkFace in this.blockFaces)
        {
            foreach (var blkVol in blkFace.SharedBlockVolumes)
            {
                blkVols.AddUnique(blkVol);
            }
        }
        return blkVols;
      }
    }

    public bool LockedVolume
    {
      get
      {
        // Walks the unfiltered face list, so a face that is inactive or deleted can still make the
        // edge report locked.
        foreach (IBlockFace blkFace in this.blockFaces)
        {
          foreach (IBlockVolume bv in blkFace.BlockVolumes)
          {
            if (bv.IsActive && bv.Locked)
              return true; // if any hex connected to this edge is locked, mark the edge as Locked
          }
        }
        return false;
      }
    }

    public int NCount
    {
      get { return this.nCount; }
      set { nCount = value; }
    }

    /// <summary>
    /// Adds up the distances between consecutive points. When projected polylines are used, each
    /// one is summed on its own and the gap between one polyline's end and the next one's start is
    /// not counted. For example, three points with gaps of 5 and 12 give 17, and a single point
    /// gives 0.
    /// </summary>
    public double Length
    {
      get
      {
        int numSegments;
        Point3D[] points;
        double edgeLength = 0.0;
        if (BlockingVisibility.UseProjectedShape && this.PolyLines != null)
        {
          foreach (var edgeVertexPts in this.PolyLines)
          {
            numSegments = edgeVertexPts.Length - 1;
            for (int ii = 1; ii <= numSegments; ii++)
            {
              edgeLength += Point3D.GetDistanceOfTwoPoints(edgeVertexPts[ii], edgeVertexPts[ii - 1]);
            }
          }
          return edgeLength;
        }
        else if (this.EdgeCurve == null)
          points = this.SegmentPoints;
        else
          points = edgeCurve.PolyLine;

        numSegments = points.Length - 1;
        for (int ii = 1; ii <= numSegments; ii++)
        {
          edgeLength += Point3D.GetDistanceOfTwoPoints(points[ii], points[ii - 1]);
        }
        return edgeLength;
      }
    }

    public AssociationTypes AssociationType
    {
      get
      {
        int[] segDims = this.SegmentDimensions;
        if (segDims != null)
        {
          // Parses the first dimension's numeric text into the enum. Curve and Deleted pass
          // through, and every other value, as well as null dimensions, reports Surface.
          AssociationTypes blkEdgeType = (AssociationTypes)Enum.Parse(typeof(AssociationTypes), segDims[0].ToString(), true);
          switch (blkEdgeType)
          {
            case AssociationTypes.Curve:
              return AssociationTypes.Curve;
            case AssociationTypes.Deleted:
              return AssociationTypes.Deleted;
            default:
              return AssociationTypes.Surface;
          }
        }
        return AssociationTypes.Surface;
      }
    }

    /// <summary>
    /// Passes the current Length, computed by the same projected, curve or point rule. Returns null
    /// when the parent has no hexa blocking.
    /// </summary>
    public double[] GetEdgeBunching(string law, int nDiv, double maxSize, double leftHeight, double rightHeight,
      double leftGrowthRatio, double rightGrowthRatio)
    {
      double[] bunchingDivisions = null;
      var hexaBlocking = this.Parent.GetHexaBlocking();
      if (hexaBlocking != null)
      {
          bunchingDivisions = hexaBlocking.GetBunching(law, nDiv, this.Length, maxSize, leftHeight, rightHeight,
                  leftGrowthRatio, rightGrowthRatio);
      }

      return bunchingDivisions;
    }

    public double[] GetCurrentEdgeMeshSpacings()
    {
      double[] edgeMeshSpacings = null;
      var hexaBlocking = this.Parent.GetHexaBlocking();
      if (hexaBlocking != null)
        edgeMeshSpacings = hexaBlocking.GetEdgeMeshSpacings(this);

      return edgeMeshSpacings;
    }

    public IBlockEdge GetLinkedBunchingSourceEdge()
    {
      IBlockEdge bunchingSourceEdge = null;
      var hexaBlocking = this.Parent.GetHexaBlocking();
      if (hexaBlocking != null)
      {
        IEvaluation eval = null;
        hexaBlocking.GetLinkedBunchingSourceEdge(this, out eval);
        // Returns null when there is no hexa blocking or when the linked evaluation is not a block
        // edge.
        bunchingSourceEdge = eval as IBlockEdge;
      }
      return bunchingSourceEdge;
    }

    public override void Delete()
    {
    }
    /// <summary>
    /// Reflects only the parent's deleted state.
    /// </summary>
    public bool IsDeleted
    {
      get { return Parent.IsDeleted; }
    }

    /// <summary>
    /// Identifies the edge by the parent's moniker plus the two vertex hexa numbers and the mid
    /// number.
    /// </summary>
    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new BlockEdgeMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext),
        startVertex.HexaNumber, endVertex.HexaNumber, mid1VertexNum);
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // A non-transform instance throws InvalidCastException at the cast.
      return new BlockEdgeOcc((ITransformInstance)instance, this);
    }

    public IMoniker<IBlockEdge> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IBlockEdge>(sourceContext);
    }

    /// <summary>
    /// Just a convenience method for debugging.
    /// </summary>
    public override string ToString()
    {
      return base.ToString() + " Start=" + this.StartVertex.HexaNumber + ",End=" + this.EndVertex.HexaNumber;
    }
  }
}
