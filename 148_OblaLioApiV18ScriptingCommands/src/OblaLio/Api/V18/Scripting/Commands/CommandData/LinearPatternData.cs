using OblaLio.Api.V18.Scripting.Selection;

namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Holds the values for a one- or two-direction linear pattern.
    /// </summary>
    public class LinearPatternData : CommandDataBase
    {
        /// <summary>
        /// Total expected directions of this pattern instruction
        /// </summary>
        public PatternDimensionType PatternDimension { get; set; }

        /// <summary>
        /// Some linear direction selection
        /// </summary>
        public ISelection LinearDirection { get; set; }

        /// <summary>
        /// The number of copies directly along the direction
        /// </summary>
        public int CountX { get; set; }

        /// <summary>
        /// The distance between each copy in the pattern along the Direction
        /// </summary>
        public double PitchX { get; set; }

        /// <summary>
        /// The number of rows of copies directly perpendicular to the primary direction
        /// </summary>
        public int CountY { get; set; }

        /// <summary>
        /// The distance between each row, perpendicular to the primary direction
        /// </summary>
        public double PitchY { get; set; }
    }
}
