using OblaLio.Api.V18.Geometry;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>
    /// A location for a hole on a face, as V23's is written: the face, the point, and optionally
    /// the direction and a point that overrides the location.
    /// </summary>
    public class HoleLocation
    {
        public HoleLocation(IDocObject face, Point location, Direction? direction = default(Direction?), Point? overridePoint = default(Point?))
        {
            this.Face = face;
            this.Location = location;
            this.OverridePoint = overridePoint;
            this.Direction = direction;
        }

        /// <summary>
        /// Get/Set the Face
        /// </summary>
        public IDocObject Face { get; set; }

        /// <summary>
        /// Get/Set the Location
        /// </summary>
        public Point Location { get; set; }

        /// <summary>
        /// Get/Set the OverridePoint
        /// </summary>
        public Point? OverridePoint { get; set; }

        /// <summary>
        /// Get/Set the Direction
        /// </summary>
        public Direction? Direction { get; set; }
    }
}
