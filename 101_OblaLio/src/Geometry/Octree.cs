/*
 * Finds pairs of overlapping boxes among a list of items by sorting the boxes into an eight-way
 * spatial tree. The public IntersectObjectBoxes overloads turn each item into a cached value once
 * and read its optional box. They size the tree to the union of the relevant boxes and let the
 * root node report overlapping pairs as index and cache. When only a subset is to be tested, the
 * list is first reordered so that subset comes first, and indices are mapped back afterwards. The
 * nested node type supplies the octant split and the overlap and containment tests.
 */
#region Using directives

using System;
using System.Linq;

using OblaLio.Collections;

#endregion

namespace OblaLio.Geometry
{
  using Collections = System.Collections.Generic;
  /// <summary>
  /// A bounding volume hierarchy using <see cref="Box"/> hulls.
  /// </summary>
  public partial class Octree
  {
    /// <summary>
    /// Handed to the root node's Add during construction; maps a tree node to an array of boxes.
    /// </summary>
    private readonly Collections.Dictionary<PartitionTreeNode<Box>, Box[]> splitBoxCache;
    private readonly Box boundingBox;
    private readonly OctreeNode rootNode;

    /// <summary>
    /// The tree over the box, holding each item whose box is not null.
    /// </summary>
    private Octree(Box boundingBox, Collections.IEnumerable<Tuple<Int32, Box?>> boxedItems, ITaskTracker taskTracker)
    {
      this.boundingBox = boundingBox;
      splitBoxCache = new Collections.Dictionary<PartitionTreeNode<Box>, Box[]>();
      rootNode = new OctreeNode();
      // Items with a null box are dropped before insertion, and building starts at depth 1 over
      // the whole bounding box.
      rootNode.Add(boundingBox, boxedItems.Where(t => t.Item2 != null).Select(t => new Tuple<Int32, Box>(t.Item1, t.Item2.Value)).ToList(),
        1, splitBoxCache, taskTracker);
    }

    public static Collections.IEnumerable<UnorderedPair<Pair<Int32, TCache>>>
      IntersectObjectBoxes<T, TCache>(
        Collections.IList<T> bounded, Int32 m,
        Converter<T, TCache> cacher, Converter<TCache, Box?> boxGetter,
        Predicate<Pair<Int32, Int32>> test, ITaskTracker taskTracker = null)
    {
      var intersects = Enumerable.Empty<UnorderedPair<Pair<Int32, TCache>>>();
      while (true)
      {
        Int32 nBounded = bounded.Count;

        TCache[] caches = new TCache[nBounded];
        Box cloudBox = Box.Empty;
        for (Int32 index = 0; index < nBounded; ++index)
        {
          // cacher runs exactly once per item, and its results are the values carried in the
          // returned pairs.
          TCache c = cacher(bounded[index]);
          caches[index] = c;
          Box? bound = boxGetter(c);
          if ( bound == null ) { continue; }
          // Without a test, only the boxes of the first m items widen the search region; with a
          // test, every item's box does.
          if (index < m || test != null)
          {
            cloudBox += bound.Value;
          }
        }
        // When no box is found, for example because every boxGetter result is null, the result is
        // empty and no tree is built.
        if (cloudBox.IsEmpty)
        {
          intersects = EmptyCollection<UnorderedPair<Pair<Int32, TCache>>>.Default;
          break;
        }
        // The box is read again from each cache rather than stored, so boxGetter must give the
        // same answer for a cache both times.
        Collections.IEnumerable<Tuple<Int32, Box?>> boxedPairs =
          Enumerable.Range(0, nBounded)
            .Select((Int32 i) => new Tuple<Int32, Box?>(i, boxGetter(caches[i])));
        var octree = new Octree(cloudBox, boxedPairs, taskTracker);
        intersects = octree.rootNode.IntersectObjectBoxes(
          caches, m, boxGetter, test, cloudBox);

        break;
      }
      return intersects;
    }

    public static Collections.IEnumerable<UnorderedPair<Pair<Int32, TCache>>>
      IntersectObjectBoxes<T, TCache>(
        Collections.ICollection<T> toIntersect,
        Collections.IList<T> allBounded,
        Converter<T, TCache> cacher,
        Converter<TCache, Box?> boxGetter,
        Predicate<Pair<Int32, Int32>> test, ITaskTracker taskTracker = null)
    {
      Int32 nIntersecting = toIntersect.Count;

      // A subset as large as the whole list is treated as the whole list; otherwise the list is
      // reordered first, on a lazy path that does not receive taskTracker.
      return (nIntersecting == allBounded.Count)
        ? IntersectObjectBoxes(allBounded, nIntersecting, cacher, boxGetter, test, taskTracker)
        : SwapIntersectObjectBoxes(toIntersect, allBounded, cacher, boxGetter, test);
    }

    private static Collections.IEnumerable<UnorderedPair<Pair<Int32, TCache>>> 
      SwapIntersectObjectBoxes<T, TCache>(
        Collections.ICollection<T> toIntersect,
        Collections.IList<T> allBounded,
        Converter<T, TCache> cacher,
        Converter<TCache, Box?> boxGetter,
        Predicate<Pair<Int32, Int32>> test)
    {
      Int32 nIntersecting = toIntersect.Count;

      // Set used only for membership tests in the loop below.
      Set<T> toReorder = new Set<T>(toIntersect);

      var reorder = new Collections.List<Pair<Int32, Int32>>();
      Int32 rIndex = 0;
      // Collects runs of consecutive indices whose items are not in toIntersect as inclusive
      // (start, end) pairs; an item of toIntersect closes the current run. For [A, x, y, B, z]
      // with A and B to intersect, the runs are (1, 2) and (4, 4).
      for (Int32 i = 0; i < allBounded.Count; ++i)
      {
        if (!toReorder.Contains(allBounded[i]))
        {
          if (reorder.Count > rIndex)
          {
            reorder[rIndex] = new Pair<Int32, Int32>(reorder[rIndex].First, i);
          }
          else
          {
            reorder.Add(new Pair<Int32, Int32>(i, i));
          }
        }
        else if (rIndex < reorder.Count)
        {
          ++rIndex;
        }
      }

      var reorderList = new ReorderList<T>(allBounded, reorder.ToArray());

      if ( test != null )
      {
        var oldTest = test;
        // The caller's test expects original indices, so reordered indices are mapped back before
        // it is called.
        test = p => oldTest(new Pair<int, int>(
          reorderList.GetOriginalIndex(p.First), reorderList.GetOriginalIndex(p.Second)));
      }

      // Called with m = nIntersecting on the reordered view, so the toIntersect items are expected
      // at its front.
      foreach (var intersect in IntersectObjectBoxes(
        reorderList, nIntersecting, cacher, boxGetter, test))
      {
        // Results also come back in reordered indices and are mapped to the caller's indices; the
        // caches pass through unchanged.
        Int32 firstIndex = reorderList.GetOriginalIndex(intersect.First.First);
        Int32 secondIndex = reorderList.GetOriginalIndex(intersect.Second.First);
        yield return new UnorderedPair<Pair<Int32, TCache>>(
          new Pair<Int32, TCache>(firstIndex, intersect.First.Second),
          new Pair<Int32, TCache>(secondIndex, intersect.Second.Second));
      }
    }

    private sealed class OctreeNode : PartitionTreeNode<Box>
    {
      /// <summary>
      /// Children are created through this, so the whole tree uses the octree split and criteria.
      /// </summary>
      protected override PartitionTreeNode<Box> MakeNew()
      {
        return new OctreeNode();
      }
      private static Box[] GetSplitBoxes(Box box)
      {
        while (true)
        {
          Box[] boxes = new Box[8];
          Int32 index = 0;
          Point3D center = box.Center;
          // Each octant spans one box corner and the center. If any octant side is no more than
          // ten times the zero-length tolerance, an empty array is returned, so flat or very small
          // boxes are not divided.
          foreach (Point3D corner in box.Corners)
          {
            boxes[index++] = new Box(new[] { corner, center });
            var size = boxes[index - 1].Size;
            // Give up on degenerate objects, i.e., a sheet of zero width
            if (Accuracy.LengthIsZero(size.X/10) ||
                Accuracy.LengthIsZero(size.Y/10) ||
                Accuracy.LengthIsZero(size.Z/10))
            {
              return EmptyArray<Box>.Default;
            }
          }
          return boxes;
        }
      }


      protected override Int32 BranchFactor
      {
        get { return 8; }
      }
      protected override Box[] Split(Box c)
      {
        return GetSplitBoxes(c);
      }


      /// <summary>
      /// Overlap is the intersection box, or null when the boxes are disjoint.
      /// </summary>
      protected override Box? IntersectCriteria(Box a, Box b)
      {
        Box result = Box.Intersect(a, b);
        return result.IsEmpty ? default(Box?) : result;
      }
      /// <summary>
      /// Gives b when a wholly contains it, else null.
      /// </summary>
      protected override Box? ContainmentCriteria(Box a, Box b)
      {
        return a.Contains(b) ? b : default(Box?);
      }
    }
  }
}
