using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Geometry;
 
namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Represents a <c>Profile</c> in the Geometry library.
    /// </summary>
    [Serializable]
    public class Profile : IProfile
    {
        /// <summary>
        /// The plane is fixed at construction; transforms always produce a new profile rather than
        /// moving this one.
        /// </summary>
        private readonly Plane plane;
        /// <summary>
        /// Holds the boundary either as given or as built lazily by the subclass; a struct so it
        /// serializes with the profile.
        /// </summary>
        private Cache cache;
        [Serializable]
        private struct Cache
        {
            public ITrimmedCurve[] Boundary;
        }

        /// <summary>
        /// Create a new Profile from the provided <paramref name="plane"/> and
        /// <paramref name="boundary"/>
        /// </summary>
        public Profile(Plane plane, IList<ITrimmedCurve> boundary)
            : this(plane, boundary: (IEnumerable<ITrimmedCurve>)boundary)
        {
            // Runs after the chained constructors, so an empty list is rejected only after the
            // plane and null checks have passed.
            Argument.CollectionIsNotEmpty("boundary", boundary);
        }

        /// <summary>
        /// Takes any sequence so transformed copies can pass a lazy projection; ToArray fixes the
        /// segments once.
        /// </summary>
        private Profile(Plane plane, IEnumerable<ITrimmedCurve> boundary)
            : this(plane)
        {
            Argument.ObjectIsNotNull("boundary", boundary);
            cache.Boundary = boundary.ToArray();
        }

        /// <summary>
        /// Subclasses use this and leave the boundary unset, so it is built on first access through
        /// CreateBoundary.
        /// </summary>
        internal Profile(Plane plane)
        {
            Argument.ObjectIsNotNull("plane", plane);
            this.plane = plane;
        }

        public static Profile operator *(Matrix trans, Profile profile)
        {
            // A null profile maps to null instead of throwing, matching the typed operators in the
            // subclasses.
            return profile == null ? null : profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// The base copy transforms each boundary segment; shape subclasses instead rebuild
        /// themselves from their own parameters on the moved plane.
        /// </summary>
        protected virtual Profile CreateTransformedCopy(Matrix trans)
        {
            return new Profile(trans * this.Plane,
                    this.cache.Boundary.Select((ITrimmedCurve segment) => new CurveSegment(segment, trans)));
        }

        /// <summary>
        /// Flattens the boundary into polylines, joins them into closed loops, and classifies them
        /// for hatching.
        /// </summary>
        internal virtual IEnumerable<OblaLio.Hatching.Loop> GetLoops(PolylineOptions options)
        {
            var accuracy = options.ToInternal();
            var inputs = from segment in this.Boundary
                         let traversable = TrimmedCurve.Unwrap(string.Empty, segment)
                         select traversable.GetPolyline(accuracy);
            var plane = Plane.Unwrap(string.Empty, this.plane);
            // Loops are projected into the plane's 2D coordinates before classification; the plane
            // normal sets the turn direction while joining.
            bool anyClosed = OblaLio.Hatching.Boundary.TryClassifyLoops(MakeLoops(plane.Frame.DirZ, inputs).Select(points => points.To2D(plane)).Select(points => new OblaLio.Hatching.Polyline(points)).Select(poly => new OblaLio.Hatching.Loop(poly)).ToList(),
                out var outers, out var inners);
            // When no loop closes there is nothing to hatch, so an empty sequence is returned
            // rather than partial loops.
            if (!anyClosed)
                return Enumerable.Empty<OblaLio.Hatching.Loop>();
            // Outer loops come first and inner loops second, each reversed where needed so every
            // loop carries the orientation its role expects.
            return (from loop in outers
                    select loop.IsOuter ? loop : loop.GetReverse())
                   .Concat(from loop in inners
                           select loop.IsInner ? loop : loop.GetReverse());
        }

        /// <summary>
        /// Chains polylines end to end into paths. Two-point segments that appear twice between the
        /// same endpoints cancel, so a shared edge drops out.
        /// </summary>
        private static IEnumerable<IList<Point3D>> MakeLoops(OblaLio.Geometry.Direction normal, IEnumerable<IList<Point3D>> polylines)
        {
            var table = new SkipListPointTable<IList<Point3D>>();
            foreach (var poly in polylines)
            {
                if(poly.Count == 2)
                {
                    // Finds a stored polyline with the same two endpoints; a matching two-point
                    // segment is removed along with this one.
                    var other = table.WalkValues(poly[0]).Intersect(table.WalkValues(poly[1])).FirstOrDefault();
                    if (other != null && other.Count == 2)
                    {
                        table.RemovePolyline(other);
                        continue;
                    }
                }
                table.AddPolyline(poly);
            }
            // Each pass takes some remaining polyline and grows a path from it until no polyline
            // touches the path end.
            while (table.Count != 0)
            {
                var poly = table.First().Value;
                table.RemovePolyline(poly);
                // A polyline that already starts and ends at the same point is a finished loop.
                if (poly.First() == poly.Last())
                {
                    yield return poly;
                    continue;
                }
                var path = new List<Point3D> { poly.First() };
                
                bool forward = true;
                while(true)
                {
                    // A reversed polyline is walked back to front, so its first point still
                    // matches the current path end.
                    var points = forward ? poly : poly.Reverse();
                    // The first point is skipped because it equals the last point already on the
                    // path.
                    path.AddRange(points.Skip(1));
                    Point3D last = path.Last();
                    
                    IList<Point3D> next;
                    // Going forward, at a junction the candidate with the smallest signed angle
                    // from the current heading is taken, measured in the plane by the normal.
                    if (forward)
                    {
                        OblaLio.Geometry.Direction dirX = (last - path[path.Count - 2]).Direction;
                        OblaLio.Geometry.Direction dirY = OblaLio.Geometry.Direction.Cross(normal, dirX);
                        next = table.WalkValues(last)
                      .Aggregate(new { Poly = (IList<Point3D>)null, Angle = 0.0 }, (best, candidate) =>
                       {
                           // Only each candidate's first two points set its heading, so the choice
                           // assumes it leaves from its first point.
                           OblaLio.Geometry.Vector delta = candidate[1] - candidate[0];
                           double u = OblaLio.Geometry.Vector.Dot(delta, dirX);
                           double v = OblaLio.Geometry.Vector.Dot(delta, dirY);
                           double angle = Math.Atan2(v, u);
                           if (best.Poly == null || angle < best.Angle)
                               best = new { Poly = candidate, Angle = angle };
                           return best;
                       }).Poly;
                    }
                    else
                    {
                        // Going backward, the first touching polyline is taken without an angle
                        // test.
                        next = table.WalkValues(last).FirstOrDefault();
                    }
                    // A path with no continuation is returned as is, whether or not it closed.
                    if(next == null)
                    {
                        yield return path;
                        break;
                    }
                    table.RemovePolyline(next);
                    // The next polyline is walked forward only if it starts at the path end;
                    // otherwise it is reversed.
                    forward = last == next.First();
                    poly = next;
                }
            }
        }

        /// <summary>
        /// Gets the boundary for the Profile
        /// </summary>
        public IList<ITrimmedCurve> Boundary
        {
            get
            {
                // Built at most once and cached; the base CreateBoundary returns null, so a plain
                // Profile without a boundary stays null here.
                return cache.Boundary ?? (cache.Boundary = CreateBoundary());
            }
        }

        protected virtual ITrimmedCurve[] CreateBoundary()
        {
            return null;
        }

        /// <summary>
        /// Gets the plane for the Profile
        /// </summary>
        public Plane Plane
        {
            get
            {
                return plane;
            }
        }

        public virtual SurfaceEvaluation ProjectPoint(Point point)
        {
            throw new NotImplementedException();
        }

        public virtual BoxUV BoxUV
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual bool ContainsParam(PointUV param)
        {
            throw new NotImplementedException();
        }

        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            throw new NotImplementedException();
        }

        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            throw new NotImplementedException();
        }

        Geometry IShape.Geometry
        {
            get { return this.Plane; }
        }

        TFilter IShape.GetGeometry<TFilter>()
        {
            // Returns null when the plane is not of the requested geometry type.
            return ((object)this.Plane as TFilter);
        }

        bool IShape.IsReversed
        {
            // The profile always faces along the plane normal.
            get { return false; }
        }

        /// <summary>
        /// Gets the bounding box for this shape.
        /// </summary>
        /// <param name="trans">Additional transform to apply</param>
        public Box GetBoundingBox(Matrix trans)
        {
            return this.GetBoundingBox(trans, false);
        }

        /// <summary>
        /// Gets the bounding box for this shape.
        /// </summary>
        /// <param name="trans">Additional transform to apply</param>
        /// <param name="tight">Whether an expensive calculation should be performed to get the tightest possible bounding box.</param>
        public virtual Box GetBoundingBox(Matrix trans, bool tight)
        {
            return ProfileStatic.Instance.GetBoundingBox(this, trans, tight);
        }

        public virtual Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            throw new NotImplementedException();
        }

        Point ISpatial.ProjectPoint(Point point)
        {
            return this.ProjectPoint(point).Point;
        }

        /// <summary>
        /// Determines whether a specified geometric point is within this piecewise boundary.
        /// </summary>
        public bool ContainsPoint(Point point)
        {
            // Points off the plane are rejected first, so the 2D test only sees points lying on
            // it.
            if (!plane.ContainsPoint(point))
                return false;
            // The inverse frame mapping brings the point into plane coordinates, where
            // ContainsParam works in u and v.
            var trans = Matrix.CreateMapping(plane.Frame).Inverse;
            return ContainsParam(PointHelper.To2D(trans * point));
        }

        Surface ISurfaceShape.Geometry
        {
            get { return this.Plane; }
        }

        public virtual double Area
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual double Perimeter
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        Plane ISurfaceShape<Plane>.Geometry
        {
            get { return this.Plane; }
        }
    }
}
namespace OblaLio.Api.V23.Geometry
{
    internal static class PointTableHelper
    {
        public static void AddPolyline(this IPointTable<IList<Point3D>> table, IList<Point3D> poly)
        {
            table.Add(poly.First(), poly);
            table.Add(poly.Last(), poly);
        }

        public static void RemovePolyline(this IPointTable<IList<Point3D>> table, IList<Point3D> poly)
        {
            table.Remove(poly.First(), poly);
            table.Remove(poly.Last(), poly);
        }
    }
}
