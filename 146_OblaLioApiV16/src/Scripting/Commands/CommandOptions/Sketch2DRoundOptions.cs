namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options defining Sketch 2D round.
    /// </summary>
    public class Sketch2DRoundOptions
    {
        /// <summary>
        /// Constructs Sketch 2D round options.
        /// </summary>
        public Sketch2DRoundOptions()
        {
            // Trimming is on and chamfering is off by default.
            Trim = true;
            Chamfer = false;
        }

        /// <summary>
        /// Trim.
        /// </summary>
        public bool Trim { get; set; }

        /// <summary>
        /// Chamfer.
        /// </summary>
        public bool Chamfer { get; set; }
    }
}
