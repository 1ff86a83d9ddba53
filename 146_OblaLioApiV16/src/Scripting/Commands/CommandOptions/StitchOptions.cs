namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Stitch Options.
    /// </summary>
    public class StitchOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs StitchOptions object.
        /// </summary>
        public StitchOptions(double maxDist = 0.0001, bool allowMultBodies = false, bool findCoincidence = false)
        {
            // The defaults are a 0.0001 maximum distance, a single body and no coincidence check.
            // Callers can override them positionally, in order maxDist, allowMultBodies,
            // findCoincidence.
            MaximumDistance = maxDist;
            CheckForCoincidence = findCoincidence;
            AllowMultipleBodies = allowMultBodies;
        }

        /// <summary>
        /// Maximum distance.
        /// </summary>
        public double MaximumDistance { get; set; }

        /// <summary>
        /// Check for coincidence.
        /// </summary>
        public bool CheckForCoincidence { get; set; }

        /// <summary>
        /// Allow multiple Bodies.
        /// </summary>
        public bool AllowMultipleBodies { get; set; }
    }
}
