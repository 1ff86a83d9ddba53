/*
 * Describes edges to split and the edge points to split them at, either supplied directly or
 * derived from end points that the selected edges share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using ScriptFoundation;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  public class SplitEdgeProblemArea : ProblemArea
  {
    /// <summary>Identify points to split the edges at</summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.PreferredValue)]
    public ICollection<OblaLio.IEdgePoint> Points { get; private set; }

    internal SplitEdgeProblemArea(IList<IDocObject> objects, ICollection<OblaLio.IEdgePoint> points)
      : base(objects)
    {
      Points = points;
    }

    /// <summary>
    /// Keeps only the design edges among objects, groups them by end point using Point3D.Equals,
    /// and yields a split point wherever at least two distinct edges meet. For example, edge A from
    /// P to Q and edge B from Q to R give the groups P {A}, Q {A, B} and R {B}. Only Q qualifies,
    /// and its point lies on A, the first edge in that group. Each lookup scans the whole group
    /// list, so the cost grows with the square of the edge count.
    /// </summary>
    public SplitEdgeProblemArea(IList<IDocObject> objects)
      : base(objects)
    {
      var selectedEdges = DesignEdgeGeneral.Unwrap(@"edges", objects.OfType<IDesignEdge>().ToList());
      var endPointGroups = new List<Tuple<Point3D, ICollection<OblaLio.INominalEdge>>>();
      foreach (var edge in selectedEdges)
      {
        var startPoint = edge.ModelerEdge.StartPoint;
        var endPointGroup = endPointGroups.FirstOrDefault(t => t.Item1.Equals(startPoint));
        if (endPointGroup == null)
        {
          endPointGroup = new Tuple<Point3D, ICollection<OblaLio.INominalEdge>>(startPoint, new List<OblaLio.INominalEdge>());
          endPointGroups.Add(endPointGroup);
        }
        endPointGroup.Item2.Add(edge);

        var endPoint = edge.ModelerEdge.EndPoint;
        endPointGroup = endPointGroups.FirstOrDefault(t => t.Item1.Equals(endPoint));
        if (endPointGroup == null)
        {
          endPointGroup = new Tuple<Point3D, ICollection<OblaLio.INominalEdge>>(endPoint, new List<OblaLio.INominalEdge>());
          endPointGroups.Add(endPointGroup);
        }
        // A closed edge whose start equals its end is added once to its group.
        if (!endPointGroup.Item2.Contains(edge))
          endPointGroup.Item2.Add(edge);
      }

      Points = new List<OblaLio.IEdgePoint>();
      foreach (var endPointGroups1 in endPointGroups)
      {
        // Skips groups with a single edge, such as the free end of an open chain.
        if (endPointGroups1.Item2.Count >= 2)
        {
          Points.Add(endPointGroups1.Item2.First().GetCurvePoint(endPointGroups1.Item1));
        }
      }
    }
  }
}
