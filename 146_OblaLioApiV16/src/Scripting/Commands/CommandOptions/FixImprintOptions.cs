#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    public class FixImprintOptions : CommandOptionsBase
    {
        public static readonly double DeaultTolerance = 0.00001;

        /// <summary>
        /// The tolerance to use for searching for imprints
        /// </summary>
        public double Tolerance { get; set; }

        /// <summary>
        /// Should curves be repaired where possible to use shared curve usages?
        /// </summary>
        public bool SearchCurves { get; set; }

        /// <summary>
        /// Should surfaces be repaired where possible to use shared face usages?
        /// </summary>
        public bool SearchFaces { get; set; }

        /// <summary>
        /// Should surfaces be repaired where possible to use shared edge usages?
        /// </summary>
        public bool SearchEdges { get; set; }

        /// <summary>
        /// Create an instance of FixImprintOptions
        /// </summary>
        public FixImprintOptions()
        {
            // Defaults to a tolerance of 0.00001 with all three searches on.
            Tolerance = DeaultTolerance;
            SearchCurves = true;
            SearchFaces = true;
            SearchEdges = true;
        }
    }
}
