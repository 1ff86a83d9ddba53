using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using CurveEvaluation = OblaLio.Api.V23.Geometry.CurveEvaluation;
using Interval = OblaLio.Api.V23.Geometry.Interval;

namespace OblaLio.Api.V23.Modeler
{
  public class Edge : Topology, ITrimmedCurve, IHasSeparationData
  {
    [ExtensionAttribute(typeof(OblaLio.Modeler.IEdge))]
    internal class Creator : WrapperCreator<object, Base>
    {
      /// <summary>
      /// The registered creator builds an Edge for any raw edge being wrapped, so Wrap returns this
      /// type for edge subjects.
      /// </summary>
      public override Base CreateWrapper(object subject) { return new Edge((OblaLio.Modeler.IEdge)subject); }
    }

    internal Edge(OblaLio.Modeler.IEdge subject) : base(subject) { }

    #region Wrapping

    internal new OblaLio.Modeler.IEdge RawSubject { get { return (OblaLio.Modeler.IEdge)base.RawSubject; } }

    /// <summary>
    /// Reading Subject goes through Unwrap with the name "this", so a wrapper with no valid subject
    /// fails as an argument error at every member.
    /// </summary>
    private OblaLio.Modeler.IEdge Subject { get { return Unwrap("this", this); } }

    /// <summary>
    /// Wrapping goes through the topology-level Wrap and casts the result, relying on the creator
    /// above to produce an Edge.
    /// </summary>
    internal static new Edge Wrap(OblaLio.Modeler.IEdge subject) { return (Edge)Wrap((OblaLio.Modeler.ITopology)subject); }

    internal static ICollection<Edge> Wrap(ICollection<OblaLio.Modeler.IEdge> subjects) { return CollectionHelper.ToArray(subjects, Wrap); }

    /// <summary>
    /// The list is handed over as a collection; the result is a fresh array, not a view of the
    /// input list.
    /// </summary>
    internal static IList<Edge> Wrap(IList<OblaLio.Modeler.IEdge> subjects) { return CollectionHelper.ToArray((ICollection<OblaLio.Modeler.IEdge>)subjects, Wrap); }

    internal static new OblaLio.Modeler.IEdge Unwrap(string argName, Edge wrapper) { return (OblaLio.Modeler.IEdge)Topology.Unwrap(argName, wrapper); }

    internal static ICollection<OblaLio.Modeler.IEdge> Unwrap(string argName, ICollection<Edge> wrappers) { return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper)); }

    /// <summary>
    /// Each element is unwrapped under the same argument name, so an error names the collection
    /// rather than an index.
    /// </summary>
    internal static IList<OblaLio.Modeler.IEdge> Unwrap(string argName, IList<Edge> wrappers) { return CollectionHelper.ToArray((ICollection<Edge>)wrappers, wrapper => Unwrap(argName, wrapper)); }

    #endregion

    /// <summary>
    /// Returns whether the curve is smooth at the vertices.
    /// </summary>
    public bool IsSmooth { get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsSmooth); } }
    /// <summary>
    /// Returns whether the edge is concave. Edges on non-manifold bodies or between threads always return false.
    /// </summary>
    public bool IsConcave { get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsConcave); } }

    /// <summary>
    /// Returns the faces owning this edge.
    /// </summary>
    public ICollection<Face> Faces { get { return RemoteObject.Result<ICollection<Face>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Face.Wrap(Subject.Faces)); } }
    /// <summary>
    /// Returns the fins referencing this edge.
    /// </summary>
    public ICollection<Fin> Fins { get { return RemoteObject.Result<ICollection<Fin>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Fin.Wrap(Subject.Fins)); } }
    /// <summary>
    /// Returns the start vertex for the edge direction. If the edge is closed, returns either EndVertex, or a random vertex if this part is separate body, or single edge sheet body.
    /// </summary>
    public Vertex StartVertex { get { return RemoteObject.Result<Vertex>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Vertex.Wrap(Subject.Start)); } }
    /// <summary>
    /// Returns the end vertex for the edge direction. This vertex is the same instance as the StartVertex returns for next edge in two-edge fin loop.<br/>
    /// If the edge is closed, returns either StartVertex, or a random vertex if this part is separate body, or single edge sheet body.
    /// </summary>
    public Vertex EndVertex { get { return RemoteObject.Result<Vertex>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Vertex.Wrap(Subject.End)); } }

    /// <summary>
    /// Returns the shell owning this edge, or null if the owner body does not contain the edge among shell faces.
    /// </summary>
    public Shell Shell
    {
      get
      {
        return RemoteObject.Result<Shell>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // An edge with no faces (for example a wire edge) has no shell, so null is returned
          // before any body lookup.
          var faces = Subject.Faces;
          if (faces.Count == 0)
            return null;

          // A shell is found through any one owning face, since every face of the edge belongs to
          // the same body; the first face is used as the probe.
          var face = CollectionHelper.GetFirstMember(faces);
          // The cast assumes the face's body exposes shells; a body of another kind throws
          // InvalidCastException here instead of returning null.
          var body = (OblaLio.Modeler.IBodyWithFacesInternal)face.Body;
          // Only the shell containing the probe face is returned; if no shell lists that face, the
          // loop ends and null follows.
          foreach (var shell in body.Shells)
          {
            if (shell.Faces.Contains(face))
              return OblaLio.Api.V23.Modeler.Shell.Wrap(shell);
          }

          return null;
        });
      }
    }

    /// <summary>
    /// Returns an attainable precision value in length units. <br/>
    /// Returns 0 if the precision is less than the linear resolution.
    /// </summary>
    public double Precision
    {
      get
      {
        return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
        {
          // Values below the linear resolution are reported as 0, so a precision of 1e-9 with a
          // resolution of 1e-8 returns 0.0 rather than a figure finer than the modeler can
          // resolve.
          double precision = Subject.Precision;
          return precision < Accuracy.LinearResolution ? 0.0 : precision;
        });
      }
    }

    /// <summary>
    /// Finds the nearest parameter value on the curve that can be projected for a given point.
    /// </summary>
    /// <param name="point">Point to be projected</param>
    /// <returns>Parameter corresponding to the closest possible projection</returns>
    public CurveEvaluation ProjectPoint(Point point) { return RemoteObject.Result<CurveEvaluation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new CurveEvaluation(((OblaLio.Geometry.IHasCurve)Subject).ProjectPoint(Point.Unwrap("point", point)))); }

    /// <summary>
    /// Gets the interval of parameter values for the curve. For a circular curve, Start is not necessarily less than End.<br/>
    /// Returns [0.0, 0.0] if the curve is degenerate.
    /// </summary>
    public Interval Bounds { get { return RemoteObject.Result<Interval>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Interval.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).Interval)); } }
    /// <summary>
    /// Gets the length of the curve.
    /// </summary>
    public double Length { get { return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Math.Abs(((OblaLio.Geometry.ITrimmedCurve)Subject).Length)); } }
    /// <summary>
    /// Gets the start point of the curve.
    /// </summary>
    public Point StartPoint { get { return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Point.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).StartPoint)); } }
    /// <summary>
    /// Gets the end point of the curve.
    /// </summary>
    public Point EndPoint { get { return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Point.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).EndPoint)); } }

    /// <summary>
    /// Returns intersections of the geometry with a curve.<br/>
    /// Currently doesn't return overlaps.
    /// </summary>
    /// <param name="segment">The curve.</param>
    /// <returns>Any intersection points.</returns>
    public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
    {
      Argument.ObjectIsNotNull("segment", segment);
      return RemoteObject.Result<ICollection<IntPoint<CurveEvaluation, CurveEvaluation>>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.IntersectCurve(Subject, TrimmedCurve.Unwrap("segment", segment)));
    }
    /// <summary>
    /// Returns the offset version of the curve, using the specified plane normal and oriented on the concave side.<br/>
    /// If the resultant curve is smooth, will return closed form curve.<br/>
    /// If not, will return a NURBS approximastion of the curve.<br/>
    /// Returns the original curve if it lies on the plane and distance is zero.<br/>
    /// Returns an empty collection if no result can be created.
    /// </summary>
    /// <param name="plane">The normal direction defines the projection direction, and the side of the original plane determines the offset (complement) direction.</param>
    /// <param name="distance">The offset magnitude.</param>
    /// <returns>Represents the mutiple curves result of the offset operation.</returns>
    public ICollection<ITrimmedCurve> Offset(Plane plane, double distance)
    {
      Argument.ObjectIsNotNull("plane", plane);
      return RemoteObject.Result<ICollection<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.Offset((OblaLio.Geometry.ITrimmedCurve)Subject, Plane.Unwrap("plane", plane), distance));
    }
    /// <summary>
    /// Offsets the specified trimmed curve on the specified reference plane through the specified helpPoint.<br/>
    /// If the curve is striaght line, the result curve will go through the helpPoint.<br/>
    /// If the curve smooth, will return closed form curve.<br/>
    /// If not, will return a NURBS approximastion of the curve.<br/>
    /// Returns the original curve if it lies on the plane and helpPoint lies on the original trimmed curve.<br/>
    /// Returns an empty collection if no result can be created.
    /// </summary>
    /// <param name="plane">Defines the direction of projection.</param>
    /// <param name="helpPoint">Point on curve.</param>
    /// <returns>Represents the mutiple curves result of the offset operation.</returns>
    public ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint)
    {
      Argument.ObjectIsNotNull("plane", plane);
      return RemoteObject.Result<ICollection<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.Offset((OblaLio.Geometry.ITrimmedCurve)Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param));
    }
    /// <summary>
    /// A chain version of Offset, which offsets a trimmed curve from a plane along with its connected curves.<br/>
    /// Return an empty collection if no result can be obtained.<br/>
    /// </summary>
    /// <param name="plane">Defines the direction of projection.</param>
    /// <param name="distance">The offset magnitude.</param>
    /// <param name="others">All the curves need to consider joint together with this, must agree on concavity at the junctions.<br/>Must be connected with this at one of they start/end at the junctions.<br/>Must be a fin collection with no closed loops or branch off (single input edge/curve will always return a single edge/curve).</param>
    /// <param name="cornerType">Specifies whether make a chamfer, a round or a sharp edge at those curve junctions with sharp angles.</param>
    /// <returns>Represents the mutiple curves result of the offset operation.</returns>
    public ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
    {
      Argument.ObjectIsNotNull("plane", plane);
      return RemoteObject.Result<ICollection<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.OffsetChain((OblaLio.Geometry.ITrimmedCurve)Subject, Plane.Unwrap("plane", plane), distance, TrimmedCurve.Unwrap("others", others), cornerType));
    }
    /// <summary>
    /// Offsets a curve and its connected curves from a plane which goes through specified curve param.<br/>
    /// Return an empty collection if no result can be obtained.<br/>
    /// </summary>
    /// <param name="plane">Defines the direction of projection.</param>
    /// <param name="helpPoint">Point on curve.</param>
    /// <param name="others">All the curves need to consider joint together with this, must agree on concavity at the junctions.<br/>Must be connected with this at one of they start/end at the junctions.<br/>Must be a fin collection with no closed loops or branch off (single input edge/curve will always return a single edge/curve).</param>
    /// <param name="cornerType">Specifies whether make a chamfer, a round or a sharp edge at those curve junctions with sharp angles.</param>
    /// <returns>Represents the mutiple curves result of the offset operation.</returns>
    public ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
    {
      Argument.ObjectIsNotNull("plane", plane);
      return RemoteObject.Result<ICollection<ITrimmedCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.OffsetChain((OblaLio.Geometry.ITrimmedCurve)Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param, TrimmedCurve.Unwrap("others", others), cornerType));
    }
    /// <summary>
    /// Approximate a chain of curves into a single curve based on method and the given tolerance.
    /// </summary>
    /// <param name="tolerance">Specified approximation tolerance for the result curve.</param>
    /// <param name="others">the primary curve must in the curve collection if not null.<br/>If the collection contains a single original curve, the method argument will be ignored.</param>
    /// <param name="method">default will apply FitMethod.TangentAverage</param>
    /// <returns>An empty collection if no result can be created.</returns>
    public IList<ITrimmedCurve> ApproximateChain(double tolerance, ICollection<ITrimmedCurve> others, FitMethod method)
    {
      // Tolerance must be a positive length; zero or negative values are rejected before any
      // remote call.
      Argument.LengthIsPositive("tolerance", tolerance);
      // ImmutableValue access is requested here instead of Read, so the result is treated as a
      // value not tied to the document's current state.
      return RemoteObject.Result<IList<ITrimmedCurve>>(RemoteObject.Access.ImmutableValue, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.ApproximateChain(Subject, tolerance, TrimmedCurve.Unwrap("others", others), method));
    }
    /// <summary>
    /// Split the primary curve on the cut curves and returns an instance of SplitCurveResult.<br/>
    /// </summary>
    /// <param name="param">The helper param on primary curve to identify which fragment we are intereted in.</param>
    /// <param name="cuts">The list of curves that will split the primary curve.</param>
    /// <returns>Represents the result of the split operation.</returns>
    public SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts)
    {
      // No argument checks happen here; param is passed unchanged as a parameter on this edge's
      // curve.
      return RemoteObject.Result<SelectFragmentResult>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.SelectFragment(Subject, param, TrimmedCurve.Unwrap("cuts", cuts)));
    }
    /// <summary>
    /// Returns a polyline response representing the geometry that can be used in GraphicsIn* objects. This resultant polyline may contain additional<br/>
    /// control points only required internally that are not actually part of the curve. This is simply for visualizing only.<br/>
    /// </summary>
    /// <param name="options">polyline options could be null (if options.Tolerance &lt; 0o, calculate Representation Chord Height tolerance calculation will be used)</param>
    /// <returns>a GraphicResponse that can be converted to a polyline</returns>
    public IList<Point> GetPolyline(PolylineOptions options)
    {
      // The options are converted to the internal form before the call; null options are passed
      // through to that conversion.
      return RemoteObject.Result<IList<Point>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => Point.Wrap((IList<OblaLio.Geometry.Point3D>)((OblaLio.Geometry.ITrimmedCurve)Subject).GetPolyline(PolylineOptionsHelper.ToInternal(options))));
    }
    /// <summary>
    /// Compares two trimmed curves to determine if they are geometrically identical within given tolerances.<br/>
    /// </summary>
    /// <param name="other">The other curve to compare with.</param>
    /// <returns>True - two curves are geometrically identical; False - two curves are not geometrically identical.</returns>
    public bool IsCoincident(ITrimmedCurve other)
    {
      Argument.ObjectIsNotNull("other", other);
      return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.IsCoincident(Subject, TrimmedCurve.Unwrap("other", other)));
    }
    /// <summary>
    /// Returns the projected version of the curve using the specified plane.
    /// </summary>
    /// <param name="plane">Defines the direction of projection.</param>
    /// <returns>Projected trimmed curve on the specified plane.</returns>
    public ITrimmedCurve ProjectToPlane(Plane plane)
    {
      Argument.ObjectIsNotNull("plane", plane);
      return RemoteObject.Result<ITrimmedCurve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
        () => TrimmedCurveHelper.ProjectToPlane(Subject, Plane.Unwrap("plane", plane)));
    }

    /// <summary>
    /// Returns underlying geometry.
    /// </summary>
    public Curve Geometry { get { return RemoteObject.Result<Curve>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Curve.Wrap(Subject.Curve)); } }

    /// <summary>
    /// Returns separation between this and other shapes.<br/>
    /// </summary>
    /// <param name="other">The other shape.</param>
    /// <returns>A valid Separation is always returned. Full search is performed.</returns>
    public Separation GetClosestSeparation(ITrimmedGeometry other)
    {
      // The wrapper itself, not the raw edge, is handed to the helper, which reads the geometry
      // through IHasSeparationData; other is passed without a null check.
      return RemoteObject.Result<Separation>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => TrimmedGeometryHelper.GetClosestSeparation(this, other));
    }

    #region IShape Members

    /// <summary>
    /// The explicit interface member forwards to the public Geometry property so both routes return
    /// the same wrapped curve.
    /// </summary>
    Geometry.Geometry IShape.Geometry { get { return Geometry; } }

    /// <summary>
    /// Casts a shape's geometry to a sepcific type, or returns null if the cast fails.
    /// </summary>
    /// <typeparam name="TFilter">Type to cast to (if possible).</typeparam>
    /// <returns>Cast geometry, or null.</returns>
    public TFilter GetGeometry<TFilter>()
      where TFilter : Geometry.Geometry
    {
      // The as cast yields null for a non-matching type instead of throwing.
      return Geometry as TFilter;
    }

    #endregion

    public bool IsReversed { get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsReversed); } }

    #region IBounded Members

    /// <summary>
    /// Calculates the box which is the bounding box to the geometry inside of the specified frame of space.
    /// </summary>
    /// <param name="trans">Matrix specifies the frame of space for the box (in modeling space coordinates).</param>
    /// <returns>Bounding box that is correct up to a rotation shearing component.</returns>
    public Box GetBoundingBox(Matrix trans)
    {
      // The default is the loose box built from extreme points, not the tight projection.
      return GetBoundingBox(trans, false);
    }

    /// <summary>
    /// Calculates the box which is the bounding box to the geometry inside of the specified frame of space.
    /// </summary>
    /// <param name="trans">Matrix specifies the frame of space for the box (in modeling space coordinates).</param>
    /// <param name="tight">If true, project points of geometry on each local axis and find out min/max point for box; otherwise,
    /// just rely on its extreme points.</param>
    /// <returns>Bounding box.</returns>
    public Box GetBoundingBox(Matrix trans, bool tight)
    {
      return RemoteObject.Result<Box>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight));
    }

    /// <summary>
    /// Queries point which is the extremity of the specified axis directions.
    /// </summary>
    /// <param name="dirA">First axis direction.</param>
    /// <param name="dirB">Second axis direction.</param>
    /// <param name="dirC">Third axis direction.</param>
    /// <returns>An extreme point of this shape, so that the dot product with axis direction is maximized.</returns>
    public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
    {
      // All three directions must be non-zero and pairwise perpendicular before the remote call;
      // each violation is reported under its own argument name.
      Argument.DirectionIsNotZero("dirA", dirA);
      Argument.DirectionIsNotZero("dirB", dirB);
      Argument.DirectionIsNotZero("dirC", dirC);
      Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
      Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
      Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);

      return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
      {
        OblaLio.Geometry.Point3D extremePoint;
        // When no extreme point can be found, the operation fails with an error rather than
        // returning a default point.
        if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC),
          out extremePoint))
          throw Error.OperationFailed;

        return Point.Wrap(extremePoint);
      });
    }

    #endregion

    #region ISpatial Members

    /// <summary>
    /// Projection through ISpatial returns a point, while the public ProjectPoint returns a curve
    /// evaluation; the two are separate paths.
    /// </summary>
    Point ISpatial.ProjectPoint(Point point) { return RemoteObject.Result<Point>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ProjectPoint(Subject, point)); }

    /// <summary>
    /// Tells whether the specified point is inside the infinite shape. If it lies on the surface then returns true.
    /// </summary>
    /// <param name="point">Point to check.</param>
    /// <returns></returns>
    public bool ContainsPoint(Point point) { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => SpatialHelper.ContainsPoint(Subject, point)); }

    #endregion

    #region IHasSeparationData Members
    TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
    {
      get
      {
        // The raw edge is exposed with the identity transform, since its data already lies in
        // modeling space.
        return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>()
        {
          Transform = OblaLio.Geometry.Matrix.Identity,
          Data = Subject
        };
      }
    }
    #endregion
  }
}
