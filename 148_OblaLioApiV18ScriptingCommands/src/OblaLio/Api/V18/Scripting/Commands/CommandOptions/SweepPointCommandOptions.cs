namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when calling <see cref="IDesignPoint.Sweep(SweepPointCommandOptions, int, ICollection{object})"/>.
    /// </summary>
    public class SweepPointCommandOptions
    {
        /// <summary>
        /// Constructor for SweepPointCommandOptions.
        /// </summary>
        public SweepPointCommandOptions() 
        {
            // Only one direction, forward, is swept by default.
            Backwards = false;
            BothSides = false;
        }
        /// <summary>
        /// Determines if the sweep goes forwards or backewards.
        /// </summary>
        public bool Backwards { get; set; }
        /// <summary>
        /// Determines if the sweep goes both directions.
        /// </summary>
        public bool BothSides { get; set; }
    }
}
