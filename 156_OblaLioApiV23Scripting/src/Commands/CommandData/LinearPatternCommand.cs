using OblaLio.Modeler;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandData
{
    /// <summary>
    /// Defines data for creating a linear pattern.
    /// </summary>
    public class LinearPatternData : CommandDataBase
    {
        /// <summary>
        /// Gets or sets the type of the pattern
        /// One-Dimensional or Two-Dimensional
        /// </summary>
        public PatternDimensionType PatternDimension { get; set; }

        /// <summary>
        /// Gets or sets the direction
        /// </summary>
        public ISelection LinearDirection { get; set; }

        /// <summary>
        /// Number of instances along LinearDirection, the first direction of the pattern.
        /// </summary>
        public int CountX { get; set; }

        public double PitchX { get; set; }

        /// <summary>
        /// Zero passes validation, so a one-dimensional pattern can leave CountY at 0; the range
        /// runs from 0 to int.MaxValue.
        /// </summary>
        [IntValidation("countY", 0, int.MaxValue, false, "ScriptCountY", "ScriptCountYHint")]
        public int CountY { get; set; }

        public double PitchY { get; set; }
    }

    /// <summary>
    /// Values for editing an existing linear pattern rather than creating one.
    /// </summary>
    public class LinearPatternModificationData : CommandDataBase
    {
        public int CountX { get; set; }
        public double PitchX { get; set; }
        public int CountY { get; set; }
        public double PitchY { get; set; }
        /// <summary>
        /// OldSeedIndex and NewSeedIndex let the edit move which instance acts as the seed.
        /// </summary>
        public int OldSeedIndex { get; set; }
        public int NewSeedIndex { get; set; }
    }
}
