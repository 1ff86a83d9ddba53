/*
 * Indexes a fixed set of trimmed geometry by its bounding boxes, so callers can find the item
 * closest to a point or every item whose box lies near a given box. Each constructor fills the
 * geometry and box arrays in the same order and builds the wrapper from the unwrapped boxes. Every
 * index the wrapper returns therefore maps straight back into both arrays. The set is captured
 * once at construction, so later changes to the document or selection are not seen.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Helpers
{
  public class SpacePartition
  {
    readonly BoxesObjDistWrapper _partition;

    readonly IHasTrimmedGeometry[] _geometry;
    readonly Box[] _boxes;

    public SpacePartition(ISelection selection)
    {
      // Items that do not implement IHasTrimmedGeometry are dropped, so indices follow this
      // filtered order rather than the selection's own order.
      _geometry = ((IScriptSelection)selection).Items.OfType<IHasTrimmedGeometry>().ToArray();
      _boxes = _geometry.Select(b => b.Shape.GetBoundingBox(Matrix.Identity)).ToArray();
      _partition = new BoxesObjDistWrapper(Box.Unwrap("boxes", _boxes).ToArray());
    }

    public SpacePartition()
    {
      var root = DocumentHelper.GetRootPart();
      // Only bodies that report visible when asked with null are indexed, so hidden bodies can
      // never be returned.
      _geometry = root.GetDescendants<IDesignBody>().Where(b => b.IsVisible(null)).ToArray();
      _boxes = _geometry.Select(b => b.Shape.GetBoundingBox(Matrix.Identity)).ToArray();
      _partition = new BoxesObjDistWrapper(Box.Unwrap("boxes", _boxes).ToArray());
    }

    public ClosestResult GetClosestGeometry(Point point)
    {
      var unwrapedPoint = Point.Unwrap("point", point);

      int ind = -1;
      double distance = -1;

      _partition.GetPointDist(unwrapedPoint, ref ind, ref distance);

      // A negative index means no match was reported, so null is returned instead of indexing the
      // arrays.
      if(ind < 0)
      {
        return null;
      }

      return new ClosestResult( _geometry[ind], _boxes[ind], distance);
    }


    public NeighborhoodResult GetNeighborhood(Box box)
    {
      // Falls back to the geometry length accuracy as the epsilon.
      return GetNeighborhood(box, OblaLio.Geometry.Accuracy.LengthAccuracy);
    }

    public NeighborhoodResult GetNeighborhood(Box box, double epsilon)
    {
      int[] ids = new int[0];
      double[] dists = new double[0];

      _partition.GetBoxNeighbors(Box.Unwrap("box", box), epsilon, ref ids, ref dists);

      var results = new List<IHasTrimmedGeometry>();

      foreach (var id in ids)
      {
        // Negative ids are skipped so they never index the geometry array.
        if(id < 0)
          continue;

        results.Add(_geometry[id]);
      }

      return new NeighborhoodResult(results);
    }
  }

  public class ClosestResult
  {
    internal ClosestResult(IHasTrimmedGeometry geometry, Box box, double distance)
    {
      Geometry = geometry;
      Box = box;
      Distance = distance;
    }

    public IHasTrimmedGeometry Geometry { get; }

    public Box Box { get; }

    public double Distance { get; }
  }

  public class NeighborhoodResult
  {
    internal NeighborhoodResult(IList<IHasTrimmedGeometry> results)
    {
      Geometries = results;
      Selection = OblaLio.Api.V23.Scripting.Selection.Selection.CreateByObjects(Geometries);
    }

    public ISelection Selection { get; }
    public ICollection<IHasTrimmedGeometry> Geometries { get; }
  }
}
