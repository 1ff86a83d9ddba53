using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// An edge of a body: the topology along which faces meet.
	/// </summary>
	public class Edge : Topology, ITrimmedCurve, IHasSeparationData
	{
		#region  Creator class

		[Extension(typeof(OblaLio.Modeler.IEdge))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Edge((OblaLio.Modeler.IEdge)subject);
			}
		}

		#endregion

		internal Edge(OblaLio.Modeler.IEdge subject)
			: base(subject)
		{
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IEdge"/> object</summary>
		internal new OblaLio.Modeler.IEdge RawSubject
		{
			get { return (OblaLio.Modeler.IEdge)base.RawSubject; }
		}

		/// <summary>Wrapping goes through the shared Topology registry and the registered Creator.</summary>
		internal static new Edge Wrap(OblaLio.Modeler.IEdge subject)
		{
			return (Edge)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of edges; the result is a copy, not a live view.</summary>
		internal static ICollection<Edge> Wrap(ICollection<OblaLio.Modeler.IEdge> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IEdge subject) { return Wrap(subject); });
		}

		internal static new OblaLio.Modeler.IEdge Unwrap(string argName, Edge wrapper)
		{
			return (OblaLio.Modeler.IEdge)Topology.Unwrap(argName, wrapper);
		}

		/// <summary>Gets the wrapped edge through Unwrap, so a wrapper without a valid subject fails as an argument error named "this".</summary>
		private OblaLio.Modeler.IEdge Subject
		{
			get { return Unwrap("this", this); }
		}

		/// <summary>Gets whether the faces either side of the edge meet smoothly (tangent) along it.</summary>
		public bool IsSmooth
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsSmooth; }); }
		}

		#region ITrimmedCurve Members

		/// <summary>Gets the evaluation of the curve at the point closest to the given point.</summary>
		public CurveEvaluation ProjectPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return new CurveEvaluation(((OblaLio.Geometry.IHasCurve)Subject).ProjectPoint(Point.Unwrap("point", point))); });
		}

		/// <summary>Gets the parameter bounds of the edge on its curve.</summary>
		public Interval Bounds
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Interval.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).Interval); }); }
		}

		/// <summary>Gets the length of the edge; never negative.</summary>
		public double Length
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return System.Math.Abs(((OblaLio.Geometry.ITrimmedCurve)Subject).Length); }); }
		}

		/// <summary>Gets the start point of the edge.</summary>
		public Point StartPoint
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Point.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).StartPoint); }); }
		}

		/// <summary>Gets the end point of the edge.</summary>
		public Point EndPoint
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Point.Wrap(((OblaLio.Geometry.ITrimmedCurve)Subject).EndPoint); }); }
		}

		public ICollection<IntPoint<CurveEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
		{
			Argument.ObjectIsNotNull("segment", segment);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.IntersectCurve(Subject, TrimmedCurve.Unwrap("segment", segment)); });
		}

		public ICollection<ITrimmedCurve> Offset(Plane plane, double distance)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.Offset(Subject, Plane.Unwrap("plane", plane), distance); });
		}

		public ICollection<ITrimmedCurve> Offset(Plane plane, CurveParam helpPoint)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.Offset(Subject, Plane.Unwrap("plane", plane), Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param); });
		}

		public ICollection<ITrimmedCurve> OffsetChain(Plane plane, double distance, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.OffsetChain(Subject, Plane.Unwrap("plane", plane), distance, TrimmedCurve.Unwrap("others", others), cornerType); });
		}

		public ICollection<ITrimmedCurve> OffsetChain(Plane plane, CurveParam helpPoint, ICollection<ITrimmedCurve> others, OffsetCornerType cornerType)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate
				{
					return TrimmedCurveHelper.OffsetChain(Subject, Plane.Unwrap("plane", plane),
						Curve.Unwrap("helpPoint", helpPoint.Curve), helpPoint.Param, TrimmedCurve.Unwrap("others", others), cornerType);
				});
		}

		public SelectFragmentResult SelectFragment(double param, ICollection<ITrimmedCurve> cuts)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.SelectFragment(Subject, param, TrimmedCurve.Unwrap("cuts", cuts)); });
		}

		/// <summary>Returns a list of points along the edge.</summary>
		public IList<Point> GetPolyline()
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return Point.Wrap((IList<OblaLio.Geometry.Point3D>)((OblaLio.Geometry.ITrimmedCurve)Subject).GetPolyline()); });
		}

		public bool IsCoincident(ITrimmedCurve other)
		{
			Argument.ObjectIsNotNull("other", other);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.IsCoincident(Subject, TrimmedCurve.Unwrap("other", other)); });
		}

		public ITrimmedCurve ProjectToPlane(Plane plane)
		{
			Argument.ObjectIsNotNull("plane", plane);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedCurveHelper.ProjectToPlane(Subject, Plane.Unwrap("plane", plane)); });
		}

		/// <summary>Gets the curve the edge lies on.</summary>
		public Curve Geometry
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (Curve)Base.CreateWrapper(Subject.Curve); }); }
		}

		OblaLio.Api.V9.Geometry.Geometry IShape.Geometry { get { return Geometry; } }

		/// <summary>Returns the geometry if it is of the specified type, otherwise <c>null</c>.</summary>
		public TFilter GetGeometry<TFilter>() where TFilter : OblaLio.Api.V9.Geometry.Geometry
		{
			return (object)Geometry as TFilter;
		}

		/// <summary>Returns true if the edge runs against the direction of its curve.</summary>
		public bool IsReversed
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsReversed; }); }
		}

		public Separation GetClosestSeparation(ITrimmedGeometry other)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
		}

		public Box GetBoundingBox(Matrix trans)
		{
			return GetBoundingBox(trans, false);
		}

		public Box GetBoundingBox(Matrix trans, bool tight)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight); });
		}

		public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
		{
			Argument.DirectionIsNotZero("dirA", dirA);
			Argument.DirectionIsNotZero("dirB", dirB);
			Argument.DirectionIsNotZero("dirC", dirC);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
			Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate
				{
					OblaLio.Geometry.Point3D extremePoint;
					if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out extremePoint))
						throw Error.OperationFailed;
					return Point.Wrap(extremePoint);
				});
		}

		/// <summary>Projection through ISpatial gives the point only; the public ProjectPoint gives the curve evaluation.</summary>
		Point ISpatial.ProjectPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return SpatialHelper.ProjectPoint(Subject, point); });
		}

		public bool ContainsPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return SpatialHelper.ContainsPoint(Subject, point); });
		}

		/// <summary>The edge lies in modeling space: identity transform.</summary>
		TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
		{
			get
			{
				return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>
				{
					Transform = OblaLio.Geometry.Matrix.Identity,
					Data = Subject
				};
			}
		}

		#endregion
	}
}
