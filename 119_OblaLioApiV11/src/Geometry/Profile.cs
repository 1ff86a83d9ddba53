namespace OblaLio.Api.V11.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Collections;

    /// <summary>
    /// Represents a 3D <see cref="Profile"/>, with a rigid <see cref="Plane"/> boundary.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public class Profile : IProfile, ISurfaceShape<Plane>
    {
        #region Nested Structures

        /// <summary>
        /// Holds the lazily built boundary curves. Null means the boundary has not been built yet.
        /// </summary>
        [Serializable]
        private struct Cache
        {
            public ITrimmedCurve[] Boundary;
        }

        #endregion

        readonly Plane plane;
        
        private Cache cache;

        /// <summary>
        /// Creates a <see cref="Profile"/> based on the specified <see cref="Plane"/>, with the specified set of boundary geometry.
        /// </summary>
        /// <param name="plane">The profile <see cref="Plane"/>.</param>
        /// <param name="boundary">An <see cref="IList{T}"/> of <see cref="ITrimmedCurve"/>s, ordered counter-clockwise with respect to the profile plane.</param>
        /// <remarks>
        /// The specified boundary is expected to be ordered counter-clockwise with respect to the plane.
        /// </remarks>
        public Profile(Plane plane, IList<ITrimmedCurve> boundary) : this(plane, (IEnumerable<ITrimmedCurve>)boundary)
        {
            // This check runs after the chained constructor has already stored the boundary. A
            // null boundary is rejected there, and an empty one is rejected here.
            Argument.CollectionIsNotEmpty("boundary", boundary);
        }

        private Profile(Plane plane, IEnumerable<ITrimmedCurve> boundary) : this(plane)
        {
            Argument.ObjectIsNotNull("boundary", boundary);

            // Copied to an array, so the profile does not track later changes to the caller's
            // collection.
            cache.Boundary = boundary.ToArray();
        }

        /// <summary>
        /// Base for derived shapes, which build their boundary lazily. The plane must not be null.
        /// </summary>
        internal Profile(Plane plane)
        {
            Argument.ObjectIsNotNull("plane", plane);

            this.plane = plane;
        }

        /// <summary>
        /// Transforms a <see cref="Profile"/> using the specified transformation matrix.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <param name="profile">The <see cref="Profile"/> to transform.</param>
        /// <returns>A new <see cref="Profile"/>.</returns>
        public static Profile operator *(Matrix trans, Profile profile)
        {
            // A null profile gives null. The derived override decides the resulting type.
            return profile == null ? null : profile.CreateTransformedCopy(trans);
        }

        /// <summary>
        /// Copies the <see cref="Profile"/> with the specified transformation applied.
        /// </summary>
        /// <param name="trans">A transformation <see cref="Matrix"/>.</param>
        /// <returns>The transformed copy of the <see cref="Profile"/>.</returns>
        /// <remarks>
        /// Transforms by applying the transformation matrix both to the plane and boundary.
        /// </remarks>
        protected virtual Profile CreateTransformedCopy(Matrix trans)
        {
            // Each boundary curve is wrapped with trans. This needs a stored boundary, which is
            // true for profiles made from explicit curves.
            var segments = cache.Boundary.Select(segment => new CurveSegment(segment, trans));
            return new Profile(trans * Plane, segments);
        }

        /// <summary>
        /// Moves the profile so that its own plane frame lands on the given frame. The current
        /// frame mapping is undone, and then the new one is applied.
        /// </summary>
        internal Profile TransformToFrame(Frame frame)
        {
            var mapping1 = Matrix.CreateMapping(plane.Frame);
            var mapping2 = Matrix.CreateMapping(frame);
            return CreateTransformedCopy(mapping2 * mapping1.Inverse);
        }

        /// <summary>
        /// Gets the perimeter <see cref="ITrimmedCurve"/>s defining the boundary of the <see cref="Profile"/>, ordered counter-clockwise relative
        /// to the boundary plane.
        /// </summary>
        public IList<ITrimmedCurve> Boundary
        {
            // Built on first access and cached. In the base class the boundary comes from the
            // constructor.
            get { return cache.Boundary ?? (cache.Boundary = CreateBoundary()); }
        }

        /// <summary>
        /// Creates and returns the boundary geometry of the <see cref="Profile"/>, ordered counter-clockwise relative to the boundary plane.
        /// </summary>
        /// <returns></returns>
        protected virtual ITrimmedCurve[] CreateBoundary()
        {
            return null;
        }

        /// <summary>
        /// Gets the <see cref="Plane"/> which the profile is based upon.
        /// </summary>
        public Plane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// Projects the point onto the surface, returning the closest surface point together with its surface parameter.
        /// </summary>
        /// <param name="point">The <see cref="Point"/> to project.</param>
        public virtual SurfaceEvaluation ProjectPoint(Point point)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets a <see cref="BoxUV"/> containing the profile parameters.
        /// </summary>
        public virtual BoxUV BoxUV
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Checks if the point with the specified parameters is within the profile bounds.
        /// </summary>
        /// <param name="param">The parameters of the point.</param>
        /// <returns><see langword="true"/> if the point is bounded; otherwise, <see langword="false"/>.</returns>
        public virtual bool ContainsParam(PointUV param)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Intersects the <see cref="Profile"/> with the specified <see cref="ITrimmedCurve"/>.
        /// </summary>
        /// <param name="segment">The <see cref="ITrimmedCurve"/> to intersect.</param>
        /// <returns>A collection of intersection points.</returns>
        public ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ITrimmedCurve segment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets an intersection between the spatial shapes.
        /// </summary>
        /// <param name="other">A shape to check against.</param>
        /// <returns>A collection of intersection points.</returns>
        public Separation GetClosestSeparation(ITrimmedGeometry other)
        {
            throw new NotImplementedException();
        }

        #region ISurfaceShape Implementation

        Geometry IShape.Geometry
        {
            get { return Plane; }
        }

        TFilter IShape.GetGeometry<TFilter>()
        {
            // Gives the plane when TFilter allows it; otherwise null.
            return Plane as TFilter;
        }

        bool IShape.IsReversed
        {
            // Profiles always use the plane's own orientation.
            get { return false; }
        }

        /// <summary>
        /// Gets a <see cref="Box"/> that contains the shape.
        /// </summary>
        /// <param name="trans">A transformation matrix.</param>
        /// <returns>The bounding box.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            // Uses the loose estimate.
            return GetBoundingBox(trans, false);
        }

        /// <summary>
        /// Gets a <see cref="Box"/> that contains the shape.
        /// </summary>
        /// <param name="trans">A transformation matrix.</param>
        /// <param name="tight">Returns the smallest possible Box if <see langword="true"/>, otherwise returns an estimation.</param>
        /// <returns>The bounding box.</returns>
        public virtual Box GetBoundingBox(Matrix trans, bool tight)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the most extreme point of the shape in the given set of directions.
        /// </summary>
        /// <param name="dirA">The primary direction.</param>
        /// <param name="dirB">The secondary direction.</param>
        /// <param name="dirC">The tertiary direction.</param>
        /// <returns>The extreme point.</returns>
        public virtual Point GetExtremePoint(Direction dirA, Direction dirB, Direction dirC)
        {
            throw new NotImplementedException();
        }

        Point ISpatial.ProjectPoint(Point point)
        {
            return ProjectPoint(point).Point;
        }

        /// <summary>
        /// Checks if the point is within the surface bounds.
        /// </summary>
        /// <param name="point">The <see cref="Point"/> to check.</param>
        /// <returns><see langword="true"/> if the point is contained within the bounds of the surface; otherwise, <see langword="false"/>.</returns>
        public bool ContainsPoint(Point point)
        {
            // Points off the plane are rejected before any 2D test.
            if (!plane.ContainsPoint(point))
                return false;

            // Map the point into the frame of the surface.
            var trans = Matrix.CreateMapping(plane.Frame).Inverse;
            // The UV test is done in the plane frame, so derived classes only need ContainsParam.
            return ContainsParam(PointHelper.To2D(trans * point));
        }

        Surface ISurfaceShape.Geometry
        {
            get { return Plane; }
        }

        /// <summary>
        /// Gets the area of the surface.
        /// </summary>
        public virtual double Area
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Gets the perimeter of the surface.
        /// </summary>
        public virtual double Perimeter
        {
            get { throw new NotImplementedException(); }
        }

        Plane ISurfaceShape<Plane>.Geometry
        {
            get { return Plane; }
        }

        #endregion
    }
}
