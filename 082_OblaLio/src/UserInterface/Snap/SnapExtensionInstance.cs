using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// A SnapExtensionInstance will snap an extended dotted line (or some kind of line extension)
    /// </summary>
    public abstract class SnapExtensionInstance : SnapInstance
    {
        /// <summary>
        /// Dotted line we are snapping to. (Used when dragging or previewing dragging.)
        /// </summary>
        protected Point3D[] dottedLine;

        protected SnapExtensionInstance(Point3D snapPoint, Point3D[] dottedLine, SnapCategory category) : base(snapPoint, category)
        {
            this.dottedLine = dottedLine;
        }

        /// <summary>
        /// Get the line to use for intersection snaps, if applicable.
        /// </summary>
        public override IHasCurve IntersectionTrack
        {
            get
            {
                // Equal endpoints give no direction, so no intersection line is offered.
                if (this.dottedLine[0] != this.dottedLine[1])
                    return new Line(this.dottedLine[0], (this.dottedLine[1] - this.dottedLine[0]).Direction);
                else
                    return null;
            }
        }

        /// <summary>
        /// Cache the point.
        /// </summary>
        /// <param name="point">Point to cache.</param>
        /// <returns>Successful caching.</returns>
        public override bool TrySetSnapPoint(Point3D point)
        {
            // A point on the start of the line would make it zero length, so it is refused and the
            // line is left as it was.
            if (point == this.dottedLine[0])
                return false;
            // The end of the dotted line moves before the base records the snap point, so the
            // array changes even if the base refuses.
            this.dottedLine[1] = point;
            return base.TrySetSnapPoint(point);
        }
    }
}
