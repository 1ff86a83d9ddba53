using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Scripting.Selection;

namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Holds the values for a circular pattern; CircularCount includes the original.
    /// </summary>
    public class CircularPatternData : CommandDataBase
    {
        /// <summary>
        /// Total expected directions of this pattern instruction
        /// </summary>
        public PatternDimensionType PatternDimension { get; set; }

        /// <summary>
        /// A selection resolving to single polyline
        /// or circle that determines the array of
        /// holes to create.
        /// </summary>
        /// <remarks>
        /// The first point of the polyline or
        /// the center of the circle determines
        /// the point of the initial hole in the pattern.
        /// 
        /// The last point of the polyline or
        /// the circle itself determines the
        /// location of the last hole in the pattern.
        /// </remarks>
        public ISelection CircularAxis { get; set; }

        /// <summary>
        /// The total count of copies along the circular
        /// arraw, including the original.
        /// </summary>
        public int CircularCount { get; set; }

        /// <summary>
        /// The angle between each copy along the circular
        /// arraw, in radians
        /// </summary>
        public double CircularAngle { get; set; }

        /// <summary>
        /// A vector containing the radial offset
        /// for each instance in the array.
        /// </summary>
        public Direction RadialDirection { get; set; } = Direction.Zero;

        /// <summary>
        /// The count of linear instances along each circular
        /// copy.
        /// </summary>
        public int LinearCount { get; set; }
        /// <summary>
        /// The pitch between each linear instance
        /// </summary>
        public double LinearPitch { get; set; }
    }
}
