namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Specifies options for the Facets Separate command.
    /// </summary>
    public class FacetSeparateOptions
    {
        /// <summary>
        /// Get or set whether to separate the facets by region or box.
        /// </summary>
        public bool Manifold { get; set; }

        /// <summary>
        /// Create an instance of FacetSeparateOptions.
        /// </summary>
        public FacetSeparateOptions()
        {
            // Manifold defaults to false.
            Manifold = false;
        }
    }
}
