using System;
using System.Collections.Generic;
using ScriptFoundation.Source;
using OblaLio.Collections;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>
    /// Value wrapper around the geometry kernel's box. Equality and hashing are both delegated to
    /// the wrapped box, so == and GetHashCode stay consistent.
    /// </summary>
    [Serializable]
    [ScriptIntellisenseUsage(UsageFilter.ForGeometry)]
    public struct Box
    {
        private readonly OblaLio.Geometry.Box subject;
        
        private Box(OblaLio.Geometry.Box subject) => this.subject = subject;

        /// <summary>
        /// Every member reads the wrapped box through Unwrap, the same path used for arguments.
        /// </summary>
        private OblaLio.Geometry.Box Subject => Unwrap("this", this);

        internal static Box Wrap(OblaLio.Geometry.Box subject) => new Box(subject);

        /// <summary>
        /// A struct cannot be null, so the field is returned directly. argName only keeps the call
        /// shape shared with Point.Unwrap and the others.
        /// </summary>
        internal static OblaLio.Geometry.Box Unwrap(string argName, Box wrapper) => wrapper.subject;

        /// <summary>
        /// Gets whether the box has no area.
        /// </summary>
        public bool IsEmpty => Subject.IsEmpty;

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

    }
}
