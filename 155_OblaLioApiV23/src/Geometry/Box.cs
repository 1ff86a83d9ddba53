using System;
using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Value wrapper around the geometry kernel's box. Equality and hashing are both delegated to
    /// the wrapped box, so == and GetHashCode stay consistent.
    /// </summary>
    [Serializable]
    [ScriptIntellisenseUsage(UsageFilter.ForGeometry)]
    public struct Box : IEquatable<Box>
    {
        private readonly OblaLio.Geometry.Box subject;
        
        /// <summary>
        /// Never assigned, so it holds default(Box) and wraps a default-initialized kernel box.
        /// </summary>
        public static readonly Box Empty;

        private Box(OblaLio.Geometry.Box subject) => this.subject = subject;

        /// <summary>
        /// Every member reads the wrapped box through Unwrap, the same path used for arguments.
        /// </summary>
        private OblaLio.Geometry.Box Subject => Unwrap("this", this);

        internal static Box Wrap(OblaLio.Geometry.Box subject) => new Box(subject);

        internal static ICollection<Box> Wrap(ICollection<OblaLio.Geometry.Box> subjects) => CollectionHelper.ToArray(subjects, (OblaLio.Geometry.Box subject) => { return Wrap(subject); });

        internal static IList<Box> Wrap(IList<OblaLio.Geometry.Box> subjects) => CollectionHelper.ToArray(subjects, (OblaLio.Geometry.Box subject) => { return Wrap(subject); });

        /// <summary>
        /// A struct cannot be null, so the field is returned directly. argName only keeps the call
        /// shape shared with Point.Unwrap and the others.
        /// </summary>
        internal static OblaLio.Geometry.Box Unwrap(string argName, Box wrapper) => wrapper.subject;

        internal static ICollection<OblaLio.Geometry.Box> Unwrap(string argName, ICollection<Box> wrappers) => CollectionHelper.ToArray(wrappers, (Box wrapper) => { return Unwrap(argName, wrapper); });

        internal static IList<OblaLio.Geometry.Box> Unwrap(string argName, IList<Box> wrappers) => CollectionHelper.ToArray(wrappers, (Box wrapper) => { return Unwrap(argName, wrapper); });

        /// <summary>
        /// Compares wrapped boxes with their own ==. Equals(Box) and Equals(object) both route
        /// here, so all three agree.
        /// </summary>
        public static bool operator ==(Box a, Box b) => a.Subject == b.Subject;

        public static bool operator !=(Box a, Box b) => !(a == b);

        public bool Equals(Box other) => this == other;

        public override bool Equals(object obj) => obj is Box && this == (Box)obj;

        /// <summary>
        /// Hashes the wrapped box, matching the == above.
        /// </summary>
        public override int GetHashCode() => Subject.GetHashCode();

        /// <summary>
        /// Creates an empty box around the given point.
        /// </summary>
        /// <param name="point">The point to use as the empty box.</param>
        public static Box Create(Point point) => Wrap(new OblaLio.Geometry.Box(Point.Unwrap("point", point)));

        /// <summary>
        /// Creates a box around the given set of points.
        /// </summary>
        /// <param name="points">The points to create the box around.</param>
        public static Box Create(params Point[] points) => Wrap(new OblaLio.Geometry.Box(Array.ConvertAll(points, (Point point) => Point.Unwrap("points", point))));

        /// <summary>
        /// Creates a box based on the minimum and maximum of the three axes.
        /// </summary>
        /// <param name="minX">The minimum value for the X-axis portion of the box.</param>
        /// <param name="minY">The minimum value for the Y-axis portion of the box.</param>
        /// <param name="minZ">The minimum value for the Z-axis portion of the box.</param>
        /// <param name="maxX">The maximum value for the X-axis portion of the box.</param>
        /// <param name="maxY">The maximum value for the Y-axis portion of the box.</param>
        /// <param name="maxZ">The maximum value for the Z-axis portion of the box.</param>
        public static Box Create(double minX, double minY, double minZ, double maxX, double maxY, double maxZ) => Wrap(new OblaLio.Geometry.Box(minX, minY, minZ, maxX, maxY, maxZ));

        /// <summary>
        /// Creates a box around the given set of points.
        /// </summary>
        /// <param name="points">The points to create the box around.</param>
        public static Box Create(ICollection<Point> points) => Create(CollectionHelper.ToArray(points));

        /// <summary>
        /// Gets whether the box has no area.
        /// </summary>
        public bool IsEmpty => Subject.IsEmpty;

        /// <summary>
        /// Gets the point in the middle of the box.
        /// </summary>
        public Point Center => Point.Wrap(Subject.Center);

        /// <summary>
        /// Gets the size of the box.
        /// </summary>
        public Vector Size => IsEmpty ? Vector.Zero : Vector.Wrap(Subject.Size);

        /// <summary>
        /// Gets the corner with the least dimension in the X, Y, and Z axes.
        /// </summary>
        public Point MinCorner => Point.Wrap(Subject.Minimum);

        /// <summary>
        /// Gets the corner with the greatest dimension in the X, Y, and Z axes.
        /// </summary>
        public Point MaxCorner => Point.Wrap(Subject.Maximum);

        /// <summary>
        /// Gets the corners of the box.
        /// </summary>
        public ICollection<Point> Corners
        {
            get
            {
                // An empty box reports no corners rather than whatever the wrapped box lists.
                if (IsEmpty)
                {
                    return EmptyCollection<Point>.Default;
                }
                else
                {
                    // Corners of a degenerate box can coincide: a box with zero height gives four
                    // distinct points, not eight. Each point is kept only once, in first-seen
                    // order.
                    LazyList<OblaLio.Geometry.Point3D> points = new LazyList<OblaLio.Geometry.Point3D>();
                    foreach (OblaLio.Geometry.Point3D point in Subject.Corners)
                    {
                        // Exact == comparison, so corners that differ by rounding are both kept.
                        if (!CollectionContainsPoint(points.List, point))
                        {
                            points.Add(point);
                        }
                    }
                    return Point.Wrap(points.List);
                }
            }
        }

        /// <summary>
        /// A linear scan is enough for the short corner list and needs no hashing of points.
        /// </summary>
        private static bool CollectionContainsPoint(ICollection<OblaLio.Geometry.Point3D> collection, OblaLio.Geometry.Point3D point)
        {
            foreach (OblaLio.Geometry.Point3D p in collection)
            {
                if (p == point)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks whether the specified point in space is within the box.
        /// </summary>
        /// <param name="point">The point to check.</param>
        public bool ContainsPoint(Point point) => !IsEmpty && Subject.Contains(Point.Unwrap("point", point));

        /// <summary>
        /// Checks whether the specified plane intersects any part of the box.
        /// </summary>
        /// <param name="plane">The plane to check.</param>
        public bool IntersectsPlane(Plane plane) => Subject.IntersectsPlane(Plane.Unwrap("plane", plane));

        /// <summary>
        /// Checks whether the specified line (in parametric coordinates) intersects any part of the box.
        /// </summary>
        /// <param name="line">The line to check.</param>
        public bool IntersectsLine(ITrimmedCurve line)
        {
            OblaLio.Geometry.ITrimmedCurve oblaLioTrimmedCurve = TrimmedCurve.Unwrap("line", line);
            
            // Only straight lines are supported. Any other curve geometry throws before the
            // intersection is computed.
            if (!(oblaLioTrimmedCurve.Geometry is OblaLio.Geometry.ILine))
                throw new ArgumentException("Expected a Line in the Trimmed Curve");
            
            OblaLio.Geometry.ILine lineGeometry = oblaLioTrimmedCurve.Geometry as OblaLio.Geometry.ILine;
            
            double distance1;
            double distance2;
            
            // The two returned values are tested against the curve's parameter range, so they are
            // positions along the untrimmed line. With range [0, 10] and values 4 and 15, the
            // result is true because 4 lies in range.
            if (Subject.Intersect(lineGeometry, out distance1, out distance2))
                if (oblaLioTrimmedCurve.Parameterization.Range.Contains(distance1) || oblaLioTrimmedCurve.Parameterization.Range.Contains(distance2))
                    return true;

            return false;
        }

        /// <summary>
        /// Checks whether the specified lines (in parametric coordinates) intersects any part of the box.
        /// </summary>
        /// <param name="lines">The lines to check.</param>
        public IList<bool> IntersectsLines(IList<ITrimmedCurve> lines)
        {
            // Every curve is checked before intersecting, so one non-line throws ArgumentException
            // and nothing is computed.
            List<OblaLio.Geometry.ILine> lineGeometry = new List<OblaLio.Geometry.ILine>();
            
            foreach (ITrimmedCurve line in lines)
            {
                OblaLio.Geometry.ITrimmedCurve oblaLioTrimmedCurve = TrimmedCurve.Unwrap("line", line);
                OblaLio.Geometry.ILine lineGeo = null;
                if (oblaLioTrimmedCurve.Geometry is OblaLio.Geometry.ILine)
                {
                    lineGeo = oblaLioTrimmedCurve.Geometry as OblaLio.Geometry.ILine;
                }
                else
                {
                    throw new ArgumentException("Expected a Line in the Trimmed Curve");
                }
                lineGeometry.Add(lineGeo);
            }
            
            IList<Tuple<bool, double, double>> intersectPoints = new List<Tuple<bool, double, double>>();
            // The kernel fills intersectPoints with one tuple per line.
            Subject.Intersect(lineGeometry, intersectPoints);
            
            // A hit is kept only if one of its two parameters lies in that curve's parameter range,
            // as in IntersectsLine. Results follow the order of intersectPoints.
            List<bool> resultsList = new List<bool>();
            for (int i = 0; i < intersectPoints.Count; i++)
            {
                var f = intersectPoints[i];
                var range = TrimmedCurve.Unwrap("line", lines[i]).Parameterization.Range;
                resultsList.Add(f.Item1 && (range.Contains(f.Item2) || range.Contains(f.Item3)));
            }

            return resultsList;
        }

        /// <summary>
        /// Expands the box on all sides by the specified amount.
        /// </summary>
        /// <param name="extent">The amount to expand the box.</param>
        public Box Inflate(double extent) => Wrap(Subject.Inflate(extent));

        /// <summary>
        /// Creates a box that encompasses both of the provided boxes.
        /// </summary>
        /// <param name="first">The first box.</param>
        /// <param name="second">The second box.</param>
        public static Box operator |(Box first, Box second) => Wrap(OblaLio.Geometry.Box.Unite(Unwrap("first", first), Unwrap("second", second)));

        /// <summary>
        /// Creates a box that encompasses the area in both of the provided boxes.
        /// </summary>
        /// <param name="first">The first box.</param>
        /// <param name="second">The second box.</param>
        public static Box operator &(Box first, Box second) => Wrap(OblaLio.Geometry.Box.Intersect(Unwrap("first", first), Unwrap("second", second)));
    }
}
