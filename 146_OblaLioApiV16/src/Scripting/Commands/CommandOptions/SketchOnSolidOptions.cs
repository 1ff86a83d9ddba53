namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options defining Sketch on solid.
    /// </summary>
    public class SketchOnSolidOptions
    {
        /// <summary>
        /// Constructs Sketch on solid options.
        /// </summary>
        public SketchOnSolidOptions()
        {
            // Off by default.
            IsPeriodic = false;
        }

        /// <summary>
        /// Is periodic.
        /// </summary>
        public bool IsPeriodic { get; set; }
    }

    /// <summary>
    /// Options defining Sketch corner.
    /// </summary>
    public class SketchCornerOptions
    {
        /// <summary>
        /// Constructs Sketch corner options.
        /// </summary>
        public SketchCornerOptions()
        {
            // Off by default, so both sides are trimmed unless this is set.
            TrimOneSide = false;
        }

        /// <summary>
        /// Trim on one side.
        /// </summary>
        public bool TrimOneSide { get; set; }
    }
}
