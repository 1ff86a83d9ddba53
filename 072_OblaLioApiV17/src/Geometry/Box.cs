using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// Value wrapper around the program's box (as V18's); equality is the wrapped box's.
    /// </summary>
    [Serializable]
    public struct Box
    {
        private readonly OblaLio.Geometry.Box subject;

        private Box(OblaLio.Geometry.Box subject)
        {
            this.subject = subject;
        }

        internal static Box Wrap(OblaLio.Geometry.Box subject)
        {
            return new Box(subject);
        }

        internal static OblaLio.Geometry.Box Unwrap(string argName, Box wrapper)
        {
            return wrapper.subject;
        }

        /// <summary>
        /// Gets whether the box has no area.
        /// </summary>
        /// <summary>
        /// The corners of the box (they coincide for a degenerate box).
        /// </summary>
        public System.Collections.Generic.ICollection<Point> Corners
        {
            get { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(subject.Corners, point => Point.Wrap(point))); }
        }

        public bool IsEmpty
        {
            get { return subject.IsEmpty; }
        }
    }
}
