/*
 * Offers ratio snaps for the height pick of a three-point rectangle. Along the line through the
 * second vertex in the handler's normal direction, it yields points at the first edge's length
 * times each ratio, on both sides. Each point comes with the diagonal from the start vertex.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  internal class ThreePtRectangleRatioSnapProvider : ISnapProvider {
    private readonly ThreePtRectangleHandler handler;
    /// <summary>
    /// Ratios of height to first-edge length: 1 for a square and 2/(1+√5), about 0.618, for the
    /// golden ratio.
    /// </summary>
    private readonly Pair<double,string>[] snapRatios;

    public ThreePtRectangleRatioSnapProvider (ThreePtRectangleHandler handler)
    {
      this.handler = handler;
      snapRatios = new[]
      {
        new Pair<double, string>(1.0, Properties.Resources.SnapToSquare),
        new Pair<double, string>(2.0 / (1.0 + System.Math.Sqrt(5.0)), Properties.Resources.SnapToGoldenRatio)
      };
    }
      
    public virtual IEnumerable<SnapInstance> Snap (Point3D cursorPoint, SnapInfo snapInfo)
    {
      // A zero normal gives no direction for the height line. State 2 is the height pick.
      if (handler.CurrentState == 2 && !handler.Normal.IsZero)
      {
        for (int i = 0; i < snapRatios.Length; i++)
        {
          Line line = new Line(handler.Vertices[1], handler.Normal);
          Pair<double, string> ratioPair = snapRatios[i];
          // For example, a first edge of length 10 gives snap points 10 and about 6.18 from the
          // second vertex, each on both sides, so four instances in all.
          double distance = ratioPair.First * (handler.Vertices[1] - handler.StartVertex).Magnitude;
          Point3D snapPoint = line.Evaluate(distance).Point;
          Point3D end = line.Evaluate(-distance).Point;
          yield return new RectangleRatioSnapInstance(snapPoint, new LineSegment(handler.StartVertex, snapPoint), line, ratioPair.Second);
          yield return new RectangleRatioSnapInstance(end, new LineSegment(handler.StartVertex, end), line, ratioPair.Second);
        }
      }
    }

    public bool NeedsCurve
    {
      get { return false; }
    }

    public SnapCategory Category
    {
      get { return SnapCategory.SnapCurve; }
    }

    public void Reset ()
    {
    }

    public IInteractionContext CurrentContext
    {
      get { return handler.CurrentContext; }
    }
  }

}
