namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used when using <see cref="IDesignEdge.FixImprint(FixImprintOptions)"/>, has not direct commands, do not run <see cref="FixImprintOptions"/>.
    /// </summary>
    public class FixImprintOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default tolerance value for search imprint entities.
        /// </summary>
        public static readonly double DeaultTolerance = 1e-5;

        /// <summary>
        /// The tolerance for search imprints.
        /// </summary>
        public double Tolerance { get; set; }
        /// <summary>
        /// Search curves.
        /// </summary>
        public bool SearchCurves { get; set; }
        /// <summary>
        /// Search faces.
        /// </summary>
        public bool SearchFaces { get; set; }
        /// <summary>
        /// Search edges..
        /// </summary>
        public bool SearchEdges { get; set; }
        /// <summary>
        /// Constructor for FixImprintOptions.
        /// </summary>
        public FixImprintOptions()
        {
            // The constant is spelled DeaultTolerance, so code must refer to it by that name.
            Tolerance = DeaultTolerance;
            // All three searches are on by default, so curves, faces and edges are all checked
            // unless turned off.
            SearchCurves = true;
            SearchFaces = true;
            SearchEdges = true;
        }
    }
}
