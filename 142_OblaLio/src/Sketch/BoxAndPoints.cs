using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// BoxAndPoints pairs a box with a collection of curve points.
    /// </summary>
    public struct BoxAndPoints
    {
        /// <summary>
        /// Both fields are readonly, so a BoxAndPoints never swaps its box or collection; the
        /// collection itself is shared with the caller, not copied.
        /// </summary>
        private readonly Box box;
        private readonly ICollection<ICurvePoint> points;

        /// <summary>
        /// Creates a new instance of the BoxAndPoints struct.
        /// </summary>
        /// <param name="box">The table's box extents.</param>
        /// <param name="points">The table's points.</param>
        public BoxAndPoints(Box box, ICollection<ICurvePoint> points)
        {
            this.box = box;
            this.points = points;
        }

        /// <summary>
        /// The table's box extents.
        /// </summary>
        public Box Box
        {
            get { return box; }
        }

        /// <summary>
        /// The curve points contained by the table.
        /// </summary>
        public ICollection<ICurvePoint> Points
        {
            get { return points; }
        }

        /// <summary>
        /// Is the table's box empty?
        /// </summary>
        public bool IsEmpty
        {
            // Emptiness depends only on the box, so an empty box reports empty even when points
            // holds entries.
            get { return box.IsEmpty; }
        }
    }
}
