namespace OblaLio.Api.V18.Scripting.Commands.CommandData
{
    /// <summary>
    /// Holds the new counts and pitches for an existing linear pattern, plus where the seed sits
    /// before and after.
    /// </summary>
    public class LinearPatternModificationData : CommandDataBase
    {
        /// <summary>
        /// The number of copies directly along the direction
        /// </summary>
        /// <remarks>
        /// Note this number includes the seed itself!
        /// </remarks>
        public int CountX { get; set; }

        /// <summary>
        /// The distance between each copy in the pattern along the Direction
        /// </summary>
        public double PitchX { get; set; }

        /// <summary>
        /// The number of rows of copies directly perpendicular to the primary direction
        /// </summary>
        /// <remarks>
        /// Note the number includes the seed itself!
        /// </remarks>
        public int CountY { get; set; }

        /// <summary>
        /// The distance between each row, perpendicular to the primary direction
        /// </summary>
        public double PitchY { get; set; }

        /// <summary>
        /// The position in the grid of patterns where the seed is located, before the action
        /// </summary>
        public int OldSeedIndex { get; set; }

        /// <summary>
        /// The position in the grid of patterns where the seed is located, after the action
        /// </summary>
        public int NewSeedIndex { get; set; }
    }
}
