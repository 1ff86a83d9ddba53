/*
 * Models a regular polygon in a frame's X/Y plane, built from an inner radius (the distance from
 * the centre to each side) and a side count. It is parameterised over one turn, so each side spans
 * an equal angle step and the point moves linearly along the side. Vertices are computed lazily
 * into a cached array that evaluation, projection and polyline routines read, and
 * PolygonEvaluation calls back into Evaluate(param, out, out) for points and tangents. GetPolyline
 * is the hub for interval work: length, trimmed pieces, extreme points and plane projection all
 * start from its point list. GetPolygons works the other way, regrouping coplanar line pieces into
 * trimmed spans of one rebuilt polygon.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
  [Serializable]
  public sealed class Polygon : FrameCurveBase, IPolygon
  {
    public const int MaximumNumSides = 64;
    public const int DefaultNumSides = 6;
    public const int MinimumNumSides = 3;

    private readonly double outerRadius;
    private readonly int numSides;

    /// <summary>
    /// Vertex cache, excluded from serialization; after deserialization it is null and the Points
    /// getter rebuilds it on first use.
    /// </summary>
    [NonSerialized]
    private Point3D[] points;

    /// <summary>
    /// Vertex i sits at the corner radius, i steps of AngleIncrement from DirX toward DirY, so
    /// vertex 0 lies on DirX. For a hexagon with corner radius 1, vertex 1 is 0.5 along DirX and
    /// about 0.866 along DirY.
    /// </summary>
    Point3D[] Points
    {
      get
      {
        if (points == null)
        {
          this.points = new Point3D[this.numSides];
          for (int i = 0; i < this.numSides; i++)
          {
            this.points[i] = this.Origin + this.outerRadius * (Math.Cos(i * AngleIncrement) * this.DirX + Math.Sin(i * AngleIncrement) * this.DirY);
          }
        }
        return this.points;
      }
    }

    /// <summary>
    /// Parameter span of one side: π/2 for a square, so the four sides fill 0 to 2π in index order.
    /// </summary>
    private double AngleIncrement
    {
      get { return 2.0 * Math.PI / this.numSides; }
    }

    public Polygon() { }

    public Polygon(Point3D origin, Direction dirX, Direction dirY, double innerRadius, int numSides)
            : base(origin, dirX, dirY)
    {
      // The corner radius is innerRadius / cos(π/n); a square with inner radius 1 gets 1/cos(π/4),
      // about 1.414.
      this.outerRadius = innerRadius / Math.Cos(Math.PI / numSides);
      this.numSides = numSides;
    }

    public int NumSides
    {
        get { return numSides; }
    }

    /// <summary>
    /// Allocates a new array on every access; side i runs from vertex i to vertex i+1, and the
    /// modulo closes the last side back to vertex 0.
    /// </summary>
    public IList<LineSegment> Segments
    {
      get
      {
        LineSegment[] segments = new LineSegment[this.numSides];
        for (int i = 0; i < this.numSides; i++)
        {
          segments[i] = new LineSegment(this.Points[i], this.Points[(i + 1) % this.numSides]);
        }
        return segments;
      }
    }

    /// <summary>
    /// Recovers the side distance from the stored corner radius, undoing the constructor's
    /// division.
    /// </summary>
    public double InnerRadius
    {
      get { return outerRadius * Math.Cos(Math.PI / numSides); }
    }

    public double OuterRadius
    {
      get { return outerRadius; }
    }

    /// <summary>
    /// Radius is the inner radius, the value the constructor takes, so the copy keeps its size.
    /// </summary>
    public IPolygon Clone()
    {
      return new Polygon(this.Origin, this.DirX, this.DirY, this.Radius, this.NumSides);
    }

    IPolygon IPolygon.CreateTransformedCopy(Matrix trans)
    {
      return (IPolygon)CreateTransformedCopy(trans);
    }

    IPolygon IPolygon.Mirror(IPlane plane)
    {
      return (IPolygon)Mirror(plane);
    }

    /// <summary>
    /// Exposes the per-call LineSegment array as ITrimmedCurve items through
    /// Collections.ListConverter.
    /// </summary>
    IList<ITrimmedCurve> ICompositeCurve.Segments
    {
        get { return new Collections.ListConverter<LineSegment, ITrimmedCurve>(this.Segments); }
    }

    /// <summary>
    /// Builds one trimmed line per pair of consecutive polyline points; fewer than two points, as
    /// for an empty or zero-span interval, yields an empty list.
    /// </summary>
    public IList<ITrimmedCurve> GetTrimmedSegments(Interval interval)
    {
      Point3D[] polyline = GetPolyline(interval, new PolylineAccuracy(0));
      if (polyline.Length < 2)
      {
        return Collections.EmptyList<ITrimmedCurve>.Default;
      }

      ITrimmedCurve[] toReturn = new ITrimmedCurve[polyline.Length - 1];

      for (int i = 0; i < polyline.Length - 1; i++)
      {
        //get direction for trimmed segment
        Direction trimmedSegmentDir = (polyline[i+1] - polyline[i]).Direction;

        //get an existing endpoint for line creation
        Point3D trimmedSegmentOrigin = polyline[i];
        // Looks for a side parallel to this piece whose vertex j lies on the piece's line and
        // moves the line origin there, so the piece's parameters are measured on the full side's
        // line; with no match the origin stays at the piece's start.
        for (int j = 0; j < Points.Length; j++)
        {
          if((Points[(j + 1) % numSides] - Points[j]).Direction.IsParallelTo(trimmedSegmentDir))
          {
            if((Points[j] - trimmedSegmentOrigin).Direction.IsParallelTo(trimmedSegmentDir))
            {
              trimmedSegmentOrigin = Points[j];
              break;
            }
          }
        }

        //create line
        ILine line = new Line(trimmedSegmentOrigin, trimmedSegmentDir);

        //get param bounds for trimmed segment from line's perspective
        double startParam = line.ProjectPoint(polyline[i]).Param;
        double endParam = line.ProjectPoint(polyline[i + 1]).Param;

        //add create and add trimmed curve
        toReturn[i] = new TrimmedCurve(line, new OblaLio.Geometry.Interval(startParam, endParam));
      }
      return toReturn;
    }

    /// <summary>
    /// Returns null for fewer than two polyline points or an index at or past the side count.
    /// Polyline pieces that start on the chosen side's line and run parallel to it become intervals
    /// on that line; with none the whole side is returned, with an out-of-range fragmentIndex
    /// (negative included) all pieces are merged, otherwise the chosen piece is returned. Segments
    /// is rebuilt on every access here.
    /// </summary>
    public ITrimmedCurve GetTrimmedSegment(Interval interval, int untrimmedSegmentIndex, int fragmentIndex)
    {
      Point3D[] polyline = GetPolyline(interval, new PolylineAccuracy(0));
      if (polyline.Length < 2)
      {
        return null;
      }

      if (untrimmedSegmentIndex >= this.Segments.Count)
      {
        return null;
      }

      List<Interval> fragmentIntervals = new List<Interval>(2);
      ILine untrimmedSegmentLine = this.Segments[untrimmedSegmentIndex].Line;

      for (int i = 0; i < polyline.Length - 1; i++)
      {
        Direction trimmedSegmentDir = (polyline[i + 1] - polyline[i]).Direction;
        if (untrimmedSegmentLine.ContainsPoint(polyline[i])
          && trimmedSegmentDir.IsParallelTo(untrimmedSegmentLine.Direction))
        {
          double startParam = untrimmedSegmentLine.ProjectPoint(polyline[i]).Param;
          double endParam = untrimmedSegmentLine.ProjectPoint(polyline[i + 1]).Param;
          fragmentIntervals.Add(new Interval(startParam, endParam));
        }
      }

      if (fragmentIntervals.Count == 0)
      {
        return this.Segments[untrimmedSegmentIndex];
      }

      if (fragmentIndex < 0 || fragmentIndex >= fragmentIntervals.Count)
      {
        return TrimmedCurve.MergeCurves(untrimmedSegmentLine, fragmentIntervals);
      }

      return new TrimmedCurve(untrimmedSegmentLine, fragmentIntervals[fragmentIndex]);
    }

    /// <summary>
    /// Side count and DirX come from this polygon, so GetPolygons only takes the radius from the
    /// pieces.
    /// </summary>
    public ICollection<ITrimmedCurve> ReconstructFromSegments(ICollection<ITrimmedCurve> segments)
    {
      return GetPolygons(this.Frame, this.NumSides, segments);
    }

    ICurve ICurve.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Exact hits come first: a vertex maps to i·AngleIncrement, and a point on side i past vertex
    /// i but not past vertex i+1 maps to that step plus its fraction of the side. For a square, a
    /// point a quarter along side 2 gives (2 + 0.25)·π/2. Any other point falls through to the
    /// nearest side.
    /// </summary>
    public ICurveEvaluation ProjectPoint(Point3D point)
    {
      //Tests points that are on the edges or vertices
      for (int i = 0; i < this.Points.Length; ++i)
      {
        if (point == this.Points[i])
        {
          return this.Evaluate(i * AngleIncrement);
        }

        Vector pointInterpret = point - this.Points[i]; 
        Vector vecAlongSegment = Points[(i + 1) % this.numSides] - this.Points[i];
        // Parallel to the side, forward from vertex i, no longer than the side, and not the next
        // vertex, which the next iteration catches as a vertex hit.
        if (pointInterpret.Direction.IsParallelTo(vecAlongSegment.Direction)
              && Vector.Dot(pointInterpret, vecAlongSegment.Direction) > 0
              && !Accuracy.LengthIsPositive(pointInterpret.Magnitude - vecAlongSegment.Magnitude)
              && point != this.Points[(i + 1) % this.numSides])
        {
          double returnParam = pointInterpret.Magnitude / vecAlongSegment.Magnitude;
          double offSet = i * AngleIncrement;
          return this.Evaluate(returnParam * AngleIncrement + offSet);
        }
      }

      double param = 0.0;
      double min = double.PositiveInfinity;
      int whichSegment = 0;

      IList<LineSegment> segments = this.Segments;
      for (int i = 0; i < segments.Count; ++i)
      {
        ICurveEvaluation temp = segments[i].ProjectPoint(point);
        if ((temp.Point - point).Magnitude < min)
        {
          param = temp.Param;
          whichSegment = i;
          min = (temp.Point - point).Magnitude;
        }
      }

      // Treats the segment parameter as a distance from the side's start, so dividing by the side
      // length gives the fraction that is mapped into that side's parameter step.
      double perimRatio = param / segments[whichSegment].Length;
      return this.Evaluate(perimRatio * AngleIncrement + whichSegment * AngleIncrement);
    }

    public override ICurve CreateTransformedCopy(Matrix trans)
    {
      return new Polygon(trans * this.Origin, trans * this.DirX, trans * this.DirY, trans * this.Radius, this.NumSides);
    }

    public override ICurve Mirror(IPlane plane)
    {
      // Mirrors the origin and both axes; radius and side count are unchanged.
      return new Polygon(this.Origin.Mirror(plane), this.DirX.Mirror(plane), this.DirY.Mirror(plane), this.Radius, this.NumSides);
    }

    /// <summary>
    /// A uniform scale goes through CreateTransformedCopy. Otherwise the stretch along DirX and
    /// DirY is measured against the scale's axes and averaged into one radius factor, axes are kept
    /// and only the origin is scaled. With scale (2, 1, 1) on a frame matching DirX and DirY, the
    /// factors are 2 and 1, so the radius grows by 1.5.
    /// </summary>
    public ICurve CreateScaledCopy(NonUniformScale scale)
    {
      Matrix m;
      if (scale.TryGetUniformScale(out m))
        return CreateTransformedCopy(m);

      double dirXLength = Vector.Dot(scale.Frame.DirX, this.DirX) * scale.Scale.X
                         + Vector.Dot(scale.Frame.DirY, this.DirX) * scale.Scale.Y
                         + Vector.Dot(scale.Frame.DirZ, this.DirX) * scale.Scale.Z;

      double dirYLength = Vector.Dot(scale.Frame.DirX, this.DirY) * scale.Scale.X
                         + Vector.Dot(scale.Frame.DirY, this.DirY) * scale.Scale.Y
                         + Vector.Dot(scale.Frame.DirZ, this.DirY) * scale.Scale.Z;


      double mag = (Math.Abs(dirXLength) + Math.Abs(dirYLength)) / 2;

      return new Polygon(scale * Origin, this.DirX, this.DirY, mag * Radius, NumSides);
    }

    /// <summary>
    /// PolygonEvaluation gets its point and tangent through the out-parameter Evaluate below.
    /// </summary>
    public ICurveEvaluation Evaluate(double t)
    {
      return new PolygonEvaluation(this, t);
    }

    /// <summary>
    /// Sums the chords of the interval's polyline, which equals the length because every piece is
    /// straight; fewer than two points gives 0.
    /// </summary>
    public double GetLength(Interval interval)
    {
      Point3D[] polyline = GetPolyline(interval, new PolylineAccuracy(0));
      if (polyline.Length < 2)
        return 0.0;

      double length = 0;
      for (int i = 1; i < polyline.Length; i++)
      {
        length += (polyline[i] - polyline[i - 1]).Magnitude;
      }
      return length;
    }

    /// <summary>
    /// Uses the side length 2·R·sin(π/n) for corner radius R and maps length linearly to parameter
    /// steps, always reporting success. For a hexagon with corner radius 1 the side is 1, so length
    /// 1 advances the parameter by π/3.
    /// </summary>
    public bool TryGetLengthParam(double startParam, double length, out double endParam)
    {
      double sideLength = Math.Sin(AngleIncrement / 2) * this.outerRadius * 2;
      endParam = startParam + ((length / sideLength) * AngleIncrement);
      return true;
    }

    public Box GetBoundingBox(Interval interval)
    {
      return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval);
    }

    public Box GetBoundingBox(Interval interval, Matrix transform)
    {
      return TrimmedCurve.DefaultCurveGetBoundingBox(this, interval, transform);
    }

    /// <summary>
    /// An empty interval gives no points and a zero span gives one evaluated point. A negative
    /// interval is reversed first, and a full turn gives every vertex with vertex 0 repeated to
    /// close the loop.
    /// </summary>
    public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      if (interval.IsEmpty)
      {
        return new Point3D[0];
      }
      else if (interval.IsZero)
      {
        return new Point3D[] { this.Evaluate(interval.Start).Point };
      }

      if (interval.IsNegative(Accuracy.AngleAccuracy))
      {
        interval = interval.Reverse;
      }

      if (Accuracy.EqualAngles(interval.Span, 2 * Math.PI))
      {
        Point3D[] result = new Point3D[this.numSides + 1];
        this.Points.CopyTo(result, 0);
        result[this.numSides] = result[0];
        return result;
      }
      else
      {
        // Starts from all vertices in index order, then walks the indices, dropping those outside
        // the interval and reordering those inside so the list runs in interval order.
        List<Point3D> points = new List<Point3D>(this.Points);
        int index = 0;
        int removalIndex = 0;
        bool insideFirst = true;
        bool zeroCrossed = false;
        // startAngle is vertex 0's angle taken relative to interval.Start; a vertex inside the
        // interval at its own angle but not at startAngle plus its angle is not part of the run
        // continuing from vertex 0.
        double startAngle = AngleHelper.ClampMin(0.0, interval.Start);
        for (; index < this.numSides; index++)
        {
          double currentAngle = AngleIncrement * index;
          double currentModAngle = AngleHelper.ClampMin(currentAngle, interval.Start);

          if (interval.Contains(currentModAngle) && !interval.Contains(startAngle + currentAngle))
            insideFirst = false;

          if (interval.Contains(currentModAngle))
          {
            // While the vertices from 0 onward stay inside as one run, each is moved to the back,
            // because the interval reaches them only after the vertices that follow.
            if (insideFirst)
            {
              Point3D temp = points[removalIndex];
              points.Add(temp);
              points.RemoveAt(removalIndex);
            }
            else
            {
              // With vertex 0 inside, an inside vertex after an outside one starts the interval's
              // leading vertices, which already sit ahead of the moved ones, so the walk stops.
              if (!zeroCrossed)
                break;

              removalIndex++;
            }
          }
          else
          {
            // zeroCrossed marks that vertex 0 is outside, so later inside vertices are kept in
            // place and removalIndex steps past them.
            insideFirst = false;
            points.RemoveAt(removalIndex);
            if (index == 0)
              zeroCrossed = true;
          }
        }

        // The infinities stand for no kept vertex, which forces both interval end points to be
        // added, so an interval within one side yields just its two end points.
        double startTrueAngle = Double.PositiveInfinity;
        double endTrueAngle = Double.NegativeInfinity;

        if (points.Count > 0)
        {
          // Reads the field directly; it is already filled because Points was read above.
          for (int i = 0; i < this.points.Length; i++)
          {
            if (this.points[i] == points[0])
            {
              startTrueAngle = AngleHelper.ClampMin(AngleIncrement * i, interval.Start);
            }
            if (this.points[i] == points[points.Count - 1])
            {
              endTrueAngle = AngleHelper.ClampMin(AngleIncrement * i, interval.Start);
            }
          }
        }

        // End points are added only where the interval starts before the first kept vertex or ends
        // after the last; if an end coincides with a vertex nothing is added.
        if (Accuracy.AngleIsPositive(startTrueAngle - interval.Start))
        {
          points.Insert(0, this.Evaluate(interval.Start).Point);
        }

        if (Accuracy.AngleIsNegative(endTrueAngle - interval.End))
        {
          points.Add(this.Evaluate(interval.End).Point);
        }

 
        Point3D[] result = new Point3D[points.Count];
        points.CopyTo(result, 0);
        return result;
      }
    }

    /// <summary>
    /// Returns the GetPolyline array, so the whole polyline is computed before enumeration.
    /// </summary>
    public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      return this.GetPolyline(interval, accuracy);
    }

    public IParameterization Parameterization
    {
      get { return Circle.CircleParameterization; }
    }

    /// <summary>
    /// Reports failure through TryGetHelper.Failed; evaluations report zero curvature everywhere.
    /// </summary>
    public bool TryFindMaximumCurvature(out double param)
    {
      return TryGetHelper.Failed(out param);
    }

    /// <summary>
    /// Negating DirY reverses the direction of travel. The radius passed here is the inner radius,
    /// matching what the constructor expects.
    /// </summary>
    public ICurve Reverse
    {
      // Vertex i of the copy is vertex i reflected across DirX, so vertex 0 stays in place.
      get { return new Polygon(this.Origin, this.DirX, -this.DirY, this.Radius, this.numSides); }
    }

    /// <summary>
    /// Handles only a polygon edge-on to the plane, where the projection collapses onto the line
    /// through the projected origin along the cross product of the two normals. The extreme
    /// projected end points of the interval's pieces give a point curve if they coincide, otherwise
    /// a line segment. No pieces returns true with a null curve, any other orientation returns
    /// false.
    /// </summary>
    public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
    {
      curve = null;
      if (this.DirZ.IsPerpendicularTo(plane.DirZ))
      {
        //Line onto which everything is projected
        Line reducedLine = new Line(plane.ProjectPoint(this.Origin).Point, Vector.Cross(plane.DirZ, this.DirZ).Direction);
        List<double> points = new List<double>();

        IList<ITrimmedCurve> curves = this.GetTrimmedSegments(interval);
        foreach (ITrimmedCurve toProject in curves)
        {
          points.Add(reducedLine.ProjectPoint(toProject.StartPoint).Param);
          points.Add(reducedLine.ProjectPoint(toProject.EndPoint).Param);
        }

        if (points.Count == 0)
        {
          return true;
        }
        points.Sort();

        Point3D startPoint = reducedLine.Evaluate(points[0]).Point;
        Point3D endPoint = reducedLine.Evaluate(points[points.Count - 1]).Point;
        if (startPoint == endPoint)
        {
          //If it's a point, just create a point
          curve = TrimmedCurve.Create(new PointGeometryCurve(startPoint));
        }
        else
        {
          curve = new LineSegment(startPoint, endPoint);
        }
        return true;
      }
      return false;
    }

    public bool TryFindMaximumCurvature(Interval interval, out double param)
    {
      return TryGetHelper.Failed(out param);
    }

    /// <summary>
    /// The same object gives Equal and null gives DifferentType; origin, radius, side count, normal
    /// and plane must then match. DirX may also differ by a whole number of vertex steps and trace
    /// the same outline: a hexagon rotated by 2π/3 gives div 2, so SameForm, or OppositeForm if the
    /// normals differ.
    /// </summary>
    public GeometryComparison CompareTo(IPolygon otherPolygon)
    {
      if (this == otherPolygon)
      {
        return GeometryComparison.Equal;
      }
      if (otherPolygon == null)
      {
        return GeometryComparison.DifferentType;
      }

      // Check origin first as it is the cheapest check
      if (this.Origin != otherPolygon.Origin)
      {
        return GeometryComparison.DifferentForm;
      }

      // Check the radius
      if (!Accuracy.EqualLengths(this.Radius, otherPolygon.Radius) || this.numSides != otherPolygon.NumSides)
      {
        return GeometryComparison.DifferentForm;
      }

      Direction toCmpDir = this.DirZ;
      Point3D toCmpP = this.Origin;

      if (!toCmpDir.IsParallelTo(otherPolygon.DirZ))
      {
        return GeometryComparison.DifferentForm;
      }

      if (!Accuracy.EqualLengths(Vector.Dot(toCmpDir, toCmpP - otherPolygon.Origin), 0))
      {
        return GeometryComparison.DifferentForm;
      }
      if (this.Origin != otherPolygon.Origin)
      {
        return GeometryComparison.DifferentForm;
      }

      bool sameDirs = toCmpDir == otherPolygon.DirZ;

      if (this.DirX == otherPolygon.DirX)
      {
        if (sameDirs)
        {
          return GeometryComparison.Equal;
        }
        else
        {
          return GeometryComparison.OppositeForm;
        }
      }

      // Acos yields the unsigned angle between the two DirX axes, from 0 to π.
      double div = Math.Acos(Vector.Dot(this.DirX, otherPolygon.DirX)) / (AngleIncrement);
      if (Accuracy.AngleIsZero(div - Math.Round(div)))
      {
        if (!sameDirs)
          return GeometryComparison.OppositeForm;
        else
          return GeometryComparison.SameForm;
      }
      else
      {
        return GeometryComparison.DifferentForm;
      }
    }

    /// <summary>
    /// A non-polygon becomes null through the as cast and so compares as DifferentType.
    /// </summary>
    public sealed override GeometryComparison CompareTo(IGeometry other)
    {
      return CompareTo(other as IPolygon);
    }

    public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
    {
      if (otherGeom == null)
      {
        return GeometryComparison.DifferentType;
      }

      return this.CompareTo(otherGeom.GetGeometry<IPolygon>());
    }

    public IPlane Plane
    {
      get { return new Plane(this.Origin, this.DirX, this.DirY); }
    }

    public Direction Direction
    {
      get { return this.DirZ; }
    }

    public ILine Axis
    {
      get { return new Line(this.Origin, this.DirZ); }
    }

    public double Radius
    {
      get { return this.InnerRadius; }
    }

    ICurve IHasCurve.Curve
    {
      get { return this; }
    }

    TCurve IHasCurve.GetCurve<TCurve>()
    {
      return this as TCurve;
    }

    /// <summary>
    /// Given a parameter, spits out a point and a tangent vector
    /// </summary>
    /// <param name="param">The parameter that encodes the point</param>
    /// <param name="point">The resultant point</param>
    /// <param name="tangent">The tangent at the point</param>
    public void Evaluate(double param, out Point3D point, out Direction tangent)
    {
      // The tangent is the direction of the side the parameter falls on, so at a vertex it is the
      // side starting there. For a square, param 3π/4 is side 1 at proportion 0.5, the midpoint
      // from vertex 1 to vertex 2.
      int index = this.GetSubCurveIndex(param);
      double proportion = this.GetProportion(index, param);
      Point3D result = SegmentEvalProportion(index, proportion);
      Direction localTangent = (this.Points[(index + 1) % this.numSides] - this.Points[index]).Direction;
      point = result;
      tangent = localTangent;
    }

    /// <summary>
    /// Parameter in side steps minus the side number, after AngleHelper.ClampMin against 0.
    /// </summary>
    double GetProportion(int index, double ngonParam)
    {
      ngonParam = AngleHelper.ClampMin(ngonParam, 0);
      return ngonParam / this.AngleIncrement - index;
    }

    int GetSubCurveIndex(double ngonParam)
    {
      ngonParam = AngleHelper.ClampMin(ngonParam, 0);
      // The modulo wraps a step count equal to the side count back to side 0.
      return (int)Math.Floor(ngonParam / this.AngleIncrement) % this.numSides;
    }

    Point3D SegmentEvalProportion(int index, double segmentProportion)
    {
      return this.Points[index] + segmentProportion * (this.Points[(index + 1) % this.numSides] - this.Points[index]);
    }

    /// <summary>
    /// Forwards to the overload without modelerBehavior.
    /// </summary>
    public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      return this.TryGetExtremePoint(interval, dir1, dir2, dir3, out extremePoint);
    }

    /// <summary>
    /// Ranks the polyline points along dir1 and keeps each one within length tolerance of the
    /// largest projection. One survivor is the answer, and several are narrowed by dir2 and then
    /// dir3. A tie after all three, or no points, returns false with extremePoint at
    /// Point3D.Origin.
    /// </summary>
    public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
      extremePoint = Point3D.Origin;
      
      List<Point3D> points = new List<Point3D>(this.GetPolyline(interval, new PolylineAccuracy(0)));
      foreach (Direction dir in Collections.Walk.Over(dir1, dir2, dir3))
      {
        Line line = new Line(this.Origin, dir);
        Dictionary<double, Point3D> pointsByParameter = new Dictionary<double, Point3D>();
        double maxParameter = Double.NegativeInfinity;
        foreach (Point3D point in points)
        {
          double pointParameter = line.ProjectPoint(point).Param;
          if (Accuracy.LengthIsPositive(pointParameter - maxParameter))
          {
            maxParameter = pointParameter;
          }

          // Keyed by exact parameter, so identical projections collapse to one entry, such as the
          // repeated closing vertex of a full turn.
          pointsByParameter[pointParameter] = point;
        }

        List<Point3D> closePoints = new List<Point3D>();
        foreach (KeyValuePair<double, Point3D> pair in pointsByParameter)
        {
          if (!Accuracy.LengthIsNegative(pair.Key - maxParameter))
          {
            closePoints.Add(pair.Value);
          }
        }

        if (closePoints.Count == 0)
        {
          return false;
        }
        else if (closePoints.Count == 1)
        {
          extremePoint = closePoints[0];
          return true;
        }

        points = closePoints;
      }
      return false;
    }

    /// <summary>
    /// Polar angle of the point in the frame's X/Y axes, from Atan2 and normalised by
    /// AngleHelper.ClampMin against 0; used to sort the nodes.
    /// </summary>
    static double GetPointAngle(IFrame frame, Point3D point)
    {
      Vector offset = point - frame.Origin;
      return AngleHelper.ClampMin(Math.Atan2(Vector.Dot(offset, frame.DirY), Vector.Dot(offset, frame.DirX)), 0);
    }

    /// <summary>
    /// Accepts lines in the frame's plane at one common distance from the origin and passes every
    /// other curve through unchanged. Each accepted line adds two end nodes, flagged by which side
    /// of the node in counterclockwise order it covers. numSides = -1 asks for side count and DirX
    /// to be inferred, and if that fails the input collection itself is returned. Otherwise the
    /// result adds one trimmed span of the rebuilt polygon per covered run, or the whole polygon
    /// when the runs close the loop.
    /// </summary>
    public static ICollection<ITrimmedCurve> GetPolygons(IFrame frame, int numSides, ICollection<ITrimmedCurve> curves)
    {
      List<ITrimmedCurve> toReturn = new List<ITrimmedCurve>();
      double radius = -1;
      IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
      List<PlineNode> nodes = new List<PlineNode>();

      //first pass: get nodes and outliers
      foreach (ITrimmedCurve curve in curves)
      {
        if (!curve.IsGeometry<ILine>())
        {
          toReturn.Add(curve);
          continue;
        }
        //get rid of curves not on plane
        if (!plane.ContainsPoint(curve.StartPoint) || !plane.ContainsPoint(curve.EndPoint))
        {
          toReturn.Add(curve);
          continue;
        }

        double currentRadius = (curve.ProjectPointToCurve(frame.Origin).Point - frame.Origin).Magnitude;

        // The first piece with nonzero distance sets the radius; a piece through the origin before
        // that, or any later piece at another distance, is passed through.
        if (Accuracy.EqualDoubles(radius, -1) && !Accuracy.LengthIsZero(currentRadius))
        {
          radius = currentRadius;
        }

        else if (!Accuracy.EqualDoubles(currentRadius, radius))
        {
          toReturn.Add(curve);
          continue;
        }

        double startAngle = GetPointAngle(frame, curve.StartPoint);
        double endAngle = GetPointAngle(frame, curve.EndPoint);

        Direction startDir = (curve.StartPoint - frame.Origin).Direction;
        Direction endDir = (curve.EndPoint - frame.Origin).Direction;
        // A negative signed angle from start to end about frame Z means the line runs clockwise,
        // which swaps the before and after flags on its nodes.
        bool reverseCurve = (Math.Atan2(Vector.Dot(endDir, Vector.Cross(frame.DirZ, startDir)), Vector.Dot(endDir, startDir)) < 0);

        nodes.Add(new PlineNode(curve.StartPoint, startAngle, reverseCurve, !reverseCurve));
        nodes.Add(new PlineNode(curve.EndPoint, endAngle, !reverseCurve, reverseCurve));
      }
      // Nodes come in pairs, so fewer than two means no line was accepted and every input curve is
      // already in toReturn.
      if (nodes.Count < 2)
      {
        return toReturn;
      }

      //Direction that represents dirX of polygon (if it has one
      Direction dirX = Direction.Zero;

      //sort nodes, and combine redundant
      nodes.Sort();
      // Sorted by angle, neighbours at the same point (last with first included) are merged with
      // |, so a shared corner becomes one node covered on both sides.
      for (int i = 0; i < nodes.Count; )
      {
        int nextPoint = (i + 1) % nodes.Count;
        if (nodes[i].Point == nodes[nextPoint].Point)
        {
          nodes[i] |= nodes[nextPoint];
          nodes.RemoveAt(nextPoint);
        }
        else
        {
          i++;
        }
      }

      //determine exit node
      bool zeroCrossed = false;
      int exitNode = 0;
      // Walks backward from node 0 while coverage continues before the node, stopping at the node
      // that opens a run; returning to node 0 means coverage never breaks, marked by zeroCrossed.
      while (nodes[exitNode].Before)
      {
        if (exitNode == 0)
        {
          exitNode = nodes.Count - 1;
        }
        else
        {
          exitNode--;
        }

        if (exitNode == 0)
        {
          zeroCrossed = true;
          break;
        }
      }

      if (numSides != -1)
      {
        dirX = frame.DirX;
      }
      else
      {
        //determine number of sides, dirX

        foreach (int i in Collections.Walk.CircularList(exitNode, nodes.Count))
        {
          //if it's not an exit split
          if (nodes[i].Before && nodes[i].After)
          {
            // For a node covered on both sides, the angle between the vectors to its neighbours is
            // the interior angle, and a regular n-gon's π(1 − 2/n) gives n = 2/(1 − angle/π); a
            // hexagon corner of 2π/3 gives 6. Nodes at angle π lie along a side and are skipped.
            PlineNode prevNode = nodes[(i + nodes.Count - 1) % nodes.Count];
            PlineNode nextNode = nodes[(i + 1) % nodes.Count];

            Direction inDir = (nodes[i].Point - prevNode.Point).Direction;
            Direction outDir = (nodes[i].Point - nextNode.Point).Direction;

            double angle = AngleHelper.Acos(Vector.Dot(inDir, outDir));

            if (!Accuracy.EqualAngles(angle, Math.PI))
            {
              int mySides = (int)Math.Round(2.0 / (1.0 - (angle / Math.PI)));

              if (numSides == -1)
              {
                numSides = mySides;
              }
              else if (mySides != numSides)
              {
                numSides = -1;
                break;
              }

              Direction nodeDirection = (nodes[i].Point - frame.Origin).Direction;

              // The first corner fixes DirX: frame.DirX is kept if the corner is a whole number of
              // vertex steps from it (for a hexagon, 2π/3 is 2 steps), else the corner direction
              // is used. Later corners must also be whole steps away.
              if (dirX.IsZero)
              {
                angle = AngleHelper.Acos(Vector.Dot(frame.DirX, nodeDirection));
                double angleIncrement = angle * numSides / (2 * Math.PI);

                if (Accuracy.EqualDoubles(angleIncrement, Math.Round(angleIncrement)))
                {
                  dirX = frame.DirX;
                }
                else
                {
                  dirX = nodeDirection;
                }
              }
              else
              {
                angle = AngleHelper.Acos(Vector.Dot(dirX, nodeDirection));
                double angleIncrement = angle * numSides / (2 * Math.PI);
                if (!Accuracy.EqualAngles(angleIncrement, Math.Round(angleIncrement)))
                {
                  numSides = -1;
                  break;
                }
              } // if/else of dirX set
            }
          }
        } //foreach
        if (numSides == -1 || dirX.IsZero)
        {
          return curves;
        }
      }//if/else 

      //Finalize reconstructed Polygon
      frame = new Frame(frame.Origin, dirX, Vector.Cross(frame.DirZ, dirX).Direction);
      // radius is the side distance measured above, matching the constructor's inner radius.
      IPolygon reconstructed = new Polygon(frame.Origin, frame.DirX, frame.DirY, radius, numSides);

      //Create trimmed sections of full polygon
      if (zeroCrossed)
      {
        //whole polygon was covered
        toReturn.Add(TrimmedCurve.Create(reconstructed));
      }
      else
      {
        //re-trim the segments with respect to the reconstructed polygon
        List<Interval> trimmedSegIntervals = new List<Interval>();

        // From the exit node, a node with no coverage before it opens an interval at its parameter
        // on the rebuilt polygon, and a covered-before node stretches the open interval to its
        // parameter. ClampMin keeps the new end at or past the old one when a run passes parameter
        // 0.
        foreach (int i in Collections.Walk.CircularList(exitNode, nodes.Count))
        {
          double param = reconstructed.ProjectPoint(nodes[i].Point).Param;

          if (nodes[i].Before)
          {
            if (trimmedSegIntervals.Count != 0)
            {
              //this node caps the previous interval. make it do so
              trimmedSegIntervals[trimmedSegIntervals.Count - 1] = Interval.Include(trimmedSegIntervals[trimmedSegIntervals.Count - 1], AngleHelper.ClampMin(param, trimmedSegIntervals[trimmedSegIntervals.Count - 1].End));
            }
          }
          else
          {
            trimmedSegIntervals.Add(new Interval(param));
          }
        }

        foreach (Interval interval in trimmedSegIntervals)
        {
          toReturn.Add(new TrimmedCurve(reconstructed.Clone(), interval));
        }
      }

      return toReturn;
    }

    /// <summary>
    /// End point with its polar angle and flags for line coverage just before and just after it in
    /// angle order; nodes sort by Angle.
    /// </summary>
    struct PlineNode : IComparable<PlineNode>
    {
      public Point3D Point;
      public double Angle;
      public bool Before;
      public bool After;

      public PlineNode(Point3D point, double angle, bool before, bool after)
      {
        this.Point = point;
        this.Angle = angle;
        this.Before = before;
        this.After = after;
      }

      public int CompareTo(PlineNode other)
      {
        return this.Angle.CompareTo(other.Angle);
      }

      /// <summary>
      /// Keeps a's angle and ORs the coverage flags; nodes at different points throw
      /// ArgumentException.
      /// </summary>
      public static PlineNode operator |(PlineNode a, PlineNode b)
      {
        if (a.Point != b.Point)
          throw new ArgumentException();

        return new PlineNode(a.Point, a.Angle, a.Before || b.Before, a.After || b.After);
      }
    }


  }
}
