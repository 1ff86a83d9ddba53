using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
#if !INTEGRATED_TEST
  public partial class PointGrouper<T> where T : IHasPosition
  {
    public partial class Vertex : IHasPosition
    {
      public Point3D Position { get; private set; }
      public List<T> PositionSources { get; private set; }

      internal Vertex Transform(Matrix transform)
      {
        Vertex vertex = new Vertex()
        {
          PositionSources = new List<T>(this.PositionSources),
          Position = transform * this.Position
        };
        return vertex;
      }

      private Vertex() {}

      /// <summary>
      /// A vertex of one source, placed in the plane's system when a transform to it is given.
      /// </summary>
      internal Vertex(T source, Matrix transformToPlane)
      {
        PositionSources = new List<T> { source };
        Position = transformToPlane == null ? source.Position : transformToPlane * source.Position;
      }

      /// <summary>
      /// Adding another point to our Vertex will cause the *average* position to be changed to the new average.
      /// </summary>
      public void Add(T source)
      {
        int numSources = PositionSources.Count;
        double x = (numSources * Position.X + source.Position.X) / (numSources + 1);
        double y = (numSources * Position.Y + source.Position.Y) / (numSources + 1);
        double z = (numSources * Position.Z + source.Position.Z) / (numSources + 1);

        Position = new Point3D(x, y, z);
        PositionSources.Add(source);
      }

      public void Add(Vertex other)
      {
        int thisCount = PositionSources.Count;
        int otherCount = other.PositionSources.Count;
        double x = (thisCount * Position.X + otherCount * other.Position.X) / (thisCount + otherCount);
        double y = (thisCount * Position.Y + otherCount * other.Position.Y) / (thisCount + otherCount);
        double z = (thisCount * Position.Z + otherCount * other.Position.Z) / (thisCount + otherCount);

        Position = new Point3D(x, y, z);
        PositionSources.AddRange(other.PositionSources);
      }

      public bool EqualPositions(Vertex b, double tolerance)
      {
        if (PointGrouper<T>.EqualPoints(this.Position, b.Position, tolerance))
        {
          return true;
        }
        return this.PositionSources.Any((c) => b.PositionSources.Any((otherC) => PointGrouper<T>.EqualPoints(c.Position, otherC.Position, tolerance)));
      }
    }

    // sorted by the coordinate, then by the index
    readonly List<Pair<double, int>> sortedByX;
    readonly List<Pair<double, int>> sortedByY;
    readonly List<Pair<double, int>> sortedByZ;
    readonly double tolerance;

    /// <summary>
    /// Sorts the vertex indices by each coordinate; in the plane's system (planar) z is not used.
    /// </summary>
    PointGrouper(List<Vertex> vertices, double tolerance, bool planar)
    {
      this.tolerance = tolerance;
      sortedByX = SortedBy(vertices, v => v.Position.X);
      sortedByY = SortedBy(vertices, v => v.Position.Y);
      if (!planar)
        sortedByZ = SortedBy(vertices, v => v.Position.Z);
    }

    static List<Pair<double, int>> SortedBy(List<Vertex> vertices, Func<Vertex, double> coordinate)
    {
      List<Pair<double, int>> sorted = new List<Pair<double, int>>(vertices.Count);
      for (int ii = 0; ii < vertices.Count; ii++)
      {
        sorted.Add(new Pair<double, int>(coordinate(vertices[ii]), ii));
      }
      sorted.Sort(default(Comparer));
      return sorted;
    }

    static bool EqualPoints(Point3D a, Point3D b, double tolerance)
    {
      return (a-b).MagnitudeSquared < tolerance*tolerance;
    }

    private static bool LengthIsZero(double length, double tolerance)
    {
      return length <= tolerance && length >= -tolerance;
    }

    /// <summary> groups points based on euclidean distance</summary>
    /// <param name="positions">a collection of position</param>
    /// <param name="plane">if the plane is not null, all points will be transformed to the plane's system before grouping</param>
    /// <returns>List of Groups. Positions are combined into an average postion with linked source positions.</returns>
    public static List<Vertex> Group(IEnumerable<T> positions, double tolerance, IPlane plane, ITaskTracker taskTracker = null)
    {
      List<Vertex> groupVertices = new List<Vertex>();
      Matrix transformToPlane = plane == null ? null : Matrix.CreateTransformToFrame(plane.Frame).Inverse;
      List<Vertex> posList = positions.Select(p => new Vertex(p, transformToPlane)).ToList();
      PointGrouper<T> grouper = new PointGrouper<T>(posList, tolerance, transformToPlane != null);

      int stepSize;
      TaskTrackerHelper.StartCount(taskTracker, grouper.sortedByX.Count, 10, out stepSize);

      while (grouper.sortedByX.Count > 0)
      {
        groupVertices.Add(grouper.GetGroup(0, posList, transformToPlane));
        TaskTrackerHelper.StepCount(taskTracker, stepSize, grouper.sortedByX.Count);
      }

      if (transformToPlane != null)
      {
        Matrix transformToWorld = transformToPlane.Inverse;
        for (int ii = 0; ii < groupVertices.Count; ii++)
        {
          groupVertices[ii] = groupVertices[ii].Transform(transformToWorld);
        }
      }
      return groupVertices;
    }

    /// <summary>
    /// Takes in an arbitrary number of int[]. Destructive to the order of lists.
    /// Sorts lists by length. Keeps all values in the first that are in each other list.
    /// </summary>
    static List<int> IntersectLists(params int[][] lists)
    {
      Array.Sort(lists, ((a, b) => a.Length.CompareTo(b.Length)));
      List<int> list = new List<int>(lists[0]);
      for (int ii = 1; ii < lists.Length; ii++)
      {
        using (CollectionModifier<int> cm = list.GetModifier())
        {
          foreach (int value in list)
          {
            if (!lists[ii].Contains(value))
            {
              cm.Remove(value);
            }
          }
        }
      }

      return list;
    }

    /// <summary>
    /// Merges all vertices within tolerance of the start vertex into it.
    /// </summary>
    /// <param name="xIndex">The vertex to start grouping from. Also the one from which a sort order for the positionList is determined by</param>
    Vertex GetGroup(int xIndex, List<Vertex> all, Matrix transformToPlane)
    {
      int startVertexIndex = sortedByX[xIndex].Second;
      Vertex startVertex = all[startVertexIndex];
      Pair<int, int> xMatchingRange, yMatchingRange, zMatchingRange;

      var xMatching = GetGroupInDir(sortedByX, xIndex, startVertex.Position.X, tolerance, out xMatchingRange);
      var yMatching = GetGroupInDir(sortedByY, sortedByY.BinarySearch(new Pair<double, int>(startVertex.Position.Y, startVertexIndex), default(Comparer)), startVertex.Position.Y, tolerance, out yMatchingRange);
      List<int> intersection;

      if (transformToPlane == null)
      {
        var zMatching = GetGroupInDir(sortedByZ, sortedByZ.BinarySearch(new Pair<double, int>(startVertex.Position.Z, startVertexIndex), default(Comparer)), startVertex.Position.Z, tolerance, out zMatchingRange);
        intersection = IntersectLists(xMatching, yMatching, zMatching);
      }
      else
      {
        intersection = IntersectLists(xMatching, yMatching);
      }

      List<Pair<double, int>> toRemove = new List<Pair<double, int>> { new Pair<double, int>(startVertex.Position.X, startVertexIndex) };

      intersection.Remove(startVertexIndex);
      bool dirty;

      do
      {
        dirty = false;
        using (CollectionModifier<int> cm = intersection.GetModifier())
        {
          foreach (int index in intersection)
          {
            var otherVertex = all[index];

            if (!startVertex.EqualPositions(otherVertex, tolerance))
            {
              continue;
            }

            toRemove.Add(new Pair<double, int>(otherVertex.Position.X, index));
            cm.Remove(index);
            startVertex.Add(otherVertex);
            dirty = true;
          }
        }
      } while (dirty);

      RemoveFromList(sortedByX, xMatchingRange, toRemove);

      return startVertex;
    }

    static void RemoveFromList(List<Pair<double, int>> list, Pair<int, int> searchRange, List<Pair<double, int>> toRemove)
    {
      int minIndex = searchRange.First;
      int maxIndex = searchRange.Second;
      toRemove.Sort(default(Comparer));
      List<Pair<int, int>> ranges = new List<Pair<int, int>>();
      foreach (var pair in toRemove)
      {
        minIndex = list.BinarySearch(minIndex, maxIndex - minIndex + 1, pair, default(Comparer));
        if (minIndex < 0)
        {
          continue;
        }
        if (ranges.Count == 0)
        {
          ranges.Add(new Pair<int, int>(minIndex, 1));
          continue;
        }
        var lastRange = ranges.Last();
        if (lastRange.First + lastRange.Second == minIndex)
        {
          ranges[ranges.Count - 1] = new Pair<int, int>(lastRange.First, lastRange.Second + 1);
        }
        else
        {
          ranges.Add(new Pair<int, int>(minIndex, 1));
        }
      }

      int rangesCleared = 0;
      foreach (var range in ranges)
      {
        list.RemoveRange(range.First - rangesCleared, range.Second);
        rangesCleared += range.Second;
      }
    }

    /// <summary>
    /// Find all indices in list that are with *tolerance* of *position*
    /// </summary>
    /// <param name="indexIndex">Used as a starting point for the index in list to look around for matching values</param>
    /// <param name="indexRange">out values to note the range in list indexes where values were found to match within tolerance of value (indexRange.first to indexRange.second).</param>
    private static int[] GetGroupInDir(List<Pair<double, int>> list, int indexIndex, double position, double tolerance, out Pair<int, int> indexRange)
    {
      int listLength = list.Count;
      if (indexIndex < 0)
      {
        indexRange = new Pair<int, int>(-1, -1);
        return new int[0];
      }

      int lowerBound = indexIndex;
      for (; lowerBound >= 0; lowerBound--)
      {
        if (!LengthIsZero(list[lowerBound].First - position, tolerance))
        {
          break;
        }
      }
      int start = lowerBound + 1;

      int upperBound = indexIndex + 1;
      for (; upperBound < listLength; upperBound++)
      {
        if (!LengthIsZero(list[upperBound].First - position, tolerance))
        {
          break;
        }
      }
      indexRange = new Pair<int, int>(start, upperBound - 1);

      int count = upperBound - start;
      int[] indexList = new int[count];
      for (int ii = 0; ii < count; ii++)
      {
        indexList[ii] = list[ii + start].Second;
      }
      return indexList;
    }

    struct Comparer : IComparer<Pair<double, int>>
    {
      public int Compare(Pair<double, int> a, Pair<double, int> b)
      {
        int compare = a.First.CompareTo(b.First);
        if (compare != 0)
        {
          return compare;
        }
        return a.Second.CompareTo(b.Second);
      }
    }
  }
#endif
}
