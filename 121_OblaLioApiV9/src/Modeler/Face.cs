using System;
using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using TransformedDataSpatial = OblaLio.Api.V9.Geometry.TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan>;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// A bounded area of a <see cref="OblaLio.Api.V9.Geometry.Surface">surface</see>
	/// </summary>
	public class Face : Topology, ITrimmedSurface,
		IHasSeparationData
	{
		#region class Creator

		/// <summary>Creates <see cref="Face"/> wrappers for <see cref="OblaLio.Modeler.IFace"/> objects</summary>
		[Extension(typeof(OblaLio.Modeler.IFace))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new <see cref="Face"/> wrapper</summary>
			/// <param name="subject">Host-specific wrapped object</param>
			/// <returns>Wrapper around <paramref name="subject"/></returns>
			public override Base CreateWrapper(object subject)
			{
				// The cast is unchecked in intent: the registry must pass only IFace subjects
				// here, otherwise an InvalidCastException is thrown at wrap time.
				return new Face((OblaLio.Modeler.IFace)subject);
			}
		}

		#endregion
		#region constructor

		/// <summary>Initializes a new instance of the <see cref="Face"/> class 
		/// that wraps a <see cref="OblaLio.Modeler.IFace"/> object</summary>
		/// <param name="subject">Wrapped object</param>
		internal Face(OblaLio.Modeler.IFace subject)
			: base(subject)
		{
		}

		#endregion
		#region helpers

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IFace"/> object</summary>
		internal new OblaLio.Modeler.IFace RawSubject
		{
			// Hides the base RawSubject with a typed view; it reads the stored subject directly,
			// whereas Subject goes through Unwrap and its argument checks.
			get { return (OblaLio.Modeler.IFace)base.RawSubject; }
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IFace"/> object</summary>
		private OblaLio.Modeler.IFace Subject
		{
			// Routed through Unwrap with the name "this", so any failure raised by Unwrap reports
			// the wrapper itself rather than a method argument.
			get { return Face.Unwrap("this", this); }
		}

		#endregion
		#region helper convertions methods

		/// <summary>Creates a wrapper object that represents the specified <see cref="OblaLio.Modeler.IFace"/> object</summary>
		/// <param name="subject">Object to wrap</param>
		/// <returns>Wrapper around <paramref name="subject"/></returns>
		internal static new Face Wrap(OblaLio.Modeler.IFace subject)
		{
			// Wrapping goes through Topology.Wrap and the registered Creator, so the cast holds
			// only while Creator is registered for IFace.
			return (Face)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IFace"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>Collection of wrappers</returns>
		internal static ICollection<Face> Wrap(ICollection<OblaLio.Modeler.IFace> subjects)
		{
			// Each element is wrapped one by one into a new array; an empty input gives an empty
			// array, and the result does not track later changes to the source.
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IFace subject) { return Wrap(subject); });
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IFace"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>List of wrappers</returns>
		internal static IList<Face> Wrap(IList<OblaLio.Modeler.IFace> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IFace subject) { return Wrap(subject); });
		}

		/// <summary>Gets the <see cref="OblaLio.Modeler.IFace"/> object wrapped by the specified <see cref="Face"/></summary>
		/// <param name="argName">Name of the argument to invoking method from which this method was called</param>
		/// <param name="wrapper">Wrapper object</param>
		/// <returns>Object wrapped by <paramref name="wrapper"/></returns>
		internal static new OblaLio.Modeler.IFace Unwrap(string argName, Face wrapper)
		{
			return (OblaLio.Modeler.IFace)Topology.Unwrap(argName, wrapper);
		}

		/// <summary>Unwraps a collection of <see cref="Face"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IFace"/> objects that were unwrapped</returns>
		internal static ICollection<OblaLio.Modeler.IFace> Unwrap(string argName, ICollection<Face> wrappers)
		{
			// argName is passed unchanged to every element, so a failure names the collection
			// argument, not the element position.
			return CollectionHelper.ToArray(wrappers,
				delegate(Face wrapper) { return Unwrap(argName, wrapper); });
		}

		/// <summary>Unwraps a collection of <see cref="Face"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IFace"/> objects that were unwrapped</returns>
		internal static IList<OblaLio.Modeler.IFace> Unwrap(string argName, IList<Face> wrappers)
		{
			return CollectionHelper.ToArray(wrappers,
				delegate(Face wrapper) { return Unwrap(argName, wrapper); });
		}

		#endregion
		#region members

		/// <summary>
		/// Gets a collection of the edges in the face.
		/// </summary>
		public ICollection<Edge> Edges
		{
			// Every member read runs through RemoteObject.Result with read access on any thread,
			// so the host object is touched only inside that call; new members should follow the
			// same pattern.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Edge.Wrap(Subject.Edges); }); }
		}

		/// <summary>
		/// Gets a collection of the loops in the face.
		/// </summary>
		public ICollection<Loop> Loops
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Loop.Wrap(Subject.Loops); }); }
		}

		/// <summary>
		/// Gets a collection of the faces that share edges with the current face.
		/// </summary>
		public ICollection<Face> AdjacentFaces
		{
			// Returns new wrappers on each call; the collection is a snapshot, not a live view of
			// the body.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Wrap(Subject.AdjacentFaces); }); }
		}

		/// <summary>
		/// Gets the Shell that owns this face.
		/// </summary>
		public Shell Shell
		{
			get
			{
				// Subject is read once into a local so the loop compares shell contents against
				// one object rather than unwrapping on every iteration.
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					OblaLio.Modeler.IFace rawSubject = Subject;
					// Ownership is found by scanning every shell of the body, so cost grows with
					// shell and face count; the first shell that contains the face wins.
					foreach (OblaLio.Modeler.IShell shell in rawSubject.Body.Shells)
					{
						if (shell.Faces.Contains(rawSubject)) return Shell.Wrap(shell);
					}
					// Null is returned when no shell of the body lists this face.
					return null;
				});
			}
		}

		/// <summary>
		/// Returns the face adjacent to this one via the given edge.
		/// </summary>
		/// <param name="edge">The edge across which to find the adjacent face.</param>
		/// <returns>The adjacent face.</returns>
		public Face GetAdjacentFace(Edge edge)
		{
			// Null is rejected before entering the remote call so the caller gets an argument
			// error naming "edge".
			Argument.ObjectIsNotNull("edge", edge);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Wrap(Subject.GetAdjacentFace(Edge.Unwrap("edge", edge))); });
		}
		#endregion

		#region ITrimmedSurface Interface

		/// <summary>Gets a parametrization of the point projected onto this surface</summary>
		/// <param name="point">Point to project</param>
		/// <returns>Surface parametrization</returns>
		public SurfaceEvaluation ProjectPoint(Point point)
		{
			// Like other members this call is wrapped in RemoteObject.Result; the evaluation
			// is tied to this face's Geometry surface.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return new SurfaceEvaluation(Geometry, Subject.ProjectPoint(OblaLio.Api.V9.Geometry.Point.Unwrap("point", point))); });
		}

		/// <summary>
		/// Gets the clipping box.
		/// </summary>
		public BoxUV BoxUV
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Geometry.BoxUV.Wrap(Subject.BoxUV); }); }
		}

		/// <summary>
		///	Returns true if the point is within the face.
		/// </summary>
		public bool ContainsParam(PointUV param)
		{
			// The parameter is tested in the surface's UV space, so it must come from this face's
			// surface parametrization.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return Subject.ContainsParam(OblaLio.Api.V9.Geometry.PointUV.Unwrap("param", param)); });
		}

		/// <summary>
		/// Finds the intersection points of the face with a trimmed curve.
		/// </summary>
		/// <param name="segment">the curve to intersect with</param>
		/// <returns>a list of points of intersection in order as they appear on the segment</returns>
		public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
		{
			Argument.ObjectIsNotNull("segment", segment);
			// Result order follows the segment, as the summary states; a null segment is rejected
			// before the remote call.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedSurfaceHelper.IntersectCurve(Subject, TrimmedCurve.Unwrap("segment", segment)); });
		}
		#endregion

		#region IHasArea Members

		/// <summary>
		/// Calculates the area of the current object.
		/// </summary>
		/// <returns>The area of the current object.</returns>
		public double Area
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.Area; }); }
		}

		/// <summary>Gets the perimeter of the face</summary>
		public double Perimeter
		{
			// The false flag is passed straight to FaceHelper.GetPerimeter; its meaning is defined
			// there.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Modeler.FaceHelper.GetPerimeter(Subject, false); }); }
		}

		#endregion

		#region ISurfaceShape Members

		/// <summary>
		/// Gets the geometry.
		/// </summary>
		public Surface Geometry
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Geometry.Surface.Wrap(Subject.Surface); }); }
		}

		/// <summary>Gets the closest separation between this object and the specified object</summary>
		/// <param name="other">Other object</param>
		/// <returns>Separation between this object and <paramref name="other"/></returns>
		public Separation GetClosestSeparation(ITrimmedGeometry other)
		{
			// No argument check here; handling of a null other is left to TrimmedGeometryHelper.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
		}

		#endregion

		#region IGeometryWrapper Members
		OblaLio.Api.V9.Geometry.Geometry IShape.Geometry
		{
			// Explicit IShape member forwards to the public typed Geometry property so both views
			// return the same surface.
			get { return Geometry; }
		}

		/// <summary>Gets the underlying OblaLio.Api.V9.Geometry object</summary>
		/// <typeparam name="TFilter">IGeometry type</typeparam>
		/// <returns>Underlying object wrapped by this wrapped object</returns>
		public TFilter GetGeometry<TFilter>() where TFilter : OblaLio.Api.V9.Geometry.Geometry
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					// Only Surface-compatible filter types yield a value; every other TFilter
					// returns default, which is null for these reference types.
					if (TypeHelper.IsType<Surface>(typeof(TFilter)))
					{
						return (TFilter)(object)TrimmedSurfaceHelper.GetSurface<TFilter>(Subject);
					}
					return default(TFilter);
				});
		}
		#endregion
		#region IReversable Members

		/// <summary>
		/// Returns true if the normal of this surface is reversed with respect to 
		/// the normal of the underlying geometry. 
		/// </summary>
		public bool IsReversed
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsReversed; }); }
		}
		#endregion

		#region IBounded Members

		/// <summary>Gets the bounding box for the object with respect to a specified coordinate system</summary>
		/// <param name="trans">Transform to supply</param>
		/// <returns>Bounding box for the object with respect to <paramref name="trans"/></returns>
		public Box GetBoundingBox(Matrix trans)
		{
			// Defaults to the fast box; pass tight true when an exact enclosure matters more than
			// speed.
			return GetBoundingBox(trans, false);
		}

		/// <summary>Gets the bounding box for the object with respect to a specified coordinate system</summary>
		/// <param name="trans">Transform to supply</param>
		/// <param name="tight">Indicates whether to compute a tight bounding box or a fast bounding box</param>
		/// <returns>Bounding box for the object with respect to <paramref name="trans"/></returns>
		public Box GetBoundingBox(Matrix trans, bool tight)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return BoundedHelper.GetBoundingBox(Subject, trans, tight); });
		}
		#endregion

		#region IHasExtremePoints Members

		/// <summary>
		/// Gets the largest coordinate along three orthogonal directions.
		/// </summary>
		/// <param name="dirA">First direction.</param>
		/// <param name="dirB">Second direction.</param>
		/// <param name="dirC">Third direction.</param>
		public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
		{
			// All three directions must be non-zero and pairwise perpendicular; these checks run
			// before the remote call so bad input fails without touching the host.
			Argument.DirectionIsNotZero("dirA", dirA);
			Argument.DirectionIsNotZero("dirB", dirB);
			Argument.DirectionIsNotZero("dirC", dirC);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
			Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				OblaLio.Geometry.Point3D result;
				// The directions act as ordered priorities; if the modeler cannot produce a point,
				// the call throws OperationFailed instead of returning a default point.
				if (!Subject.TryGetExtremePoint(
						Direction.Unwrap("dirA", dirA),
						Direction.Unwrap("dirB", dirB),
						Direction.Unwrap("dirC", dirC), out result))
				{
					throw Error.OperationFailed;
				}
				return Point.Wrap(result);
			});
		}
		#endregion

		#region ISpatial members

		/// <summary>
		/// Projects the point onto this surface. 
		/// </summary>
		/// <param name="point">point to project.</param>
		/// <returns>The projected pointint.</returns>
		Point ISpatial.ProjectPoint(Point point)
		{
			// Explicit ISpatial member returns only the 3D point, whereas the public ProjectPoint
			// returns a full surface evaluation.
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return SpatialHelper.ProjectPoint(Subject, point); });
		}

		/// <summary>Returns true if the point is contained within this object</summary>
		/// <param name="point">Point to test</param>
		/// <returns>True if <paramref name="point"/> is contained</returns>
		public bool ContainsPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
				delegate { return SpatialHelper.ContainsPoint(Subject, point); });
		}

		#endregion

		#region IHasSeparationData Members

		/// <summary>Gets the regularly evaluated version of the spatial data</summary>
		TransformedDataSpatial IHasSeparationData.TransformedData
		{
			get
			{
				// The data is the raw face with an identity transform, so separation is measured
				// in the face's own coordinate space. This getter reads Subject outside
				// RemoteObject.Result.
				return new TransformedDataSpatial
				{
					Transform = OblaLio.Geometry.Matrix.Identity,
					Data = Subject,
				};
			}
		}

		#endregion
	}
}
