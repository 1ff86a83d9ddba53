using System.Linq;
using OblaLio.Api.V13.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V13.Modeler
{
	/// <summary>
	/// A body of the modeler: the topology that owns shells, faces, edges and vertices
	/// (IDesignBody.Shape).
	/// </summary>
	public class Body : Base, ITrimmedSpace, IHasCollisionData, IHasSeparationData
	{
		#region Wrapper Creator
		[Extension(typeof(ISolidBody))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new Body((ISolidBody)subject);
			}
		}
		#endregion

		internal Body(ISolidBody subject)
			: base(subject)
		{
		}

		/// <summary>
		/// Null gives null; every other body goes through the registered creator.
		/// </summary>
		internal static Body Wrap(ISolidBody subject)
		{
			if (subject == null)
				return null;
			return (Body)Base.CreateWrapper(subject);
		}

		/// <summary>
		/// A null wrapper gives null; a body that has been deleted throws, naming the argument.
		/// </summary>
		internal static ISolidBody Unwrap(string argName, Body wrapper)
		{
			if (wrapper == null)
				return null;
			var subject = (ISolidBody)wrapper.RawSubject;
			if (subject.IsDeleted)
				throw Argument.ObjectIsNotDeletedViolation(argName);
			return subject;
		}

		/// <summary>
		/// Unwraps through the checked path, so a deleted body fails here.
		/// </summary>
		ISolidBody Subject
		{
			get { return Unwrap("this", this); }
		}

		/// <summary>
		/// Whether the body encloses a volume.
		/// </summary>
		bool IsClosed
		{
			get { return ((IBodyWithFacesInternal)Subject).IsClosedBody; }
		}

		#region ITrimmedSpace Members

		/// <summary>
		/// The volume the body encloses; an open body has a volume of 0.
		/// </summary>
		public double Volume
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					if (!IsClosed)
						return 0.0;
					double volume;
					OblaLio.Geometry.Point3D centerOfMass;
					if (OblaLio.MassProperties.TryGetVolumeOrAreaAndCenterOfMass((IBody)Subject, out volume, out centerOfMass))
						return volume;
					throw Error.OperationFailed;
				});
			}
		}

		/// <summary>
		/// The sum of the areas of the body's faces.
		/// </summary>
		public double SurfaceArea
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((IBodyWithFacesInternal)Subject).Faces.Sum(face => face.Area); }); }
		}

		public Collision GetCollision(ITrimmedSpace other)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedSpaceHelper.GetCollision(this, other); });
		}

		public Separation GetClosestSeparation(ITrimmedGeometry other)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedGeometryHelper.GetClosestSeparation(this, other); });
		}

		/// <summary>
		/// The geometry of a body is all of space; the faces trim it.
		/// </summary>
		static Space Geometry
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return new Space(new OblaLio.Geometry.Space()); }); }
		}

		Space ISpaceShape.Geometry
		{
			get { return Geometry; }
		}

		OblaLio.Api.V13.Geometry.Geometry IShape.Geometry
		{
			get { return Geometry; }
		}

		TFilter IShape.GetGeometry<TFilter>()
		{
			return (object)Geometry as TFilter;
		}

		bool IShape.IsReversed
		{
			get { return false; }
		}

		public Box GetBoundingBox(Matrix trans)
		{
			return GetBoundingBox(trans, false);
		}

		public Box GetBoundingBox(Matrix trans, bool tight)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return BoundedHelper.GetBoundingBox((OblaLio.Geometry.IBounded)Subject, trans, tight); });
		}

		public Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
		{
			Argument.DirectionIsNotZero("dirA", dirA);
			Argument.DirectionIsNotZero("dirB", dirB);
			Argument.DirectionIsNotZero("dirC", dirC);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirB", dirB);
			Argument.DirectionsArePerpendicular("dirA", dirA, "dirC", dirC);
			Argument.DirectionsArePerpendicular("dirB", dirB, "dirC", dirC);
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				OblaLio.Geometry.Point3D extremePoint;
				if (!((OblaLio.Geometry.IHasExtremePoints)Subject).TryGetExtremePoint(Direction.Unwrap("dirA", dirA), Direction.Unwrap("dirB", dirB), Direction.Unwrap("dirC", dirC), out extremePoint))
					throw Error.OperationFailed;
				return Point.Wrap(extremePoint);
			});
		}

		public Point ProjectPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SpatialHelper.ProjectPoint(Subject, point); });
		}

		/// <summary>
		/// For an open body, containment means the point lies on one of its faces.
		/// </summary>
		public bool ContainsPoint(Point point)
		{
			return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
			{
				if (!IsClosed)
				{
					OblaLio.Geometry.Point3D internalPoint = Point.Unwrap("point", point);
					return ((IBodyWithFacesInternal)Subject).Faces.Any(face => ((OblaLio.Geometry.ISpatial)face).ContainsPoint(internalPoint));
				}
				return SpatialHelper.ContainsPoint(Subject, point);
			});
		}

		#endregion

		TransformedData<ISolidBody> IHasCollisionData.TransformedData
		{
			get { return new TransformedData<ISolidBody> { Transform = OblaLio.Geometry.Matrix.Identity, Data = Subject }; }
		}

		TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> IHasSeparationData.TransformedData
		{
			get { return new TransformedData<OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan> { Transform = OblaLio.Geometry.Matrix.Identity, Data = Subject }; }
		}
	}
}
