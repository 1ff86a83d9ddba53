/*
 * Represents an infinite plane as an origin with X and Y axes and a normal (DirZ), and supplies
 * the geometry operations on it: construction from points or a line, copies by transform, mirror,
 * scale or offset, projection, intersections with lines, circles, polylines and other planes, and
 * comparison tests. Most queries project a point onto the plane by taking dot products with DirX
 * and DirY, and they measure the signed distance to the plane along DirZ. Intersection helpers are
 * static and take any IPlane, so other plane types can use them. Tolerance checks go through
 * Accuracy, except where exact == comparisons on points and directions are used.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using OblaLio.Geometry.Internal;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
	[Serializable]
	public sealed class Plane : FrameSurfaceBase, IPlane, IHasPlane
	{

		#region Create Methods
		public Plane(Point3D origin, Direction dirX, Direction dirY)
			: base(origin, dirX, dirY)
		{
		}

		public Plane(Point3D origin, Direction dirZ)
			: base(origin, dirZ)
		{
		}

		public Plane(IPlane other)
			: base(other)
		{ }

		/// <summary>
		/// Builds a plane through three points, with X pointing toward point2. The Y axis is
		/// rebuilt as Cross(normal, X), so point3 only has to set the side and need not be
		/// perpendicular. For origin (0,0,0), point2 (1,0,0) and point3 (1,1,0), the normal points
		/// along +Z and DirY becomes +Y. Returns null if either point coincides with the origin or
		/// if the three points are collinear.
		/// </summary>
		public static new Plane Create(Point3D origin, Point3D point2, Point3D point3)
		{
			Direction dirX = (point2 - origin).Direction;
			Direction dirY = (point3 - origin).Direction;
			if (dirX.IsZero || dirY.IsZero) return null;
			Direction dirZ = Direction.Cross(dirX, dirY);
			if (dirZ.IsZero) return null;
			return new Plane(origin, dirX, Direction.Cross(dirZ, dirX));
		}

		/// <summary>
		/// The normal is Cross(line direction, vector from the line origin to the point), so the
		/// plane contains both the line's direction and the point. Returns null when the point is
		/// the line origin, when it lies on the line, or when the line has no direction.
		/// </summary>
		public static new Plane Create(Point3D origin, ILine line)
		{
			Direction dirX = line.Direction;
			Direction dirZ = (origin - line.Origin).Direction;
			if (dirX.IsZero || dirZ.IsZero) return null;
			Direction dirY = Direction.Cross(dirX, dirZ);
			if (dirY.IsZero) return null;
			return new Plane(origin, dirY);
		}
		#endregion

		#region Operation methods
		public static IPlane CreateTransformedCopy(IPlane other, Matrix trans)
		{
			if (other == null)
				return null;
			// Only the shared Matrix.Identity instance takes this shortcut, returning the input
			// plane itself rather than a copy; an equal matrix that is a different object goes
			// through the transform.
			if (trans == null || (object)trans == Matrix.Identity)
				return other;

			return other.CreateTransformedCopy(trans);
		}
		#endregion
		#region Blank Constructor
		private Plane() { }

		#endregion

		#region Operations
		/// <summary>
		/// Returns the same instance rather than building a new plane.
		/// </summary>
		public IPlane Clone()
		{
			return this;
		}

		public IPlane CreateTransformedCopy(Matrix trans)
		{
			if ((object)trans == Matrix.Identity)
				return this;

			// The variable dirZ holds Cross(transformed normal, transformed X), which is the
			// in-plane axis perpendicular to X, and it is passed as the Y axis. Deriving it this
			// way keeps the result's normal tied to the transformed normal.
			var dirX = trans * DirX;
			var dirZ = Direction.Cross(trans * DirZ, dirX);
			return new Plane(trans * Origin, dirX, dirZ);
		}

		public ISurface SurfaceCreateTransformedCopy(Matrix trans)
		{
			return this.CreateTransformedCopy(trans);
		}

		public IPlane Mirror(IPlane plane)
		{
			// A reflection reverses handedness, so the cross product of the two mirrored axes
			// points against the mirrored normal. Negating the mirrored Y axis makes the new
			// plane's normal equal the mirrored normal.
			return new Plane(Origin.Mirror(plane), DirX.Mirror(plane), -(DirY.Mirror(plane)));
		}

		/// <summary>
		/// Reflects through the plane by stepping from the point to its projection and then the
		/// same distance again. On the XY plane, (1,2,3) projects to (1,2,0), the step is (0,0,-3),
		/// and the result is (1,2,-3).
		/// </summary>
		public Point3D MirrorPoint(Point3D point)
		{
			Point3D projectPoint = ProjectPoint(point).Point;
			Vector vect = projectPoint - point;
			return projectPoint + vect;
		}

		// It avoid using matrix transformations because they might cause a shear.
		public IPlane CreateScaledCopy(NonUniformScale scale)
		{
			// A uniform scale goes straight through the matrix path. Otherwise the plane is moved
			// into the scale's frame, its X axis and normal are scaled per axis there, the Y axis
			// is rebuilt perpendicular to both, and the plane is moved back. The variable dirZ
			// again holds the Y axis.
			Matrix uniformScale;
			if (scale.TryGetUniformScale(out uniformScale))
				return this.CreateTransformedCopy(uniformScale);

			IPlane transformed = CreateTransformedCopy(Matrix.CreateTransformFromFrameToFrame(Frame, scale.Frame));
			Direction dirX = (transformed.DirX * scale.Scale.X).Direction;
			Direction dirZ = (Vector.Cross(transformed.DirZ * scale.Scale.Z, dirX)).Direction;
			Plane scaled = new Plane(transformed.Origin, dirX, dirZ);
			return scaled.CreateTransformedCopy(Matrix.CreateTransformFromFrameToFrame(scale.Frame, Frame));
		}

		public IPlane Reverse()
		{
			// Flipping Y while keeping X turns the normal around, because Cross(X, -Y) = -Z; the
			// origin and the parameter directions of X stay the same.
			return new Plane(Origin, DirX, -DirY);
		}

		public IPlane CreateOffsetSurface(double offset)
		{
			// Moves the origin along the normal; a negative offset moves it to the opposite side.
			return new Plane(Origin + offset * DirZ, DirX, DirY);
		}

		/// <summary>
		/// Projects the axis of a line onto this plane, or 
		/// returns False if the line is normal to this plane.
		/// </summary>
		/// <param name="ray"></param>
		/// <param name="point"></param>
		/// <returns></returns>
		public bool TryGetPointInPlane(ILine ray, out Point3D point)
		{
			if (ray == null)
				return TryGetHelper.Failed(out point);
			// The intersection point already lies on the plane; running it through ProjectPoint
			// returns it as a surface evaluation at its (u,v) parameters. The method fails when
			// the ray is null or runs parallel to the plane.
			ICurveEvaluation intersectingEval = Plane.IntersectPlaneAndLine(this, ray);
			if (intersectingEval == null)
				return TryGetHelper.Failed(out point);
			
			ISurfaceEvaluation eval = ProjectPoint(intersectingEval.Point);
			point = eval.Point;
			return true;
		}
		#endregion

		#region Intersection Test
		/// <summary>
		/// Returns the ICurveEval point of the intersection point of the
		/// line and the plane within a limited UV bound
		/// </summary>
		/// <param name="plane"></param>
		/// <param name="ray"></param>
		/// <param name="extent"></param>
		/// <returns>null if there is no intersection</returns>
		public static ICurveEvaluation IntersectPlaneAndLine(IPlane plane, ILine ray, BoxUV extent)
		{
			ICurveEvaluation eval = Plane.IntersectPlaneAndLine(plane, ray);
			// Checks the hit against the UV box by using its projected plane parameters; a hit
			// outside the box counts as no intersection.
			if ((eval == null) || !extent.Contains(plane.ProjectPoint(eval.Point).Param))
				return null;
			return eval;
		}
		#endregion
		#region Intersection

		/// <summary>
		/// Returns the intersection line of two planes, or null if parallel.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public ILine Intersect(IPlane other)
		{
			// Parallel includes opposite normals, so coincident planes also return null.
			Direction zDir = DirZ;
			Direction otherZDir = other.DirZ;

			if (zDir.IsParallelTo(otherZDir))
			{
				return null;
			}
			else
			{
				// dirOnBoth runs along the intersection line. dirOnThis lies in this plane, at
				// right angles to that line, and the method walks from this origin along it until
				// it reaches the other plane. Example: this is the XY plane at the origin, and the
				// other plane has origin (2,0,0) and normal +X. Then dirOnBoth is +Y, dirOnThis is
				// -X, dist is 2 and denom is -1, so the line passes through (2,0,0) along +Y.
				Direction dirOnBoth = Direction.Cross(zDir, otherZDir);
				Direction dirOnThis = Direction.Cross(zDir, dirOnBoth);
				double dist = Vector.Dot(other.Origin - this.Origin, otherZDir);
				double denom = Vector.Dot(dirOnThis, otherZDir);
				return new Line(this.Origin + (dist / denom) * dirOnThis, dirOnBoth);
			}
		}
		#endregion
		#region Containment

		public bool ContainsCurve(ITrimmedCurve curve)
		{
			// Only four interior sample points are checked, chosen by proportion along the curve;
			// if any evaluation is null or lies off the plane, the curve is not contained.
			const int count = 4;
			double[] arr = { 0.10233, 0.35787, 0.64321, 0.91235 };
			for (int i = 0; i < count; i++)
			{
				ICurveEvaluation eval = curve.EvalProportion(arr[i]);
				if (eval == null)
					return false;
				if (!ContainsPoint(eval.Point))
					return false;
			}
			return true;
		}
		#endregion
		#region Interface Implementations
		/// <summary>
		/// Explicit interface members return this plane itself.
		/// </summary>
		IPlane IHasPlane.Plane
		{
			get { return this; }
		}

		public Direction Direction
		{
			get
			{
				return DirZ;
			}
		}

		#region ISurface & IPlane Members

		ISurface ISurface.Clone()
		{
			return Clone();
		}

		ISurface ISurface.CreateTransformedCopy(Matrix trans)
		{
			return this.CreateTransformedCopy(trans);
		}

		ISurface ISurface.Mirror(IPlane plane)
		{
			return this.Mirror(plane);
		}

		ISurface ISurface.CreateOffsetSurface(double offset)
		{
			return CreateOffsetSurface(offset);
		}

		public SurfaceType SurfaceType
		{
			get { return SurfaceType.Plane; }
		}

		public bool IsAnalytic
		{
			get { return true; }
		}

		/// <summary>
		/// The U and V parameter lines are straight and no edge is singular, because the surface is
		/// flat and unbounded in both directions.
		/// </summary>
		public UV<bool> IsRuled
		{
			get { return new UV<bool>(true, true); }
		}

		public UorV IsDevelopable
		{
			get { return UorV.unknownDir; }
		}

		public IParameterization ParameterizationU
		{
			get { return Line.LineParameterization; }
		}

		public IParameterization ParameterizationV
		{
			get { return Line.LineParameterization; }
		}

		public UV<IParameterization> Parameterization
		{
			get { return new UV<IParameterization>(ParameterizationU, ParameterizationV); }
		}
		public UV<Bounds<bool>> IsSingular
		{
			get { return new UV<Bounds<bool>>(new Bounds<bool>(false, false), new Bounds<bool>(false, false)); }
		}

		/// <summary>
		/// The U parameter curve at v is the line along DirX through Origin + v·DirY;
		/// GetVParamCurve swaps the roles of the two axes.
		/// </summary>
		public ITrimmedCurve GetUParamCurve(double v)
		{
			return TrimmedCurve.Create(new Line(this.Origin + (this.DirY * v), this.DirX));
		}

		public ITrimmedCurve GetVParamCurve(double u)
		{
			return TrimmedCurve.Create(new Line(this.Origin + (this.DirX * u), this.DirY));
		}

		public int Priority
		{
			get { return 1; }
		}

		/// <summary>
		/// Evaluate and EvaluateMath both produce a PlaneEvaluation for the same parameters.
		/// </summary>
		public ISurfaceEvaluation Evaluate(ParamUV param)
		{
			
			return new PlaneEvaluation(this, param);

		}

		public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
		{
			return new PlaneEvaluation(this, param);
		}

		public ICollection<ISurfaceCurveIntPoint> IntersectLineOrCircle(ICurve curve)
		{
			// Only lines and circles are handled; any other curve throws. For a circle, each hit
			// point is paired with its plane evaluation and its circle projection. A line yields
			// zero hits or one.
			var ray = curve as ILine;
			var circle = curve as ICircle;
			if (ray == null && circle == null)
			{
				throw Error.AbstractMemberException(this);
			}

			if (circle != null)
			{
				return CollectionHelper.ConvertAll(IntersectPlaneAndCircle(this, circle),
					p => (ISurfaceCurveIntPoint)new SurfaceCurveIntPoint(ProjectPoint(p), circle.ProjectPoint(p)));
			}
			else
			{
				ICurveEvaluation eval = Plane.IntersectPlaneAndLine(this, ray);
				if (eval == null)
					return EmptyCollection<ISurfaceCurveIntPoint>.Default;
				else
					return new SurfaceCurveIntPoint[1] { new SurfaceCurveIntPoint(ProjectPoint(eval.Point), eval) };
			}
		}







		/// <summary>
		/// The three standard planes have normals +Z, +X and +Y; PlaneZX takes X = DirZ and Y =
		/// DirX, so its normal is +Y.
		/// </summary>
		public readonly static IPlane PlaneXY = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);
		public readonly static IPlane PlaneYZ = new Plane(Point3D.Origin, Direction.DirY, Direction.DirZ);
		public readonly static IPlane PlaneZX = new Plane(Point3D.Origin, Direction.DirZ, Direction.DirX);
		public const int StandardPriority = 1;
		public static ICurveEvaluation IntersectPlaneAndLine(IPlane plane, ILine line)
		{
			// dirDotOrigin is the component of the line direction along the normal. Zero means the
			// line is parallel to the plane, including when it lies in the plane, so null is
			// returned. Example: with the XY plane and a line from (0,0,5) along (0,0,-1),
			// dirDotOrigin is -1 and dist is -5 / -1 = 5.
			double dirDotOrigin = Vector.Dot(line.Direction, plane.DirZ);
			if (Accuracy.LengthIsZero(dirDotOrigin))
				return null;

			double dist = Vector.Dot(plane.Origin.Vect - line.Origin.Vect, plane.DirZ) / dirDotOrigin;
			return line.Evaluate(dist);
		}
		/// <summary>
		/// Keeps the parts of a polyline that lie on the side of the plane that DirZ points to,
		/// splitting it into separate pieces wherever it dips below. Each kept edge adds both of
		/// its endpoints, so the shared vertices appear twice in a piece. A zero normal or a null
		/// polyline gives an empty result, and fewer than two points return the input as the only
		/// piece. Points lying on the plane are kept only if includeSegmentsOnPlane is set.
		/// </summary>
		public static ICollection<Point3D[]> IntersectPolyWithPlane(Direction dirZ, Point3D planeOrigin, Point3D[] poly, bool includeSegmentsOnPlane)
		{
			if (dirZ.IsZero || poly == null) return EmptyCollection<Point3D[]>.Default;
			if (poly.Length < 2) return new Point3D[][] { poly };
			LazyList<Point3D[]> polyResult = new LazyList<Point3D[]>();
			LazyList<Point3D> resultSegment = new LazyList<Point3D>();
			for (int i = 0; i < poly.Length - 1; ++i)
			{
				Point3D p1 = poly[i];
				Point3D p2 = poly[i + 1];
				Vector v1 = p1 - planeOrigin;
				Vector v2 = p2 - planeOrigin;
				double d1 = Vector.Dot(v1, dirZ);
				double d2 = Vector.Dot(v2, dirZ);
				// A zero-length edge is judged only by the side its single point is on.
				if (p1 == p2)
				{
					if (d1 > 0)
					{
						resultSegment.Add(p1);
						resultSegment.Add(p2);
					}
					else if (d1 == 0)
					{
						if (includeSegmentsOnPlane)
						{
							resultSegment.Add(p1);
							resultSegment.Add(p2);
						}
						else if (resultSegment.Count > 0)
						{
							polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
							resultSegment.Clear();
						}
					}
					else if (resultSegment.Count > 0)
					{
						polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
						resultSegment.Clear();
					}
				}
				else if (d1 == 0 && d2 == 0)
				{
					if (includeSegmentsOnPlane)
					{
						resultSegment.Add(p1);
						resultSegment.Add(p2);
					}
					else if (resultSegment.Count > 0)
					{
						polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
						resultSegment.Clear();
					}
				}
				else if (d1 >= 0 && d2 >= 0)
				{
					// An edge that touches the plane at one end but otherwise lies above it is
					// kept whole.
					resultSegment.Add(p1);
					resultSegment.Add(p2);
				}
				else if (d1 <= 0 && d2 <= 0)
				{
					if (resultSegment.Count > 0)
					{
						polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
						resultSegment.Clear();
					}
				}
				else
				{
					// An edge crossing the plane is clipped at intPt, keeping the part above. If a
					// piece is already open, the crossing must be on its way out, so the piece is
					// closed after the clipped edge. Otherwise the clipped edge starts a new
					// piece. Example: against the XY plane, (0,0,-1)→(0,0,1)→(0,0,2) gives one
					// piece [(0,0,0),(0,0,1),(0,0,1),(0,0,2)].
					Direction dir = (p2 - p1).Direction;
					double dirPlane = Vector.Dot(dir, dirZ);
					double distOnLine = Vector.Dot(planeOrigin - p1, dirZ) / dirPlane;
					Point3D intPt = p1 + distOnLine * dir;
					Point3D seg1, seg2;
					if (d1 > 0)
					{
						seg1 = p1;
						seg2 = intPt;
					}
					else
					{
						seg1 = intPt;
						seg2 = p2;
					}
					if (resultSegment.Count > 0)
					{
						resultSegment.Add(seg1);
						resultSegment.Add(seg2);
						polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
						resultSegment.Clear();
					}
					else
					{
						resultSegment.Add(seg1);
						resultSegment.Add(seg2);
					}
				}
			}
			// A piece still open when the polyline ends is flushed here.
			if (resultSegment.Count > 0)
				polyResult.Add(CollectionHelper.ToArray(resultSegment.List));
			return polyResult.List;
		}


		public static ICollection<Point3D> IntersectPlaneAndCircle(IPlane plane, ICircle circle)
		{
			// The circle is cut with the line where the two planes meet. Parallel planes give no
			// points, even when the circle lies in this plane.
			ILine planeIntersect = plane.Intersect(circle.Plane);
			if (planeIntersect == null)
				return EmptyCollection<Point3D>.Default;

			// The distance from the circle center to that line decides the result: equal to the
			// radius gives one tangent point, larger gives none, and smaller gives two points at
			// ±sqrt(r² − d²) along the line. For example, r = 5 and d = 3 put the points 4 either
			// side of the projected center.
			Point3D projectCenter = planeIntersect.ProjectPoint(circle.Origin).Point;
			double distFromCenter = Point3D.GetDistanceOfTwoPoints(circle.Origin, projectCenter);
			if (Accuracy.EqualLengths(distFromCenter, circle.Radius))
				return CollectionHelper.Create(projectCenter);
			if (distFromCenter > circle.Radius)
				return EmptyCollection<Point3D>.Default;

			double distFromPoint = Math.Sqrt(circle.Radius * circle.Radius - distFromCenter * distFromCenter);
			return CollectionHelper.Create(
				Walk.Over(projectCenter + distFromPoint * planeIntersect.Direction,
				 projectCenter - distFromPoint * planeIntersect.Direction));
		}

		/// <summary>
		/// projects a point onto this surface
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public ISurfaceEvaluation ProjectPoint(Point3D point)
		{
			// Only the components along DirX and DirY are kept; the distance along the normal is
			// dropped.
			Vector vect = point - Origin;
			double u = Vector.Dot(vect, DirX);
			double v = Vector.Dot(vect, DirY);
			// evaluate at param (u, v)
			return Evaluate(new ParamUV(u, v));
		}

		public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
		{
			return ProjectPoint(point);
		}

		public GeometryComparison CompareTo(IPlane otherPlane)
		{
			if (this == otherPlane)
				return GeometryComparison.Equal;
			if (otherPlane == null)
				return GeometryComparison.DifferentType;
			// Counts as Equal only when the origin, normal and X axis all match exactly. Coplanar
			// planes with normals facing the same way give SameForm, those with normals facing
			// opposite ways give OppositeForm, and everything else gives DifferentForm. A null
			// plane gives DifferentType.
			if (this.Origin == otherPlane.Origin
				&& this.Direction == otherPlane.DirZ
				&& this.DirX == otherPlane.DirX)
			{
				return GeometryComparison.Equal;
			}

			if (this.DirZ.IsParallelTo(otherPlane.DirZ)
				&& Accuracy.LengthIsZero(Vector.Dot(this.Origin - otherPlane.Origin, this.DirZ)))
			{
				if (Vector.Dot(this.DirZ, otherPlane.DirZ) > 0)
					return GeometryComparison.SameForm;
				else
					return GeometryComparison.OppositeForm;
			}

			return GeometryComparison.DifferentForm;
		}

		public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (this == otherGeom)
				return GeometryComparison.Equal;
			if (otherGeom == null)
				return GeometryComparison.DifferentType;
			// The other geometry is compared through its IPlane, as returned by GetGeometry.
			return CompareTo(otherGeom.GetGeometry<IPlane>());
		}

		public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
		{
			if (this == otherGeom)
				return GeometryComparison.Equal;
			// Non-plane geometry becomes null through the as cast and so is reported as
			// DifferentType.
			return CompareTo(otherGeom as IPlane);
		}

		public bool ContainsPoint(Point3D point)
		{
			// Tests that the signed distance from the point to the plane along the normal is zero
			// within Accuracy tolerance.
			return Accuracy.LengthIsZero(Vector.Dot(point - Origin, Direction));
		}
		#endregion

		#region IHasSurface Members

		ISurface IHasSurface.Surface
		{
			get { return this; }
		}

		TSurface IHasSurface.GetSurface<TSurface>()
		{
			// Returns null when Plane cannot be cast to TSurface.
			return this as TSurface;
		}

		#endregion
		#endregion

		#region Tests
		/// <summary>
		/// True when the normals are parallel, whichever way they face, and the origins lie in the
		/// same plane; the X axes do not matter.
		/// </summary>
		public static bool Coincident(IPlane planeA, IPlane planeB)
		{
			if (ReferenceEquals(planeA, planeB))
				return true;

			if (planeA == null || planeB == null)
				return false;

			Direction dirA = planeA.DirZ;
			if (!planeB.DirZ.IsParallelTo(dirA))
				return false;

			return (Accuracy.LengthIsZero(Vector.Dot(planeA.Origin - planeB.Origin, dirA)));
		}

		/// <summary>
		/// Plane A is first carried into B's space by transAtoB. The shortcut applies only when
		/// both arguments are the same object and the matrix is the identity.
		/// </summary>
		public static bool Coincident(IPlane planeA, Matrix transAtoB, IPlane planeB)
		{
			if (ReferenceEquals(planeA, planeB) && transAtoB.IsIdentity)
				return true;

			if (planeA == null || planeB == null)
				return false;

			Direction dirA = transAtoB * planeA.DirZ;
			if (!planeB.DirZ.IsParallelTo(dirA))
				return false;

			return (Accuracy.LengthIsZero(Vector.Dot(transAtoB * planeA.Origin - planeB.Origin, dirA)));
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private static void AssertConsistentResults(bool coincidentOrigin, IPlane planeA, Direction planeADirZ, IPlane planeB)
		{
			Direction dirOriginDistance = (planeB.Origin - planeA.Origin).Direction;

			bool perpendicular = dirOriginDistance.IsZero
				? true
				: dirOriginDistance.IsPerpendicularTo(planeADirZ);
		}

		/// <summary>
		/// Unlike Coincident, the normals must be equal by ==, so coplanar planes whose normals
		/// face opposite ways are not equivalent.
		/// </summary>
		public static bool Equivalent(IPlane planeA, IPlane planeB)
		{
			if (ReferenceEquals(planeA, planeB))
				return true;

			if (planeA == null || planeB == null)
				return false;

			Direction dirA = planeA.DirZ;
			if (planeB.DirZ != dirA)
				return false;

			return (Accuracy.LengthIsZero(Vector.Dot(planeA.Origin - planeB.Origin, dirA)));
		}

		[System.Diagnostics.Conditional("DEBUG")]
		private static void AssertEquivalentResults(bool coincident, IPlane planeA, IPlane planeB)
		{

		}

		/// <summary>
		/// Returns true if the origin and both other directions are equal, regardless
		/// of the right-hand rule.
		/// </summary>
		/// <param name="planeA"></param>
		/// <param name="planeB"></param>
		/// <returns></returns>
		public static bool EqualForms(IPlane planeA, IPlane planeB)
		{
			if (ReferenceEquals(planeA, planeB))
				return true;
			if (planeA == null || planeB == null)
				return false;
			return planeA.Origin == planeB.Origin && planeA.DirX == planeB.DirX && planeA.DirY == planeB.DirY;
		}

		#endregion


		public override string ToString()
		{
			// The default format shows at most five decimal places.
			return this.ToString("0.#####");
		}

		public string ToString(string format)
		{
			return string.Format("Plane: Origin = {0}, DirX = {1}, DirY = {2}, DirZ = {3}",
				this.Origin.ToString(format), this.DirX.ToString(format), this.DirY.ToString(format), this.DirZ.ToString(format));
		}

		#region Transfer Geometry Translation
		public PISurface GetTransferSurface()
		{
			return new PISurface(this);
		}
		#endregion
	}
}
